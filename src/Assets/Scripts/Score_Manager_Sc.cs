using UnityEngine;
using UnityEngine.UI;

public class Score_Manager_Sc : MonoBehaviour {

    public Text Score;
    public GameObject GlobalScore;
	// Use this for initialization
	void Start () {
        Score = GetComponent<Text>();
        
    }
	
	// Update is called once per frame
	void Update () {
        // Rewritten every frame. Each read goes through a GameObject.Find, and GlobalScore must be
        // assigned.
        Score.text = "Score : " + GlobalScore.GetComponent<Global_Place_Sc>().PlayerScore;
    }
}
