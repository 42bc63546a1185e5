/*
 * Shows the stored score when the scene starts and returns to scene 0 while Return is held.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Display_Score_Sc : MonoBehaviour {

    private Text Score;
    private GameObject Global_Data;

	// Use this for initialization
	void Start () {
        Score = GetComponent<Text>();
        Global_Data = GameObject.Find("Global_Data");

        // Reads the score once at start, so later changes are not shown.
        Score.text = Global_Data.GetComponent<Data_Holder>().PlayerScore.ToString();
    }
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey("return")){
            SceneManager.LoadScene(0);
        }
	}
}
