using UnityEngine;

public class levelCreator : MonoBehaviour                                   // Logic to create levels.
{
    private GameObject tilePos;                                             // position of a tile.
    /// <summary>
    /// Tiles are placed this far apart in x, and height steps use the same value.
    /// </summary>
    private float tileWidth = 0.83f;                                        // width of tile.
    private float startTilePos;                                             
    private float heightLevel;
    private GameObject newTile;
    private float OutOfBoundsX;
    private int blankCounter = 0;                                           // counter for blank
    private int middleCounter = 0;                                          // counter for middle.
    private string lastTile;                                                // last tile type.

    public float gameSpeed = 2.5f;                                          // speed of the game.

    private float speedTimer = 0;                                            
    public int speedChangingTime = 5;                                       // game speed increase after every x seconds.
    private bool coinAdded;                                                 // if a coin is added.
    private float scoreTimer;                                               // timer for score update.
    private float coinWidth = 1;                                            // width of the coin.
    public int maxSpeed = 6;                                                // max speed.

	private GameObject tileLayer;                                           // tile Layer reference.
	private GameObject gameLayer;                                           // Game layer reference.
    private scoreHandler sh;                                                // score handler reference.
    private bool enemyAdded;                                                // if a enemy is added.

	// Use this for initialization
	void Start ()
	{
	    tileLayer = GameObject.Find("TileLayers");                          // initializing tilelayer object.
		gameLayer = GameObject.Find("GameLayer");                           // initializing game layer object.
	    sh = GetComponent<scoreHandler>();                                  // getting the score handler component.

        // Tiles are pooled: created once under per-type holders in TileLayers and moved between
        // layers instead of being instantiated each time.
        for (int i = 0; i < 20; i++)                                        // create 20 left, right and blank tiles for game scene.
        {
			GameObject left = Instantiate(Resources.Load("ground_left", typeof(GameObject))) as GameObject;					// creating them with the prefab path.
			left.transform.parent = tileLayer.transform.FindChild("gLeft");                                                 // assigning parent.
            left.transform.position = tileLayer.transform.position;                                                         // setting position.

			GameObject right = Instantiate(Resources.Load("ground_right", typeof(GameObject))) as GameObject;
			right.transform.parent = tileLayer.transform.FindChild("gRight");
            right.transform.position = tileLayer.transform.position;

			GameObject blank = Instantiate(Resources.Load("blank", typeof(GameObject))) as GameObject;
			blank.transform.parent = tileLayer.transform.FindChild("gBlank");
			blank.transform.position = tileLayer.transform.position;
		}

        // More middles are pooled, since a run can hold up to 6 middles in a row.
        for (int i = 0; i < 30; i++)                                        // create 30 middle tiles for game scene.
        {
			GameObject middle = Instantiate(Resources.Load("ground_middle", typeof(GameObject))) as GameObject;				// creating them with the prefab path.
			middle.transform.parent = tileLayer.transform.FindChild("gMiddle");                                             // assigning parent.
            middle.transform.position = tileLayer.transform.position;                                                       // setting position.
		}

        tilePos = gameLayer.transform.FindChild("startTilePos").gameObject;     // getting a tile which is the start tile position.
        startTilePos = tilePos.transform.position.y;                            // getting the height of the start tile.
        // Anything in the game layer more than 13 units left of the start tile is recycled or
        // destroyed.
        OutOfBoundsX = tilePos.transform.position.x - 13;                       // setting the boundary to destroy future instantiatable objects.
        // Start ground is 10 middles then a right edge, so the first gap follows.
        fillScene();                                                            // filling the current scene.

        speedTimer = 0;                                                         // start timer to 0.
    }

	/// <summary>
	/// Score and speed run in FixedUpdate, where deltaTime is the fixed step, so they advance in
	/// physics time.
	/// </summary>
	void FixedUpdate ()
	{
		scoreTimer += Time.deltaTime;                                           // adding the scoreTimer.

		if (scoreTimer > 1)                                                     // after 1 second.
		{
			// One point per second survived; setScore also saves a new best score.
			sh.setScore(sh.getScore() + 1);                                     // add 1 to the score in scorehandler component. 
		    scoreTimer = 0;                                                     // reset the counter.
		}

        speedTimer += Time.deltaTime;                                           // adding the speedTimer.

        // Each increase lengthens the next interval by one second, so steps come after 5, 6, 7...
        // seconds, adding 0.5 each up to maxSpeed.
        if (speedTimer > speedChangingTime)                                     // if after specific amount of time.
        {
            gameSpeed += 0.5f;                                                  // increase the game speed.
            speedChangingTime++;                                                // lengthen the interval until the next increase.

            if (gameSpeed > maxSpeed)                                           // if max possible speed is reached.
            {
                gameSpeed = maxSpeed;                                           // maximize the game speed.
            }

            speedTimer = 0;                                                     // reset the timer.

            print("GameSpeed: " + gameSpeed);                                   // print of game speed for testing purposes.
        }

        // The world scrolls left while the player stays in place; y is reset to the start height
        // each step.
        gameLayer.transform.position = new Vector2 (gameLayer.transform.position.x - gameSpeed * Time.deltaTime,startTilePos);       // gameLayer's position.

		foreach (Transform tile in gameLayer.transform)                                                             // for each tile in the Gamelayer.
		{
			if (tile.position.x < OutOfBoundsX)                                                                     // if tile is out of scene.
			{
				// Pool return relies on Unity's "(Clone)" suffix on instantiated names; anything
				// else, such as spikes and coins, is destroyed.
				switch (tile.name)                                                                                  // switch between tile names.
				{
				case "ground_left(Clone)":                                                                          // for left cloned tiles.
					// Reparenting while iterating over gameLayer children; the loop relies on
					// Unity's transform enumerator as it stands.
					tile.parent = tileLayer.transform.Find("gLeft");                                                // Moving cloned tiles to tile layer.
					tile.position = tileLayer.transform.Find("gLeft").position;
					break;
		
				case "ground_right(Clone)":                                                                         // for right cloned tiles.
					tile.parent = tileLayer.transform.Find("gRight");                                               // Moving cloned tiles to tile layer.
					tile.position = tileLayer.transform.Find("gRight").position;
					break;

				case "ground_middle(Clone)":                                                                        // for middle cloned tiles.
					tile.parent = tileLayer.transform.Find("gMiddle");                                              // Moving cloned tiles to tile layer.
					tile.position = tileLayer.transform.Find("gMiddle").position;
					break;

				case "blank(Clone)":                                                                                // for blank cloned tiles.
					tile.parent = tileLayer.transform.Find("gBlank");                                               // Moving cloned tiles to tile layer.
					tile.position = tileLayer.transform.Find("gBlank").position;
					break;

				default:
					Destroy(tile.gameObject);                   // if none are a match default destroy it.
					break;
				}
			}
		}

        // Adds at most one tile per fixed step, keeping about 40 objects ahead of recycling.
        if (gameLayer.transform.childCount < 40)                        // if fewer than 40 objects are in the game layer,
        {
            createTile();                                               // create more tiles.
        }
	}

	void fillScene()
	{
		for (int i = 0; i < 10; i++)
		{
			setTile("middle");
		}

		setTile("right");
	}


    /// <summary>
    /// Sequence rule: left, 2 to 6 middles, right, then 2 or 3 blanks, then a left at a new height.
    /// </summary>
    void createTile()                                                   // create tiles both in terms of logic.
    {
		if (blankCounter > 0)                                           // if the blank Counter is more than 0.
        {
            setTile("blank");                                           // create a blank tile.
            blankCounter -= 1;                                          // decrease the counter.
			return;
        }

		if (middleCounter > 0)                                          // if the middle counter is more than 0.
        {
            randomizeEnemy();                                           // call randomize enemy to check if we need to spawn a enemy.
            setTile("middle");                                          // create a middle tile.
            if(Random.Range(0, 3) == 1 && !coinAdded){                  // 1/3 chance to call coin randomize function instance.
                randomizeCoin();                                        // call random gen for coin.
            }
			middleCounter -= 1;                                         // decrease the counter.
			return;
		}

        // Reset before each new platform so every platform may hold at most one enemy.
        enemyAdded = false;                                             // set it to false for further spawn

		// A null lastTile at start would place nothing, but fillScene always sets it to "right"
		// first.
		if (lastTile == "blank")                                        // if last time is blank tile.
		{
			changeHeight();                                             // change height of the set tile.
			setTile("left");                                            // set left tile.
			middleCounter = Random.Range(2, 7);                         // set random number of middle tiles after the left tile.

		}
		else if (lastTile == "right")                                   // if last tile is right.
		{
			// No tile is placed on this call; the blanks start on the next call.
			blankCounter = Random.Range(2, 4);                          // set random number of blank tiles after the right tile.
            coinAdded = false;                                          // set coin added to false for later use.
  
		}
        else if (lastTile == "middle")                                  // if last tile is middle.
        {
			setTile("right");                                           // call a right tile.
		}
    }

    void setTile(string name)                                            //  create tiles in both logic and game design.
	{
		switch (name)                                                   // switch the name.
		{
		case "left":
			// Takes the first pooled tile; if the pool for that type is empty GetChild(0) throws.
			newTile = tileLayer.transform.Find("gLeft").GetChild(0).gameObject;                     // set into game design.
			break;

		case "right":
			newTile = tileLayer.transform.Find("gRight").GetChild(0).gameObject;                    // set into game design.
			break;

		case "middle":
			newTile = tileLayer.transform.Find("gMiddle").GetChild(0).gameObject;                   // set into game design.
			break;

		case "blank":
			newTile = tileLayer.transform.Find("gBlank").GetChild(0).gameObject;                    // set into game design.
			break;
		}

        lastTile = name;                                                                // set the last tile instance.
		newTile.transform.parent = gameLayer.transform;                                 // Moving tile to game layer.
		// Each tile sits one tileWidth right of the previous; height is in tile-width steps, e.g.
		// level 1 is 0.83 above startTilePos.
		newTile.transform.position = new Vector2(tilePos.transform.position.x + tileWidth, startTilePos + heightLevel * tileWidth);  // set position.
		tilePos = newTile;                                                              // the new tile is the latest tile position.
	}

    void changeHeight()                                                     // change height of tile when instantiating a height tile.
    {
        // randomChange is 0 or 1, so the height drifts toward that level and stays within 0 to 1
        // once reached.
        int randomChange = Random.Range(0, 2);

        if (randomChange < heightLevel)                                     // if random change is lesst than height level reduce height by one.
        {
            heightLevel -= 1;
        }
        else if (randomChange > heightLevel)                                // if random change is more than height level increase height by one.
        {
            heightLevel += 1;
        }
    }

    public void randomizeEnemy()                                            // randomize enemy.
    {
        if(enemyAdded == true){                                             // check if the enemy was already added.
            return;                                                         // if it was already added return.
        }
        if(Random.Range(0, 4) == 0){                                        // 1/4 chances for enemy.
            enemyAdded = true;                                              // set it up for spawn.
            float xPos = tilePos.transform.position.x;                      // position of x.
            float yPos = tilePos.transform.position.y;                      // position of y.
            // With Random.Range's exclusive max and the clamp below, this always spawns exactly
            // one spike when middleCounter is above 1.
            int max = Random.Range(1, middleCounter);                       // number of spikes 
            if(max > 1){                                                    // set to one if it more than one.
                max = 1;                                                    // adjustment for 1.
            } 
            for(int i = 0; i < max; i++){                                   // spawn the spikes.
                GameObject spike = Instantiate(Resources.Load("Enemy", typeof(GameObject))) as GameObject;  //spawining them.
                spike.transform.parent = gameLayer.transform;               // setting parent
                // The spike goes one tile ahead of the current last tile, at a fixed 2.125 above
                // it.
                spike.transform.position = new Vector2(xPos + tileWidth, yPos + 2.125f);    // setting there positions.
                xPos += tileWidth;                                          // incrementing to spawn away from each other.
            }
        }
    }

    public void randomizeCoin(){                                            // random coin.
        float xPos = tilePos.transform.position.x;                          // position of coins x.
        float yPos = tilePos.transform.position.y;                          // position of coins y.
        // The bound is drawn again each iteration, so the coin count is random but not a single
        // uniform pick; with middleCounter 1 no coins spawn.
        for(int i = 0; i < Random.Range(1,middleCounter); i++){             // random spawn of coins.
            GameObject coin = Instantiate(Resources.Load("Coin", typeof(GameObject))) as GameObject;    // spawining them.
            coin.transform.parent = gameLayer.transform;                    // setting parent
            coin.transform.position = new Vector2(xPos + coinWidth, yPos + 4f);     //  setting there positions.
            xPos += coinWidth;                                              // incrementing to spawn away from each other.
        }
        // Blocks more coins until the next gap resets it, so each platform gets at most one coin
        // row.
        coinAdded = true;                                                   // coin added to true.
    }
}
