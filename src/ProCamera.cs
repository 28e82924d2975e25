using UnityEngine;

public class ProCamera : MonoBehaviour 									// Pro camera which zooms out
{
	public float normalSize = 6f;												// normal size of the camera
	public float zoomInSize = 7f;												// max zoom of the camera
	public float maxHeightY = 5f;												// height difference between the player and the camera to trigger zoom in.
	public float increaseRate = 0.05f;											// increase rate for the zoom.
	public float decreaseRate = 0.01f;											// decrease rate for the zoom
	private PlayerHandler player; 												// player reference.

	private float cameraSize;													// orthographic size of the camera

	// Use this for initialization
	void Start()
	{
		cameraSize = Camera.main.orthographicSize;                                          // initializing the camera size.
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerHandler>(); // intializing the player gameObject.
	}

	// Update is called once per frame
	void Update()
	{
		// Positive when the player is above the camera centre.
		float heightDifference = player.transform.position.y - Camera.main.transform.position.y;	// difference between player and camera

		if (heightDifference > maxHeightY) { 													// Player crossed the max height
			// The step is per frame, not scaled by time, so zoom speed depends on frame rate; from
			// 6 at 0.05 it takes 20 frames to reach 7.
			cameraSize += increaseRate;															// increase the orthographic size

			if (cameraSize > zoomInSize)															// if orthographic size reaches the max zoom
				cameraSize = zoomInSize;															// clamp to the max zoom
		} else {																				// else
			cameraSize -= decreaseRate;															// decrease the orthographic size

			// Clamping both ways keeps the size within normalSize to zoomInSize as long as
			// normalSize is the smaller.
			if (cameraSize < normalSize)														// if onthographic size reaches the normal size
				cameraSize = normalSize;															// clamp to the normal size
		}

		Camera.main.orthographicSize = cameraSize;												// apply the size to the camera.
	}
}
