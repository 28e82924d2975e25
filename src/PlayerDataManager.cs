using UnityEngine;

public class PlayerDataManager : MonoBehaviour                      // Data Manager for the player.
{
    /// <summary>
    /// These keys are shared by every caller; renaming them orphans previously saved values.
    /// </summary>
    public static string scoreCode = "bestScore";		            // Constant Score Code.
    public static string playerCode = "Player";                     // Constant Player Code.

	// Use this for initialization
	void Start ()
	{
	    
	}

	public static void setBestScore(int score)                      // To set best score or highscore.
	{
	    PlayerPrefs.SetInt(scoreCode, score);                       // setting the highscore int value within the playerprefs.
	}

	public static int getBestScore()                                // To get Highscore.
	{
	    // Returns 0 when no best score has been saved yet.
	    return PlayerPrefs.GetInt(scoreCode);                       // Returning highscore from playerprefs.
	}

    public static void setSelectedPlayer(string name)               // To set selected player.
	{
        PlayerPrefs.SetString(playerCode, name);                    // Setting the string value within the playerprefs.
	}

    public static string getSelectedPlayer()                        // To get selected player
	{
        // Returns an empty string when no hero was saved, which matches no hero in playerManager.
        return PlayerPrefs.GetString(playerCode);                   // Returning the selected player name from playerprefs.
	}
}
