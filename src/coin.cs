using UnityEngine;

public class coin : MonoBehaviour
{
    private MusicPlayer musicPlayer;                                        // music player object.

    // Use this for initialization
    void Start()
    {
        // Requires an object named exactly "Main Camera" carrying a MusicPlayer.
        musicPlayer = GameObject.Find("Main Camera").GetComponent<MusicPlayer>();
    }

    void OnTriggerEnter2D(Collider2D col) {                                 // If player colides with coin.
        if (col.gameObject.tag == "Player")                                 // whenever the player collides with coin.
        {
            // scoreHandler is looked up on the same "Main Camera" object on each pickup.
            GameObject.Find("Main Camera").GetComponent<scoreHandler>().addCoin(1);         // add 1 coin to the scoreHandler.
            musicPlayer.play("coin");                                       // play the coin sfx as we pick up the coin.
            Destroy (gameObject);                                           // destroy the coin once the player has it.
        }
    }
}
