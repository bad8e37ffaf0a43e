/*
 * Keeps a leaderboard of RankStruct entries and the player's own rank and score, loaded from JSON
 * kept in PlayerPrefs or, failing that, from the bundled basic_rank asset. SaveMyRank first
 * inserts the score into the local list through LocalSaveRank, which rebuilds the JSON, stores it
 * and reparses it through LocalLoadRank. If the network is reachable, it then posts a signed form
 * through WebSlave, whose reply comes back to SaveScoreToServer by method name. A successful reply
 * replaces the stored list with the server's JSON, and any failure applies the local insert again.
 * Start must run before the other calls, because it sets the instance, the device ID and the list.
 */
using UnityEngine;
using System.Collections;

public class RankStruct{
	public string ID = null;
	public ulong Score = 0;
	public ulong Rank = 0;
	public string DeviceID = null;
}

public class RankManager : MonoBehaviour {
	/// <summary>
	/// This is assigned in Start, not Awake, so instance stays null until Start has run.
	/// </summary>
	private static RankManager m_instance;
	public string rank_filename;
	public TextAsset basic_rank;
	public string rank_texts = null;
	private string AppKey;
	private ulong My_Rank = 0;
	private ulong My_Score = 0;
	private string My_ID = null;
	public string My_Device = null;
	public ArrayList rank_list;
	bool InternetUse = false;
	private ulong TryingScore = 0;

	private string rank_url = "http://rank.example/RankServer/RankProcess.php";
	private string secretCode = "YOUR_SECRET_CODE";

	public static RankManager instance{
		get{ return m_instance;}
	}
	void Awake () {
		DontDestroyOnLoad(this.gameObject);
	}
	// Use this for initialization
	void Start () {
		AppKey = "YOUR_APP_KEY";
		My_Device =  SystemInfo.deviceUniqueIdentifier;
		m_instance = this;
		InternetUse = false;

		LocalLoadRank();
	}
	
	/// <summary>
	/// An empty texts argument means reading the stored data. MyRank and MyScore are read only from
	/// stored or passed-in JSON, and the bundled asset resets both to zero.
	/// </summary>
	void LocalLoadRank( string texts = "" )
	{ 
		bool haveSavedData = false;

		if( texts.Length < 1)
		{

			string fileStr = readStringFromPrefs( rank_filename );
			if( !string.IsNullOrEmpty( fileStr ) ){
				rank_texts = fileStr;
				haveSavedData = true;
			}else{
				rank_texts = basic_rank.text;
			}
		}
		else
		{
			rank_texts = texts;
			haveSavedData = true;
		}

		rank_list = new ArrayList();
		JSONObject j = new JSONObject(rank_texts);
		JSONObject jrlist = j["RankLists"]; 
		for (int i = 0; i < jrlist.Count; i++) {
			RankStruct temp_rank = new RankStruct();
			JSONObject temp = jrlist[i];
			temp_rank.Rank = (ulong)temp.GetValue64(temp["Rank"]);
			temp_rank.Score = (ulong)temp.GetValue64(temp["Score"]);
			temp_rank.ID = (string)temp.GetString(temp["ID"]);
			temp_rank.DeviceID = (string)temp.GetString(temp["DeviceID"]);
			// Device IDs shorter than five characters are shown as dashes.
			if(temp_rank.DeviceID.Length < 5){
				temp_rank.DeviceID = "-----";
			}
			rank_list.Add(temp_rank);
		}

		if( haveSavedData ){
			My_Rank = (ulong)j.GetValue64(j["MyRank"]);
			My_Score = (ulong)j.GetValue64(j["MyScore"]);
			My_ID = GameData.user.ID;
		}else{
			My_Rank = 0;
			My_Score = 0;
			My_ID =  GameData.user.ID;
		}

		// The rank display, if one exists, is refreshed after every load, so each save also
		// updates the screen.
		Mng_Rank MR = FindObjectOfType(typeof(Mng_Rank)) as Mng_Rank;
		if(MR != null) {
			MR.RenewAll();
		}

	}

	/// <summary>
	/// This assumes rank_list is sorted by descending score. For example, with scores 500, 300 and
	/// 100, a score of 400 goes in at index 1 and My_Rank becomes 2. A later entry with the same ID
	/// and device is then removed. If the player's entry comes before any lower score, the method
	/// returns with nothing changed. Ties go after existing equal scores.
	/// </summary>
	private void LocalSaveRank( ulong score )
	{
		if( string.IsNullOrEmpty( My_ID ) )
		{
			Debug.Log( "First need to make ID !!!" );
			return;
		}
		bool inserted=false;

		for(int i=0;i<rank_list.Count;i++){
			RankStruct temp_rank = (RankStruct)rank_list[i];
			if(!inserted && temp_rank.Score < score){
				inserted = true;
				My_Rank = (ulong)(i+1);
				My_Score = score;
				RankStruct newrank = new RankStruct();
				newrank.Score = score;
				newrank.ID = My_ID;
				newrank.DeviceID = My_Device;
				rank_list.Insert(i,newrank);
			}else if( (temp_rank.ID.CompareTo(My_ID) == 0 && temp_rank.DeviceID.CompareTo(My_Device) == 0)){
				if(inserted){
					rank_list.RemoveAt(i);
				}else{
					return;
				}
			}
		}

		// Ranks are renumbered from 1 after the insert or removal.
		for( int i = 0; i < rank_list.Count; i++){
			RankStruct temp_rank = (RankStruct)rank_list[i];
			temp_rank.Rank = (ulong)(i+1);
		}
		// The JSON is built by hand with numbers as quoted strings. Quotes and backslashes in IDs
		// are escaped so a name cannot break the structure.
		string jsonString = "{\"MyRank\":\"" + My_Rank 
			+ "\",\"MyScore\":\"" + My_Score.ToString()
				+ "\",\"MyID\":\"" + My_ID.Replace("\\", "\\\\").Replace("\"", "\\\"")
				+ "\",\"MyDevice\":\"" + My_Device
				+ "\",\"RankLists\":[";
		for( int i = 0; i < rank_list.Count; i++){
			RankStruct temp_rank = (RankStruct)rank_list[i];
			if( i > 0 ){
				jsonString += ",";
			}
			jsonString += "{\"Rank\":\"" + temp_rank.Rank.ToString() +
				"\",\"Score\":\""+ temp_rank.Score.ToString() +
					"\",\"ID\":\"" + temp_rank.ID.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"" +
					",\"DeviceID\":\"" + temp_rank.DeviceID + "\"}";
		}
		jsonString += "]}";

		writeStringToPrefs( jsonString, rank_filename );
		LocalLoadRank(jsonString);
	}
	
	
	public void SaveMyRank( ulong score )
	{
		if( string.IsNullOrEmpty( My_ID ) )
		{
			Debug.Log( "First need to make ID !!!" );
			return;
		}
		LocalSaveRank(score);

		// TryingScore keeps the score for the callback, which receives only the response.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			WebSlaveParam param = new WebSlaveParam();
			
			param.url = rank_url;
			param.return_object = this.gameObject;
			param.return_function = "SaveScoreToServer";
			TryingScore = score;
			
			param.form = new WWWForm();
			string myDevice = My_Device;
			param.form.AddField("ID",My_ID);
			param.form.AddField("PW",myDevice);
			param.form.AddField("AK",AppKey);
			param.form.AddField("SC", score.ToString());
			// The check field is an MD5 of ID, device, app key, score and secretCode, joined in
			// that order.
			string checksum = MD5.Md5Sum( My_ID + myDevice + AppKey + score.ToString() + secretCode );
			param.form.AddField("check",checksum);
			// The reply is routed by the name in return_function, so renaming SaveScoreToServer
			// would break the callback.
			WebSlave.instance.SendMessage("CallWeb", param);		

		}
	}
	
	private bool InternetChecker()
	{
		if(Application.internetReachability == NetworkReachability.NotReachable){
			InternetUse = false;
		}else{
			InternetUse = true;
		}
		return InternetUse;
	}
	
	/// <summary>
	/// The score was already inserted locally, so repeating LocalSaveRank normally finds the
	/// player's entry first and returns unchanged.
	/// </summary>
	private void SaveScoreToServer( WebSlaveParam param )
	{
		if( param.return_error != null )
		{
			LocalSaveRank(TryingScore);
			return;
		}
		JSONObject j = new JSONObject(param.return_value);
		int result = (int)j.GetValue(j["Result"]);
		if( result == 0 )
		{
			writeStringToPrefs( param.return_value, rank_filename );
			LocalLoadRank(param.return_value);
		}else{
			LocalSaveRank(TryingScore);
		}
	}

	public void SetPlayerID( string id ){
		My_ID = id;
		GameData.user.ID = id;
		GameData.SaveGameData();
	}
	public string GetMyID(){
		return My_ID;
	}
	public ulong GetMyScore(){
		return My_Score;
	}
	public ulong GetMyRank(){
		return My_Rank;
	}
	public ArrayList GetRanks(){
		return rank_list;
	}

	/// <summary>
	/// This sends command code 88 with a checksum over device, app key and secretCode, and the
	/// outcome is only logged.
	/// </summary>
	public void RemoveMyDeviceInfo () {
		WebSlaveParam param = new WebSlaveParam();
		param.url = rank_url;
		param.return_object = this.gameObject;
		param.return_function = "RemoveDeviceFromServer";
		param.form = new WWWForm();
		string myDevice = My_Device;
		param.form.AddField("CMD","88");
		param.form.AddField("PW",myDevice);
		param.form.AddField("AK",AppKey);
		string checksum = MD5.Md5Sum( myDevice + AppKey + secretCode );
		param.form.AddField("check",checksum);
		WebSlave.instance.SendMessage("CallWeb", param);

	}
	private void RemoveDeviceFromServer( WebSlaveParam param )
	{
		if( param.return_error != null )
		{
			Debug.Log("Delete device error"+param.return_error);
			return;
		}
		JSONObject j = new JSONObject(param.return_value);
		int result = (int)j.GetValue(j["Result"]);
		if( result == 0 )
		{
			Debug.Log("Delete success");
		}else{
			Debug.Log("Delete device error");
		}
	}


	/// <summary>
	/// The string is stored as Base64 of its UTF-8 bytes under a fixed key, and empty strings are
	/// not written.
	/// </summary>
	public void writeStringToPrefs( string str, string filename )
	{
		if (!string.IsNullOrEmpty(str))
		{
			string encodedString = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(str));
			PlayerPrefs.SetString("TotalRankList", encodedString);
		}
	}
	
	/// <summary>
	/// A missing key decodes to an empty string, which makes LocalLoadRank fall back to basic_rank.
	/// </summary>
	public string readStringFromPrefs( string filename )
	{
		return System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString("TotalRankList", string.Empty)));
	}

}
