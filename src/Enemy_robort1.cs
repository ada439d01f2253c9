/*
 * Patrols a 2D enemy between two x limits taken from marker objects, and counts Player trigger
 * contacts in Damage. Once Damage reaches Dam, it freezes time and compares Chang with Jing to
 * choose which scene to fade to. If the two are equal, neither scene is chosen. JumpOn plays the
 * death trigger and takes one off Damage.
 */
using UnityEngine;

public class Enemy_robort1 : MonoBehaviour
{
    private Rigidbody2D rb;
    public Transform leftpoint, rightpoint;
    public float Speed;
    private float leftx,rightx;
    private bool Faceleft = true;
    private Animator Anim;
    public int Damage;
    public int Dam;
    public int Chang,Jing;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Anim = GetComponent<Animator>();
        transform.DetachChildren();


        // Only the x values are kept, because the marker objects are destroyed right after. From
        // this point on, leftpoint and rightpoint must not be read.
        leftx = leftpoint.position.x;
        rightx = rightpoint.position.x; 
        Destroy(leftpoint.gameObject);
        Destroy(rightpoint.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        Movement();

        // Example: with Dam = 3, three Player contacts bring Damage to 3 and a scene is chosen.
        // One JumpOn call would have brought it back to 2.
        if (Damage >= Dam) 
        { 
            if (Chang>Jing)
            {
                // FadeInOut sets timeScale back to 1 when it loads the scene.
                Time.timeScale = 0;  
                FadeInOut.instance.SceneFadeInOut("SampleScene4");
            }
            if (Chang < Jing)
            {
                Time.timeScale=0;
                FadeInOut.instance.SceneFadeInOut("SampleScene5");

            }
        }
    }
    void Movement()
    {
        // The enemy moves left until x passes leftx, then flips its sprite and reverses; the right
        // leg mirrors this. Vertical velocity is kept, so gravity still acts.
        if (Faceleft)
        {
            rb.velocity = new Vector2(-Speed, rb.velocity.y);
            if (transform.position.x < leftx)
            {

                transform.localScale = new Vector3(-1, 1, 1);
                Faceleft = false;
            }
        }
        else 
        { 
            rb.velocity = new Vector2(Speed, rb.velocity.y);
            if (transform.position.x > rightx)
            {
                transform.localScale = new Vector3(1, 1, 1);
                Faceleft = true;

            }
        }
    }
    void Death()
    {
        Destroy(this.gameObject);
    }
    public void JumpOn()
    {
        Anim.SetTrigger("death");
        Damage--;

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Damage++;
        }
    }
}
