/*
 * Lets the player carry one object tagged Junk. While the player's trigger overlaps it, pressing
 * Pick Up parents it to the player and freezes its rotation. Each late update then holds it 1.5
 * units above the player until Let Go unparents it. The Reset button reloads the current level.
 */
using System;
using UnityEngine;

[Serializable]
public class PickUp : MonoBehaviour
{
    public bool haveJunk;
    public GameObject junk;
    public GameObject objectPool;
    public GameObject player;
    public PickUp()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void OnTriggerStay2D(Collider2D collider)
    {
        // haveJunk blocks a second pick-up while one object is already held.
        if (!haveJunk && collider.tag == "Junk" && Input.GetButtonDown("Pick Up"))
        {
            haveJunk = true;
            junk = collider.gameObject;
            collider.transform.parent = player.transform;
            junk.rigidbody2D.fixedAngle = true;
        }
    }
    public virtual void LateUpdate()
    {
        if (junk != null)
        {
            Vector3 position = junk.transform.position;
            // Only y is forced here; x follows the player through the parenting set in
            // OnTriggerStay2D.
            position.y = player.transform.position.y + 1.5f;
            junk.transform.position = position;
        }
        if (junk != null && haveJunk && Input.GetButtonDown("LetGo"))
        {
            Debug.Log(junk);
            junk.transform.parent = null;
            junk.rigidbody2D.fixedAngle = false;
            junk = null;
            haveJunk = false;
        }
        if (Input.GetButtonDown("Reset"))
            Application.LoadLevel(Application.loadedLevel);
    }
    public virtual void Main()
    {
    }
}
