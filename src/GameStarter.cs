using UnityEngine;

/// <summary>
/// Starts the game from the first scene: loads the saved profile, or makes the starting one on a first
/// launch, then opens the main menu. A save that does not decode shows "ErrorDecode" and starts afresh.
/// </summary>
public class GameStarter : MonoBehaviour
{
    void Start()
    {
        string Data = PlayerPrefs.GetString("GameData", string.Empty);

        if(string.IsNullOrEmpty(Data))
            GameData.SetInitialData();
        else
            GameData.LoadGameData(Mng_Encryption.Instance.GetDecodeData(Data));

        Application.LoadLevel("2_MainMenu");
    }
}
