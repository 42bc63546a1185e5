/*
 * Runs the start scene: resets health to 3 and score to 0 in the shared Data_Holder, loads scene 1
 * while Return is held, and stores an entered name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnterStart : MonoBehaviour
{

    public GameObject Global_Data;

    void Start()
    {
        Global_Data = GameObject.Find("Global_Data");

        Global_Data.GetComponent<Data_Holder>().PlayerHealth = 3;
        Global_Data.GetComponent<Data_Holder>().PlayerScore = 0;
    }

    void Update()
    {

        if (Input.GetKey("return"))
        {
            SceneManager.LoadScene(1);
        }
        if (Input.GetKey("mouse 0"))
        {

        }
    }

    private static string playerName;
    public string PlayerName
    {
        get { return playerName; }
        set { playerName = value; }
    }

    /// <summary>
    /// Writes the given text as the player name in the shared Data_Holder.
    /// </summary>
    public void NameEnter(string data)
    {
        Global_Data.GetComponent<Data_Holder>().PlayerName = data;
    }
}
