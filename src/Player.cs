/*
 * Moves the character along the Horizontal axis, flips its sprite toward the direction of travel
 * and sets animator flags from input and ground contact. Three downward raycasts measure height
 * above whatever lies below, and a zero distance counts as grounded. When grounded, Jump gives a
 * single 500 push. When at least 1 unit up, holding Jump works a jetpack that spends 2 fuel per
 * frame. A trigger named FuelBox refills fuel to 500, and a GUI object's y scale shows the
 * remaining fraction.
 */
using System;
using UnityEngine;

[Serializable]
public class Player : MonoBehaviour
{
    public bool facingLeft = false;
    protected Animator animator;
    public Transform raycastPoint1;
    public Transform raycastPoint2;
    public Transform raycastPoint3;
    public int fuel = 500;
    public GameObject Guithing;
    public Player()
    {
    }
    public virtual void Start()
    {
        animator = (Animator)GetComponent(typeof(Animator));
    }
    public virtual void Update()
    {
        RaycastHit2D hit1;
        float distance1;
        RaycastHit2D hit2;
        float distance2;
        RaycastHit2D hit3;
        float distance3;
        Vector3 position = transform.position;
        position.x += Input.GetAxis("Horizontal") * 0.1f;
        transform.position = position;
        // Both walk flags are cleared each frame, so only the branch matching the current axis
        // value sets one.
        animator.SetBool("Walk", false);
        animator.SetBool("WalkStop", false);
        if (Input.GetAxis("Horizontal") == 0)
            animator.SetBool("WalkStop", true);
        else if (Input.GetAxis("Horizontal") < 0)
        {
            animator.SetBool("Walk", true);
            if (!facingLeft)
            {
                Vector3 scale = transform.localScale;
                // Negating x mirrors the sprite. facingLeft makes the flip happen once per change
                // of direction rather than every frame.
                scale.x = -scale.x;
                transform.localScale = scale;
                facingLeft = true;
            }
        }
        else if (Input.GetAxis("Horizontal") > 0)
        {
            animator.SetBool("Walk", true);
            if (facingLeft)
            {
                Vector3 scale = transform.localScale;
                scale.x = -scale.x;
                transform.localScale = scale;
                facingLeft = false;
            }
        }
        hit1 = Physics2D.Raycast(raycastPoint1.transform.position, -Vector2.up);
        distance1 = Mathf.Abs(hit1.point.y - raycastPoint1.transform.position.y);
        hit2 = Physics2D.Raycast(raycastPoint2.transform.position, -Vector2.up);
        distance2 = Mathf.Abs(hit2.point.y - raycastPoint2.transform.position.y);
        hit3 = Physics2D.Raycast(raycastPoint3.transform.position, -Vector2.up);
        distance3 = Mathf.Abs(hit3.point.y - raycastPoint3.transform.position.y);
        animator.SetBool("fromJetpack", false);
        animator.SetBool("toJetpack", false);
        // One of the three rays at zero distance is enough, so an edge with one point over a gap
        // still counts as grounded.
        if (distance1 == 0 || distance2 == 0 || distance3 == 0)
            animator.SetBool("fromJetpack", true);
        if (Input.GetButtonDown("Jump") && (distance1 == 0 || distance2 == 0 || distance3 == 0))
        {
            rigidbody2D.AddForce(Vector2.up * 500);
        }
        else if (Input.GetButton("Jump") && (distance1 >= 1 || distance2 >= 1 || distance3 >= 1) && fuel >= 2)
        {
            print(transform.position);
            animator.SetBool("toJetpack", true);
            // Thrust is added only while rising at 5 or less and below y 50, which caps climb
            // speed and height. Fuel is still spent when no thrust is added.
            if (rigidbody2D.velocity.y <= 5 && transform.position.y < 50)
                rigidbody2D.AddForce(Vector2.up * 35);
            fuel = fuel - 2;
        }
        // The gauge follows the fuel: 1 when full, 0 when empty.
        Vector3 gaugeScale = Guithing.transform.localScale;
        // For example, 250 fuel gives 0.5. The f suffix keeps float division, since integer
        // division would give 0 below full.
        gaugeScale.y = fuel / 500f;
        Guithing.transform.localScale = gaugeScale;
    }
    public virtual void OnTriggerEnter2D(Collider2D collider)
    {
        Debug.Log(collider.gameObject.name);
        // Any trigger with exactly this name refills fuel to full.
        if (collider.gameObject.name == "FuelBox")
            fuel = 500;
    }
    public virtual void Main()
    {
    }
}
