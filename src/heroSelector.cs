using UnityEngine;
using UnityEngine.UI;

public class heroSelector : MonoBehaviour                       // selecting the hero.
{
	public LevelManager lm;                                     // access to the level manager.
    private GameObject[] heroes;                                // to display all the heros.
    private int heroNo;                                         // the displayed hero number.

    public Text heroName;                                       // displayed name of the hero.

	// Use this for initialization
	void Start ()
	{
		heroes = new GameObject[transform.childCount];          // initializing heroes.

		for (int i = 0; i < heroes.Length; i++)
		{
			// Child names are what get saved and must match the case labels in playerManager.
			heroes[i] = transform.GetChild(i).gameObject;       // collecting the hero gameobjects.
			heroes[i].SetActive(false);                         // setting them to inactive.
		}

		// heroNo starts at 0, so the first child is shown; at least one child is required.
		heroes[heroNo].SetActive(true);                         // setting the current hero to active.
        setHeroName();                                          // displaying the name of the hero.
	}

    public void selectHero()                                    // Hero cosen fromm the selection.
    {
		// Saves the GameObject name, so renaming a hero object changes which hero loads in the
		// game scene.
		PlayerDataManager.setSelectedPlayer(heroes[heroNo].name);                   // set the chosen hero's name to playerprefs.
        lm.loadGameLevel();                                                         // load the game level.
    }

    public void nextHero()                                      // Next hero forwards.
    {
        heroNo += 1;                                            // increase the hero.

        // Selection clamps at the ends instead of wrapping around.
        if (heroNo > heroes.Length -1)                          // if the no reaches the max hero.
        {
            heroNo = heroes.Length-1;                           // set it no max hero.
        }

	    for (int i = 0; i < heroes.Length; i++)                 // deactivate all the other heroes.
		{
		    heroes[i].SetActive(false);
		}

        heroes[heroNo].SetActive(true);                         // activate the selected hero.
        setHeroName();                                          // set hero name.
    }

    public void previousHero()                                  // Previous hero.
    {
        heroNo -= 1;                                            // decrease the hero.

	    // Clamped at 0, so pressing previous on the first hero keeps it selected.
	    if (heroNo < 0)                                         // if the hero number is reaches 0.
        {
            heroNo = 0;                                         // set the hero no to 0.
        }

		for (int i = 0; i < heroes.Length; i++)
		{
			heroes[i].SetActive(false);                         // set the other heroes to inactive.
		}
	    
        heroes[heroNo].SetActive(true);                         // activate the selected hero.
        setHeroName();                                          // set Heroname.
    }

    private void setHeroName()                                  // to set the name for the charater under select.
    {
        heroName.text = heroes[heroNo].name;                                    // setting the name for the selected hero.
    }

}
