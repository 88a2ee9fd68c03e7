// Plays the Unity engine's part.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Level
{
    public static GameObject player, junk;
    public static Player script;
    public static PickUp pickUp;
    /// <summary>
    /// Colliders overlapping the player last frame, so OnTriggerEnter2D fires only on an overlap's
    /// first frame.
    /// </summary>
    static List<Collider2D> touching;

    /// <summary>
    /// The new collider adds itself to Physics2D.colliders, so it joins gravity, overlap tests and
    /// raycasts.
    /// </summary>
    static GameObject Box(string name, float x, float y, float size)
    {
        GameObject box = new(name);
        box.transform.position = new(x, y, 0);
        box.AddComponent<Collider2D>().size = new(size, size);
        return box;
    }

    // Just below the player's box.
    static Transform Foot(float x)
    {
        Transform foot = new GameObject("Foot").transform;
        foot.position = new(x, -0.05f, 0);
        // The position is set before parenting and the parent setter keeps it, so the foot starts
        // at world y -0.05 and then follows the player.
        foot.parent = player.transform;
        return foot;
    }

    public static void Load()
    {
        Application.reload = false;
        // Clearing stops a reload from keeping the old boxes; Ground, centred at y -50 with side
        // 100, has its top at 0.
        Physics2D.colliders.Clear();
        touching = new();
        Box("Ground", 0, -50, 100);
        Box("FuelBox", 3, 0.5f, 1);
        junk = Box("Junk", -3, 0.5f, 1);
        junk.tag = "Junk";
        junk.AddComponent<Rigidbody2D>();
        player = Box("Player", 0, 0.5f, 1);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        script = player.AddComponent<Player>();
        pickUp = player.AddComponent<PickUp>();
        pickUp.player = player;
        script.raycastPoint1 = Foot(-0.4f);
        script.raycastPoint2 = Foot(0);
        script.raycastPoint3 = Foot(0.4f);
        script.Guithing = new GameObject("Guithing");
        script.Start();
        pickUp.Start();
    }

    public static string Frame(string line)
    {
        // Keeping the previous map lets GetButtonDown report a button only on the first frame it
        // is held.
        Input.last = Input.held;
        Input.held = new();
        foreach (string name in line.Split(','))
        {
            string[] pair = name.Split('=');
            // A bare name counts as 1: "Horizontal=-1" stores -1 and "Jump" stores 1.
            Input.held[pair[0]] = pair.Length > 1 ? float.Parse(pair[1]) : 1;
        }
        // Gravity; the ground's top is y = 0.
        foreach (Collider2D box in Physics2D.colliders)
        {
            Rigidbody2D body = box.rigidbody2D;
            if (body == null)
                continue;
            // Each frame is one 0.02 s step: velocity drops by 0.1962, and a box's bottom is
            // clamped at y = 0, which zeroes its vertical speed on landing; Ground has no body and
            // never moves.
            body.velocity.y -= 9.81f * 0.02f;
            Vector3 p = box.transform.position;
            p.x += body.velocity.x * 0.02f;
            p.y = Math.Max(p.y + body.velocity.y * 0.02f, box.size.y / 2);
            if (p.y == box.size.y / 2)
                body.velocity.y = 0;
            box.transform.position = p;
        }
        // Boxes touching the player's 1x1 box.
        Vector3 at = player.transform.position;
        // The overlap test is strict on both axes: with the player at x 2, the FuelBox at x 3 does
        // not touch it.
        List<Collider2D> now = Physics2D.colliders.FindAll(box => box.gameObject != player
            && Math.Abs(box.transform.position.x - at.x) < (box.size.x + 1) / 2
            && Math.Abs(box.transform.position.y - at.y) < (box.size.y + 1) / 2);
        foreach (Collider2D other in now)
        {
            if (!touching.Contains(other))
                script.OnTriggerEnter2D(other);
            pickUp.OnTriggerStay2D(other);
        }
        touching = now;
        script.Update();
        pickUp.Update();
        pickUp.LateUpdate();
        // Reloading after the updates makes the returned text describe the fresh level.
        if (Application.reload)
            Load();
        return $"player {player.transform.position} scale {player.transform.localScale.x} fuel {script.fuel} gauge {script.Guithing.transform.localScale.y} junk {junk.transform.position}";
    }

    public static void Main()
    {
        Load();
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(Frame(line));
    }
}
