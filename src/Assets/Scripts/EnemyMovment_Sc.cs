/*
 * Drives one enemy, which chases, flees or wanders depending on the player. Within EnemyRage it
 * chases unless the player's ActiveBody matches EnemyBody or the hit cooldown is running, in which
 * case it flees; outside that range it wanders to random points. Touching the player either
 * destroys the enemy for points or costs a health point, shakes the camera and starts the
 * cooldown.
 */
using UnityEngine;

public class EnemyMovment_Sc : MonoBehaviour {

    /// <summary>
    /// Compared with Player_Controller.ActiveBody; a match makes this enemy flee and be destroyable
    /// on contact.
    /// </summary>
    public int EnemyBody;
    public GameObject Player;

    public GameObject GlobalHealth;
    public GameObject MainCamera;

    Vector3 tempVector;

    public float MaxSpeed = 10;
    public float PassiveSpeed = 2;
    public float EnemyRage = 20.0f;
    bool facingLeft = true;

    /// <summary>
    /// Hit cooldown counted in physics steps; while above zero the enemy flees and cannot deal
    /// damage again.
    /// </summary>
    int CollisionTimer;

    Vector2 RandomPos;

    void wake()
    {
        
    }

	// Use this for initialization
	void Start () {
        Player = GameObject.Find("Player_Character");
        GlobalHealth = GameObject.Find("Global_Object");
        MainCamera = GameObject.Find("Main Camera");
        // Starting the wander target at the spawn point makes the first out-of-range frame pick a
        // new random target.
        RandomPos = transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        float dist = Vector3.Distance(transform.position, Player.transform.position);
        tempVector = transform.position;

        if (EnemyRage > dist)
        {
            if(Player.GetComponent<Player_Controller>().ActiveBody != EnemyBody && CollisionTimer < 1)
            {
                transform.position = Vector2.MoveTowards(transform.position, Player.transform.position, MaxSpeed * Time.deltaTime);
                if (transform.position.x < Player.transform.position.x && facingLeft == true)
                {
                    Flip();
                }
                    if (transform.position.x > Player.transform.position.x && facingLeft == false)
                {
                    Flip();
                }
            }
            else
            {
                // Flee target is the enemy's position reflected away from the player at twice the
                // offset. Example: enemy (3,0), player (0,0) gives (6,0).
                tempVector = transform.position - Player.transform.position;
                tempVector = tempVector * 2;
                transform.position = Vector2.MoveTowards(transform.position, tempVector + Player.transform.position, MaxSpeed * Time.deltaTime);
                // The facing checks are the reverse of the chase branch, so a fleeing enemy faces
                // away from the player.
                if (transform.position.x < Player.transform.position.x && facingLeft == false)
                {
                    Flip();
                }
                if (transform.position.x > Player.transform.position.x && facingLeft == true)
                {
                    Flip();
                }
            }

        }
        else
        {
            // MoveTowards lands exactly on the target once within one step, so this equality
            // becomes true on arrival.
            if(((Vector2)transform.position).Equals(RandomPos))
            {
                // Integer Random.Range excludes the upper bound, so x falls in -20..19 and y in
                // -15..14.
                RandomPos.x = Random.Range(-20, 20);
                RandomPos.y = Random.Range(-15, 15);
            }
            transform.position = Vector2.MoveTowards(transform.position, RandomPos, PassiveSpeed * Time.deltaTime);
        }
    }

    void FixedUpdate()
    {
        // Decrements once per physics step, so the 15 set on a hit lasts 15 fixed steps.
        if(CollisionTimer > 0)
        {
            CollisionTimer--;
        }

    }

    void Flip()
    {
        facingLeft = !facingLeft;
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }

    private void OnCollisionEnter2D(Collision2D Coll)
    {
        if (Coll.gameObject.name == "Player_Character")
        {
            if (Player.GetComponent<Player_Controller>().ActiveBody == EnemyBody)
            {
                // Destroy takes effect at the end of the frame, so the score line below still
                // runs.
                Destroy(this.gameObject);
                GlobalHealth.GetComponent<Global_Place_Sc>().PlayerScore += 10;
            }
            else if (CollisionTimer < 1)
            {
                GlobalHealth.GetComponent<Global_Place_Sc>().PlayerHealth -= 1;
                MainCamera.GetComponent<Camera_Move_Sc>().CameraShake();
                // Body 5 makes the player's controller show the pain sprite and later restore the
                // previous body.
                Player.GetComponent<Player_Controller>().ActiveBody = 5;
                CollisionTimer = 15;
            }
        }
    }
}
