// Stand-in for the game's rank server (RankProcess.php at RankManager's rank_url): keeps the posted scores in a file and answers with the ranked list, in process through the engine stand-in's web requests.
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

public class RankServer {
	// The host of RankManager's rank_url.
	public const string HostName = "rank.example";

	class Entry {
		public string ID;
		public string DeviceID;
		public ulong Score;
	}

	// The file that holds the scores, one row per ID and device as RankManager keeps its own list;
	// every launch that names it shares them.
	static string s_Path;
	static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

	// Answers the requests to HostName from now on, with the scores kept in the file at Path.
	public static void Register(string Path) {
		s_Path = Path;
		Host.RegisterWebHost(HostName, Answer);
	}

	// ID, PW (the device) and SC post a score; CMD 88 with PW removes the device. Result 0 is success.
	static string Answer(string url, WWWForm form) {
		if(!url.EndsWith("/RankProcess.php"))
			throw new System.Exception("404 Not Found");

		List<Entry> Entries = File.Exists(s_Path) ? JsonSerializer.Deserialize<List<Entry>>(File.ReadAllText(s_Path), Options) : new List<Entry>();
		IDictionary<string, string> Fields = form.Fields;
		string Cmd, Device, ID, Sc;
		Fields.TryGetValue("CMD", out Cmd);
		Fields.TryGetValue("PW", out Device);
		Fields.TryGetValue("ID", out ID);
		Fields.TryGetValue("SC", out Sc);
		if(string.IsNullOrEmpty(Device))
			return "{\"Result\":1}";

		if(Cmd == "88") {
			Entries.RemoveAll(e => e.DeviceID == Device);
			File.WriteAllText(s_Path, JsonSerializer.Serialize(Entries, Options));
			return "{\"Result\":0}";
		}

		ulong Score;
		if(string.IsNullOrEmpty(ID) || !ulong.TryParse(Sc, out Score))
			return "{\"Result\":1}";

		Entry Mine = Entries.Find(e => e.ID == ID && e.DeviceID == Device);
		if(Mine == null) {
			Mine = new Entry();
			Mine.ID = ID;
			Mine.DeviceID = Device;
			Entries.Add(Mine);
		}
		if(Score > Mine.Score)
			Mine.Score = Score;

		// Best first; equal scores keep the order they came in.
		Entries = Entries.OrderByDescending(e => e.Score).ToList();
		File.WriteAllText(s_Path, JsonSerializer.Serialize(Entries, Options));

		List<Dictionary<string, string>> Rows = new List<Dictionary<string, string>>();
		for(int i = 0; i < Entries.Count; i++) {
			Dictionary<string, string> Row = new Dictionary<string, string>();
			Row["Rank"] = (i + 1).ToString();
			Row["Score"] = Entries[i].Score.ToString();
			Row["ID"] = Entries[i].ID;
			Row["DeviceID"] = Entries[i].DeviceID;
			Rows.Add(Row);
		}

		Dictionary<string, object> Result = new Dictionary<string, object>();
		Result["Result"] = 0;
		Result["MyRank"] = (Entries.IndexOf(Mine) + 1).ToString();
		Result["MyScore"] = Mine.Score.ToString();
		Result["RankLists"] = Rows;
		return JsonSerializer.Serialize(Result);
	}
}
