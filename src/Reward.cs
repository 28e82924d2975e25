using UnityEngine;

public class Reward : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// Collision is detected but nothing is done on pickup.
		if (col.tag == "Player") {
		}
	}
}
