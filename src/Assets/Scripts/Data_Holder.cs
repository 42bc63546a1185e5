/*
 * Holds health, score and name for use across scenes; other scripts reach it through the object
 * named "Global_Data".
 */
using UnityEngine;

public class Data_Holder : MonoBehaviour {

    /// <summary>
    /// Static backing fields mean every Data_Holder instance reads and writes the same values, and
    /// those values outlive scene loads.
    /// </summary>
    private static float playerHealth;
    public float PlayerHealth
    {
        get { return playerHealth; }
        set { playerHealth = value; }
    }

    private static float playerScore;
    public float PlayerScore
    {
        get { return playerScore; }
        set { playerScore = value; }
    }

    private static string playerName;
    public string PlayerName
    {
        get { return playerName; }
        set { playerName = value; }
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


}
