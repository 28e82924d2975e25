using UnityEngine;

public class stateHandler : MonoBehaviour											// allows different states within the Game Scene
{
	public void setState(string name)						// indicate state
	{
		switch (name)												// switch the name
		{
		case "pause":															// in case on pause
			// Time scale 0 stops FixedUpdate and deltaTime-based movement, pausing scrolling and
			// scoring.
			Time.timeScale = 0;														// stop all movement
			gameObject.SetActive(true);												// display panel
			break;

		case "resume":															// in case on resume
			Time.timeScale = 1;														// reassigning natural time scale
			gameObject.SetActive(false);											// hide panel
			break;

		case "Menu":															// in case on menu
			gameObject.SetActive(false);											// disable the menu panel
			// Time scale is restored before leaving, since it persists across scene loads and
			// would otherwise keep the menu frozen.
			Time.timeScale = 1;														// reassigning natural time scale
			Application.LoadLevel(0);												// load the main menu scene
			break;

		case "Quit":															// in case on quit
			Application.Quit();														// close the game
			break;
		}
	}
}
