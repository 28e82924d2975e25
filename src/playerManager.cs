using UnityEngine;

public class playerManager : MonoBehaviour
{
    string selectedPlayer;                      // Name of the selected hero.
    public GameObject[] players;                // The different heroes.
	
	// Use this for initialization
	void Start ()
	{
        selectedPlayer = PlayerDataManager.getSelectedPlayer();         // getting the player from hero selection saved in playerprefs.

        // Names must match the hero GameObject names saved by heroSelector; an unmatched or empty
        // name spawns no hero at all.
        switch (selectedPlayer)                                         // Switching between the heroes depending in the value in play pref.
        {
		    case "jiraya":                                              
                // The players array order must match these indices.
                Instantiate(players[0]);                                 // if data is jiraya instantiating the jiraya gameobject.
            break;

			case "itachi":
                Instantiate(players[1]);                                 // if data is itachi instantiating the itachi gameobject.
			break;

			case "luffy":
                Instantiate(players[2]);                                 // if data is luffy instantiating the luffy gameobject.
			break;

			case "ace":
                Instantiate(players[3]);                                 // if data is ace instantiating the ace gameobject.
			break;

			case "naruto":
                Instantiate(players[4]);                                 // if data is naruto instantiating the naruto gameobject.
            break;
        }
	}
}
