using UnityEngine;

public class MusicPlayer : MonoBehaviour 						// To play music.
{	
	private AudioSource audioPlayer;							// audio player.
	public AudioClip[] sounds;                              // available sounds.
	private AudioClip currentClip;								// We can not have duplicate resource for the same clip so we assign it whenever a new clip is called."current clip"

	void Start ()												// Use this for initialization.
	{
		audioPlayer = GetComponent<AudioSource>();              // assignign audiosource component to audioPlayer.
	}

	/// <summary>
	/// Clips are mapped by index, so the sounds array must hold at least four clips in the order
	/// jump, die, killed, coin.
	/// </summary>
	public void play(string songName)							// Play song based on song input.
	{
		// An unknown name leaves currentClip unchanged, so the previous clip is played again.
		switch (songName)                                       // switch the song name
		{
		case "jump":
            currentClip = sounds[0];
			break;

		case "die":
            currentClip = sounds[1];
			break;

		case "killed":
            currentClip = sounds[2];
			break;

		case "coin":
            currentClip = sounds[3];
			break;
		}

		audioPlayer.clip = currentClip;                         // assign the cureent song.
		// One shared AudioSource means a new sound cuts off whatever was playing.
		audioPlayer.Play();                                     // Play the song.
	}
}
