/*
 * Wraps the shared Data_Holder for the gameplay scene and shows health as three icons. Each
 * property access finds "Global_Data" by name and forwards the value. Update loads scene 2 once
 * health reaches zero or below.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Global_Place_Sc : MonoBehaviour {

    public GameObject Health_1;
    public GameObject Health_2;
    public GameObject Health_3;

    public GameObject Global_Data;

    public float PlayerHealth
    {
        get
        {
            // Looking up the object on each access means the property works before Start runs,
            // which is needed because Start uses the property.
            GameObject Global_Data = GameObject.Find("Global_Data");
            return Global_Data.GetComponent<Data_Holder>().PlayerHealth;
        }
        set
        {
            GameObject Global_Data = GameObject.Find("Global_Data");
            Global_Data.GetComponent<Data_Holder>().PlayerHealth = value;
        }
    }

    public float PlayerScore
    {
        get
        {
            GameObject Global_Data = GameObject.Find("Global_Data");
            return Global_Data.GetComponent<Data_Holder>().PlayerScore;
        }
        set
        {
            GameObject Global_Data = GameObject.Find("Global_Data");
            Global_Data.GetComponent<Data_Holder>().PlayerScore = value;
        }
    }

    public string PlayerName
    {
        get
        {
            GameObject Global_Data = GameObject.Find("Global_Data");
            return Global_Data.GetComponent<Data_Holder>().PlayerName;
        }
    }

    void Start()
    {
        // Resets health and score whenever the gameplay scene starts.
        PlayerHealth = 3;
        PlayerScore = 0;
        Health_1 = GameObject.Find("Health_1");
        Health_2 = GameObject.Find("Health_2");
        Health_3 = GameObject.Find("Health_3");
        Global_Data = GameObject.Find("Global_Data");
    }


    void Update () {
        if (PlayerHealth <= 0)
        {
            SceneManager.LoadScene(2);
        }

        // Health is rounded first, so 2.4 shows two icons; a rounded value outside 0 to 3 matches
        // no case and leaves the icons unchanged.
        switch (Mathf.RoundToInt(PlayerHealth))
        {
            case 0:
                Health_1.SetActive(false);
                Health_2.SetActive(false);
                Health_3.SetActive(false);
                break;
            case 1:
                Health_1.SetActive(true);
                Health_2.SetActive(false);
                Health_3.SetActive(false);
                break;
            case 2:
                Health_1.SetActive(true);
                Health_2.SetActive(true);
                Health_3.SetActive(false);
                break;
            case 3:
                Health_1.SetActive(true);
                Health_2.SetActive(true);
                Health_3.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Loads scene 0.
    /// </summary>
    public void RestartLevel()
    {
        SceneManager.LoadScene(0);
    }
}
