/*
 * Moves the player from the input axes and switches among four bodies with keys 1 to 4. ActiveBody
 * updates the sprite immediately; value 5 shows a pain sprite that FixedUpdate replaces with the
 * remembered pastBody on a later physics step. Enemies read ActiveBody to decide whether to flee
 * and set it to 5 on a hit.
 */
using UnityEngine;

public class Player_Controller : MonoBehaviour {

    public int Testint;

    private Rigidbody2D body;
    private SpriteRenderer spriteBody;
    private bool facingLeft = true;

    public float MaxSpeed;

    private int activeBody;
    /// <summary>
    /// Setting the value swaps the sprite at once; values other than 1 to 5 change the number but
    /// not the sprite.
    /// </summary>
    public int ActiveBody
    {
        get { return activeBody; }
        set
        {
            activeBody = value;
            switch (value)
            {
                case 1:
                    spriteBody.sprite = SpriteBody1;
                    break;
                case 2:
                    spriteBody.sprite = SpriteBody2;
                    break;
                case 3:
                    spriteBody.sprite = SpriteBody3;
                    break;
                case 4:
                    spriteBody.sprite = SpriteBody4;
                    break;
                case 5:
                    spriteBody.sprite = SpriteBodyPain;
                    // Clearing this makes FixedUpdate wait at least one step before restoring
                    // pastBody.
                    resetBody = false;
                    break;
            }
        }
    }

    public Sprite SpriteBody1;
     public Sprite SpriteBody2;
     public Sprite SpriteBody3;
     public Sprite SpriteBody4;
     public Sprite SpriteBodyPain;

    /// <summary>
    /// Last body chosen by a key, restored after the pain state ends.
    /// </summary>
    int pastBody;

    bool resetBody = false;


    // Use this for initialization
    void Start () {
        body = GetComponent<Rigidbody2D>();
        // Must come before ActiveBody is set, because the setter uses spriteBody.
        spriteBody = GetComponent<SpriteRenderer>();
        ActiveBody = 1;
        pastBody = ActiveBody;
    }
	
	// Update is called once per frame
	void Update () {

	}

    void FixedUpdate()
    {
        float moveHorizontal = Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");

        // Pain set with resetBody false: the next step only sets resetBody true, and the step
        // after restores pastBody, so the pain sprite shows for about two physics steps.
        if(ActiveBody == 5 && resetBody == true)
        {
            ActiveBody = pastBody;
        }
        else
        {
            resetBody = true;
        }


        if (moveHorizontal < 0 && !facingLeft)
        {
            Flip();
        }
        else if(moveHorizontal > 0 && facingLeft)
        {
            Flip();
        }

        // The axes are applied unnormalized, so diagonal speed can exceed MaxSpeed.
        body.velocity = new Vector2(moveHorizontal * MaxSpeed, moveVertical * MaxSpeed);

        // Checks run in order each physics step, so holding several keys leaves the
        // highest-numbered one active.
        if (Input.GetKey("1"))
        {
            ActiveBody = 1;
            pastBody = 1;
        }
		if (Input.GetKey("2"))
        {
            ActiveBody = 2;
            pastBody = 2;
        }
		if (Input.GetKey("3"))
        {
            ActiveBody = 3;
            pastBody = 3;
        }
		if (Input.GetKey("4"))
        {
            ActiveBody = 4;
			pastBody = 4;
        }
    }


    void Flip()
    {
        facingLeft = !facingLeft;
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }
}
