using UnityEngine;

public class birdScript : MonoBehaviour {		// Logic for the bird.
	
	public float xSpeed = 0.5f;        			// Speed of the bird.
	public float ySpeed = 0.5f;        			// Speed of the bird.
	private float movementChangingTime;			// Random time for the bird to change directions.
	private float counter = 0;  			   	// Timer counter.
    private float velX;                         // velocity of x.
    private float velY;                         // velocity of y.
    private bool facingRight;                   // if bird is facingRight.
    private float lifeCounter = 0;              // Life Counter.
    /// <summary>
    /// Each bird destroys itself after 15 seconds, which keeps spawned birds from piling up.
    /// </summary>
    private int lifeTimer = 15;                 // destroy time.

	// Use this for initialization
	void Start () {
		// Integer overload excludes the max, so the change interval is 3 or 4 seconds.
		movementChangingTime = Random.Range (3, 5);			// To created random movements for the bird.
	}

	// Update is called once per frame
	void Update () {
		counter += Time.deltaTime;                                  // timer counter.
        lifeCounter += Time.deltaTime;                              // Life time counter.
		counters ();                                                // calling the counters method.

        // Flipping is driven by the sign of xSpeed; facingRight starts false, so a bird moving
        // right flips on its first frame.
        if (xSpeed < 0 && facingRight)                              // if bird is moving left while facing right.
        {
            flip();                                                 // execute the flip function to flip the bird.
        }
        else if (xSpeed > 0 && !facingRight)                        // if bird is moving right while facing left.
        {
            flip();                                                 // execute the flip function to flip the bird.
        }

        // Speed times deltaTime makes movement frame-rate independent.
        velX = xSpeed * Time.deltaTime;                             // velocity of the bird w.r.t to x axis.
        velY = ySpeed * Time.deltaTime;                             // velocity of the bird w.r.t to y axis.

        transform.position += new Vector3(velX, velY, 0);			// change the position of the bird to generate movement.
    }

	private void counters()                                         // this function generates random movements.
	{
		if (counter > movementChangingTime) {                       // change the movement after a time.
			randomMovement();                                       // randomMovement function.
			counter = 0;                                            // reset the timer.
            print(velX);                                            // testing purposes.
		}

        if (lifeCounter > lifeTimer)                                // let the bird be alive for a specific time.
        {
            Destroy(gameObject);                                    // destroy the bird.
            print("birds destroyed");                               // testing purposes.
        }
	}

	private void randomMovement() 									// Generates random movements for bird.
	{
		// Each branch draws a fresh random number, so when both draws miss, the speed stays
		// unchanged; the left branch hits 1/2, the right 1/4.
		if (Random.Range(0, 2) == 0) {                              // for left side movement
            // Left and right speeds differ in size, so birds drift left faster than they move
            // right.
            xSpeed = -3;                                            // negative.
		}
		else if (Random.Range(0, 2) == 1) {                         // for right side movement.
            xSpeed = 0.7f;                                          // positive.
		}

		if (Random.Range(0, 2) == 0) {                              // for vertical movement
            // Only the sign flips, so vertical speed keeps its magnitude; the positive branch
            // changes nothing.
            ySpeed = -1 * ySpeed;                                   // negative.
		}
		else if (Random.Range(0, 2) == 1) {                         // for vertical movement.
            ySpeed = 1 * ySpeed;                                    // positive
		}
	}

    private void flip()                                             // flipping the bird.
    {
        facingRight = !facingRight;                                 // set facing to the other.
        Vector3 newScale = transform.localScale;                    // get the current scale
        // Mirroring by negative x scale also flips child objects.
        newScale.x *= -1;                                           // set it to negative to flip the bird on the y axis.
        transform.localScale = newScale;                            // change the birds scale.
    }
}
