using UnityEngine;

public class InputListener : MonoBehaviour
{
    private bool isOnMobile;                                            // If player is on mobile.
    private PlayerHandler player;                                       // acces to player.
    private MusicPlayer musicPlayer;                                    // acces to musicplayer.

	// Use this for initialization
	void Start ()
	{
        // Only the editor uses the mouse path; every built player, desktop included, is treated as
        // touch input.
        if (Application.isEditor)                                       // Checking if inside editor.
        {
            isOnMobile = false;                                         // calling mouse events.
        }
        else                                                            // if not inside the editor.
        {                                      
            isOnMobile = true;                                          // calling touch events.
        }

        // Requires an object tagged Player with a PlayerHandler to exist when this Start runs,
        // otherwise player stays null.
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHandler>();           // Initializing player.
    }

	// Update is called once per frame
	void Update ()
	{
        if (isOnMobile)                                                             // if playing on mobil device.
        {
            // Only the most recent touch is read, so with several fingers down the earlier touches
            // are ignored.
            int i = Input.touchCount - 1;                                           // index of the last touch.
            // touchCount of zero gives -1 here, and GetTouch(-1) would throw, so the frame is
            // skipped.
            if (i < 0)                                                              // no touch this frame.
            {
                return;
            }
            Touch t = Input.GetTouch(i);                                            // Getting last touch value of each touch input.

            if (t.phase == TouchPhase.Began)                                        // if touch input began.
            {
                handleInteraction(true);
            }
            else if (t.phase == TouchPhase.Ended)                                   // if touch input ended.
            {
                handleInteraction(false);
            }
        }
        else                                                                        // if not on mobile (editor mouse test).
        {
            if (Input.GetMouseButtonDown(0))                                        // if mouse's left button is pressed down.
            {
                handleInteraction(true);
            }
            else if (Input.GetMouseButtonUp(0))                                     // if mouse's left button is up.
            {
                handleInteraction(false);
            }
        }
	}

	/// <summary>
	/// Releases reach here with false and are ignored; only presses trigger a jump.
	/// </summary>
	private void handleInteraction(bool pressed)
	{
		if (pressed)                                                    // if the touch or mouse button is pressed.
		{
			player.jump();                                              // Player Jump.
		}
	}
}
