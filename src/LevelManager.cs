using UnityEngine;

public class LevelManager : MonoBehaviour 						// Changing the scenes.
{
    public void loadMenu()										// Loading main menu function.
    {
        // Scenes are loaded by build index, so the build settings order must stay menu 0, hero
        // select 1, game 2.
        Application.LoadLevel(0);                               // loading the Main menu Scene
    }

    public void loadHeroSelec()									// Loading hero select function.
    {
        Application.LoadLevel(1);                               // loading the Hero Selection Scene
    }

    public void loadGameLevel()									// Loading level function.
    {                                              
        Application.LoadLevel(2);                               // loading the Game Scene
    }

	public void QuitGame()										// Quit game function.
	{
		Application.Quit();                                     // Quiting game.
	}
}
