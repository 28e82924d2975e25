using UnityEngine;

public class PlayerHandler : MonoBehaviour {                        // handling the player.
    [HideInInspector]
    public Rigidbody2D rgd;                                         // player rigidbody.
    private Animator animator;                                      // player animator.
    private bool isInAir;                                           // if player is in air.
    private MusicPlayer musicPlayer;                                // player MusicPlayer.

	private bool doubleJump;                                        // double Jump.

    public float jumpForce = 3500f;                                 // jump force amount.
    private int jumpCount;

    // Use this for initialization
    void Start() {
		rgd = GetComponent<Rigidbody2D> ();                         // Initializing player rigidbody.
        animator = GetComponent<Animator>();                        // Initializing player animation.

        // Requires an object named exactly "Main Camera" with a MusicPlayer.
        musicPlayer = GameObject.Find("Main Camera").GetComponent<MusicPlayer>();       // Initializing the music player.
    }

    // Update is called once per frame
    void Update() {
		// Checking if the player is on the ground or in the air
		if (!isInAir) {
			// Airborne is detected from vertical speed rather than ground contact; the 0.05
			// threshold ignores small jitter.
			if (Mathf.Abs(rgd.velocity.y) > 0.05f) {                         // if velocity.y is greater than 0.05f means player is not on ground, player is in air.
                animator.SetBool("jumping", true);                          // play the jumping animation.
				isInAir = true;                                             // set player is air to true.
				// Leaving the ground by any means, a fall included, grants one extra jump.
				doubleJump = true;                                          // set double jump to true to enable it.
			}
		}

		// Player touches the ground
		if (isInAir) {          
			// Landing needs y velocity to be exactly zero, which a physics body resting on ground
			// normally reports.
			if (rgd.velocity.y == 0) {                                          // If rgd velocity.y reaches 0 means player is on the ground again.
			    animator.SetBool("jumping", false);                             // stop the jumping animation.
				isInAir = false;                                                // set player is air to false.
			}
		}

        // Falling below y = -6 counts as death and reloads the game scene at index 2.
        if (transform.position.y < -6f)                                         // If player fall into the pit.
        {
            musicPlayer.play("die");                                            // play death music.
            Application.LoadLevel(2);                                           // loading the Game Scene
        }
	}

    public void jump()                                                          // Player Jump function.
	{
		// On the ground isInAir is false so the first jump always goes through; in the air only
		// one more is allowed.
		if (isInAir && !doubleJump)                                             // if the player is in air and player has done the double jump.
            return;												                // we can return no function as the player is already jumped even and has done the double jump.
			
        // Force is added, not velocity set, so a double jump during a rise stacks with the
        // remaining upward speed.
        rgd.AddForce(new Vector2(0, jumpForce));                                // add force vector to rgd for jump
        musicPlayer.play("jump");                                               // play jump audio

		// Clearing here consumes the extra jump; a ground jump has not set doubleJump yet, since
		// Update sets it only once airborne.
		if (doubleJump)                                                         // if double jumping
		{
			doubleJump = false;                                                 // setting it to false for later calls.
		}
	}
}
