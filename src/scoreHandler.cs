using UnityEngine;
using UnityEngine.UI;


public class scoreHandler : MonoBehaviour                            // maintaining the scores.
{
	private int score;                                       // current score.
    private int bestScore;                                   // best score.
    private int coinCollected;                               // coin collected.

    public Text IScore;                                  // score text variable. 
    public Text BScore;                                  // bestScore text variable.
    public Text CScore;                                  // coinCollected text variable.

	// Use this for initialization
	void Start ()
	{
	    // A missing save gives 0, so the first positive score becomes the best.
	    bestScore = PlayerDataManager.getBestScore();        // getting bestScore from data manager.
        displayIScore();                                     // display score.
        displayBScore();                                     // displaying best score.

    }
	
    public void setScore(int score)
    {
        this.score = score;                                  // setting current score.
        displayIScore();                                     // displaying the score.

        // Best score is saved whenever it is beaten, so it survives a death and scene reload
        // mid-run.
        if (score > bestScore)                               // if score is greater than best score.
        {
            bestScore = score;                               // assigning bestScore.
            PlayerDataManager.setBestScore(bestScore);       // setting the playerPres with the bestScore.
            displayBScore();                                 // displaying bestScore.
        }
    }
    

    public void addCoin(int coins)                               // adding cions.
    {
        coinCollected += coins;                                  // adding coins.
        displayCScore();                                         // displaying coins.
    }

    public int getScore()                                        // getting the score.
    {
        return score;
    }

    public int getCoins()                                        // getting the coins.
    {
        return coinCollected;
    }

    private void displayIScore()                                     // displaying the current score.
    {
        // Concatenating with an empty string converts the int to text.
        IScore.text = "" + score;
    }

    private void displayBScore()                                     // displaying the best score.
    {
        BScore.text = "" + bestScore;
    }

    private void displayCScore()                                     // displaying the coin collected
    {
        CScore.text = "" + coinCollected;
    }
}
