/*
 * Drives a 2D player. FixedUpdate applies input movement and jumping unless isHurt is set, and
 * then SwitchAnim moves the Animator between idle, jumping, falling and hurt. An Enemy contact
 * either calls the enemy's JumpOn or sets isHurt, sometimes with a knockback. The hurt state ends
 * once horizontal speed drops below 2.8. Collection triggers raise Shield, and a Shield of one or
 * more turns enemy trigger contacts into hits on the enemy.
 */
using UnityEngine;

public class playerController : MonoBehaviour
{
    private Rigidbody2D rb;
    private Animator anim;
    public Collider2D coll;

    [Space]
    public float speed;
    public float jumpforce;
    [Space]
    public LayerMask ground;

    /// <summary>
    /// Set by enemy contacts. While it is true, input is ignored, and SwitchAnim clears it once
    /// horizontal speed falls below 2.8.
    /// </summary>
    private bool isHurt;


    public int Damage;
    /// <summary>
    /// Count of collected items; it only ever rises in this class, so the shield is never spent.
    /// </summary>
    public int Shield;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();

    }

    private void FixedUpdate()
    {
        if (!isHurt)
        { 
            Movement();
        }
        SwitchAnim();
    }
    void Movement()
    {
        // horizontal is smoothed and sets speed; rawHorizontal is -1, 0 or 1 and sets facing and
        // the running parameter.
        float horizontal = Input.GetAxis("Horizontal");
        float rawHorizontal = Input.GetAxisRaw("Horizontal");

        if (horizontal != 0)
        {
            // Speed is multiplied by deltaTime inside FixedUpdate, so the fixed step sets its
            // size: with speed 300 and a 0.02 step, full input gives 6 units per second. With no
            // input, x velocity is left as it was.
            rb.velocity = new Vector2(horizontal * speed * Time.deltaTime, rb.velocity.y);
            // After a key is released, the smoothed axis stays non-zero for a few steps while the
            // raw axis is 0, so running drops to 0 here while the player still slides.
            anim.SetFloat("running", Mathf.Abs(rawHorizontal));
        }

        if (rawHorizontal != 0)
        {
            // Flips the sprite by setting x scale to -1 or 1. With no input the scale is left
            // alone, so the last facing stays.
            transform.localScale = new Vector3(rawHorizontal, 1, 1);
        }
        // A jump needs Jump held, the collider touching a ground layer and no downward velocity.
        // Holding Jump repeats the impulse every fixed step while these hold.
        if (Input.GetButton("Jump") && coll.IsTouchingLayers(ground)&&rb.velocity.y>=0)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpforce * Time.deltaTime);
            anim.SetBool("jumping", true);
        }

    }

    void SwitchAnim()
    {
        // idle is read, then cleared every step, and only set again by the recovery or grounded
        // branch. So it is true only on steps that end grounded or recovered, and wasIdle tells
        // the fall branch about the previous step.
        bool wasIdle = anim.GetBool("idle");
        anim.SetBool("idle", false);


        if (isHurt)
        {
            anim.SetBool("hurt", true);
            anim.SetFloat("running", 0);
            // Hurt lasts until knockback slows: after the ±5 push from a side collision, the state
            // clears once |vx| drops under 2.8.
            if(Mathf.Abs(rb.velocity.x) < 2.8f)
            {
                anim.SetBool("hurt", false);
                anim.SetBool("idle", true);
                isHurt = false;
            }
        }


        else if (anim.GetBool("jumping"))
        {
            // The jump animation switches to falling at the top of the arc, when vertical velocity
            // turns negative.
            if (rb.velocity.y < 0)
            {
                anim.SetBool("jumping", false);
                anim.SetBool("falling", true);
            }
        }
        else if (wasIdle && rb.velocity.y < 0)
        {
            // Leaving the ground without a jump turns idle into a fall.
            anim.SetBool("idle", false);
            anim.SetBool("falling", true);
        }
        else if (rb.velocity.y >= 0 && coll.IsTouchingLayers(ground)) 
        {

            // Standing on ground with no downward velocity ends a fall and returns the player to
            // idle.
            anim.SetBool("falling", false);
            anim.SetBool("idle", true);
        }

    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Collection")
        {
            // Each Collection item is destroyed on pickup and adds one to Shield.
            Destroy(collision.gameObject);
            Shield++;

        }    
        if (collision.tag == "Enemy")
        {
            // The enemy component is read here but used only in the shielded branch.
            Enemy_robort1 enemy = collision.gameObject.GetComponent<Enemy_robort1>();
            // Without a shield, an enemy trigger hurts the player only while jumping or falling; a
            // grounded player is unaffected, and no knockback is applied.
            if (Shield < 1)
            {
                if (anim.GetBool("jumping"))
                {

                    isHurt = true;
                }
                
                else if (anim.GetBool("falling"))
                {
                   
                    isHurt = true;
                }
            }else if (Shield >= 1)
            {
                // With a shield, each contact calls JumpOn, which lowers the enemy's Damage and
                // plays its death trigger.
                enemy.JumpOn();
            }
        }
    
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            Enemy_robort1 enemy = collision.gameObject.GetComponent<Enemy_robort1>();

            // Landing from above hits the enemy only while the falling animation is set, and
            // bounces the player with the normal jump impulse. With a shield, contacts from the
            // side or below do nothing here.
            if (transform.position.y > collision.gameObject.transform.position.y)
            {
                if (anim.GetBool("falling"))
                {
                    enemy.JumpOn();
                    rb.velocity = new Vector2(rb.velocity.x, jumpforce * Time.deltaTime);
                    anim.SetBool("jumping", true);
                }
            }
            else if (Shield<1)
            {
                // Side hits push the player away from the enemy at 5 units per second, in a
                // direction taken from comparing x positions.
                if (transform.position.x < collision.gameObject.transform.position.x)
                {
                    rb.velocity = new Vector2(-5, rb.velocity.y);
                    isHurt = true;
                }
                else if (transform.position.x > collision.gameObject.transform.position.x)
                {
                    rb.velocity = new Vector2(5, rb.velocity.y);
                    isHurt = true;
                }
                else if (transform.position.y < collision.gameObject.transform.position.y)
                {
                    
                    // Reached when both x positions are equal and the player is below the enemy,
                    // so only isHurt is set.
                    isHurt = true;
                }
                else if (transform.position.y > collision.gameObject.transform.position.y)
                {
                    rb.velocity = new Vector2(-5,5);
                    isHurt = true;
                }
            }
           
            
        }
    }

    


}
