using UnityEngine;

public class spikes : MonoBehaviour
{
    public Vector2 force;                                       // A force the player gets thrown with.

    private MusicPlayer musicPlayer;                            // Access musicplayer.

	// Use this for initialization
	void Start ()
	{
	    musicPlayer = GameObject.Find("Main Camera").GetComponent<MusicPlayer>();              // getting music player component within the scene.
	}

	void OnTriggerEnter2D (Collider2D col) {                    // hitting spikes.
        if (col.gameObject.tag == "Player")                     // when the spikes hit the player.
        {                                                       
            PlayerHandler handler = col.gameObject.GetComponent <PlayerHandler>();              // getting the handler component.
            // Force from the Inspector knocks the player away; with its collider off the player
            // falls through the ground and the y < -6 check ends the run.
            handler.rgd.AddForce(force);                                                        // apply a force.
            handler.GetComponent<BoxCollider2D>().enabled = false;                              // instead of disabling the player gameobject we disable the collider of the player.
            musicPlayer.play("killed");                                                         // play the audio.

        }
    }	
}
