using UnityEngine;

public class BirdSpawner : MonoBehaviour
{
	public GameObject[] Birds;                  // Prefab of the bird object.
	private Transform[] spawnPoints;            // Different possible spawn points of the bird.
	private float counter = 0;                     // timer of the spawner.
	private float spawnTimer = 5f;              // Time that the spawner waits
	
	// Use this for initialization
	void Start()
	{
		// Every child of this object is a spawn point; with no children the array is empty and
		// spawnBirds would throw on indexing.
		spawnPoints = new Transform[transform.childCount];     // initializing spawnpoints with the number of children of spawnpoints.

		for (int i = 0; i < spawnPoints.Length; i++)            // collecting the children of objects.
		{
			spawnPoints[i] = transform.GetChild(i);
		}
	}

	// Update is called once per frame
	void Update()
	{
		counter += Time.deltaTime;                              // Counter Timer.
		// The counter is reset to zero rather than reduced by spawnTimer, so any overshoot past 5
		// seconds is dropped.
		if (counter >= spawnTimer)                              // if counter reaches spawntimer.
		{
			spawnBirds();                                       // spawn birds.
			counter = 0;                                         // reset counters.
		}
	}


	private void spawnBirds()
	{
		// Random.Range with int arguments excludes the upper bound, so this yields 2 or 3 birds
		// per wave.
		int spawnCounter = Random.Range(2, 4);						// Number of birds that will be spawned.
		for (int i = 0; i < spawnCounter; i++)							// Randomly spawning between 2 - 3 birds.
		{
			// Birds and spawn point are chosen independently per bird, so two birds in one wave
			// can share the same point.
			Instantiate(Birds[Random.Range(0, Birds.Length)], spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);		// Instantiate the birds randomly from Birds and spawn points.
			print("bird spawned");
		}
	}
}
