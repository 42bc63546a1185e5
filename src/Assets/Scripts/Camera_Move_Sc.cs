/*
 * Keeps the camera following the player with a dead zone: the camera stays put while the player is
 * within Diff units on each axis, and otherwise trails the player at exactly Diff units.
 * cameraMove carries the last target between frames and is written to the camera each Update, so a
 * CameraShake offset lasts only until the next Update.
 */
using UnityEngine;

public class Camera_Move_Sc : MonoBehaviour {

    public GameObject Player;
    public Camera cam;

    public float Diff = 5.0f;
    /// <summary>
    /// Persists between frames, so an axis whose dead zone is not exceeded keeps its previous
    /// value; it starts at the origin.
    /// </summary>
    Vector3 cameraMove;
    public Vector3 shakeSize = new Vector3(100.0f,100.0f,0.0f);
    
	// Use this for initialization
	void Start () {
        cameraMove = new Vector3(0, 0, 0);
        cam = GetComponent<Camera>();
    }
	
	// Update is called once per frame
	void Update () {
        Vector3 playerLocation = Player.transform.position;
        cameraMove.z = -2.0f;
        // Example: with Diff 5, camera x 0 and player x 8, 8 - 0 > 5, so the target x becomes 3
        // and the player sits 5 units right of the camera.
        if (playerLocation.x - GetComponent<Camera>().transform.position.x > Diff)
        {
            cameraMove.x = playerLocation.x - Diff;
        }
        if (playerLocation.x - GetComponent<Camera>().transform.position.x < Diff * -1)
        {
            cameraMove.x = playerLocation.x + Diff;
        }
        if (playerLocation.y - GetComponent<Camera>().transform.position.y > Diff)
        {
            cameraMove.y = playerLocation.y - Diff;
        }
        if (playerLocation.y - GetComponent<Camera>().transform.position.y < Diff * -1)
        {
            cameraMove.y = playerLocation.y + Diff;
        }

        GetComponent<Camera>().transform.position = cameraMove;
    }

    public void CameraShake()
    {
        Debug.Log("Shaking!");
        // Adds a random offset inside a unit sphere plus shakeSize scaled by the frame time.
        cam.transform.localPosition += Random.insideUnitSphere + shakeSize * Time.deltaTime;
    }
}
