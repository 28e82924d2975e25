using UnityEngine;

public class IdleMovement : MonoBehaviour
{
	public Vector2 startPos;            // Start position vector of the character.
	private Rigidbody2D rgd;            // Rigidbody of the character.
	public float speed = 120f;          // speed of the character.
	private int maxDis = 22;            // max distance the character can go.

	// Use this for initialization
	void Start ()
	{
		transform.position = startPos;          // Start position of the character.
		rgd = GetComponent<Rigidbody2D>();      // Initializing the rigidbody.
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Multiplying a velocity by deltaTime makes the actual speed depend on frame rate; at 60
		// fps 120 * 1/60 gives 2 units per second.
		rgd.velocity = Vector2.right * speed * Time.deltaTime;      // Update character velocity.

		// Distance is measured from the last turning point, so the character patrols back and
		// forth over a span of maxDis units.
		if (Vector2.Distance(startPos, transform.position) > maxDis)
		{
			// Resetting startPos here is what keeps the check from firing again on the next frame
			// right after turning.
			startPos = transform.position;                          // Setting new start pos when max distance is reached.
			speed = -speed;                                         // Opposite direction.
			flip();                                                 // Flipping the character.
		}
	}

	private void flip()                                             // Flip function for the character.
	{
		Vector3 newScale = transform.localScale;                    // Getting the object's scale.
		newScale.x *= -1;                                           // Changing the scale to flip the object.
		transform.localScale = newScale;                            // Setting the new scale.
	}
}
