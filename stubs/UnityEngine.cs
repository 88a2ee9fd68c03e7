// Stands in for the Unity engine: only what src/ and example/ call.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static Vector2 up => new(0, 1);
    public static Vector2 operator -(Vector2 v) => new(-v.x, -v.y);
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

public struct RaycastHit2D
{
    public Vector2 point;
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class GameObject
{
    public string name, tag;
    public Transform transform;
    public List<Component> components = new();
    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }
    public Rigidbody2D rigidbody2D => (Rigidbody2D)transform.GetComponent(typeof(Rigidbody2D));
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
    public Component GetComponent(Type type) => gameObject.components.Find(type.IsInstanceOfType);
}

public class MonoBehaviour : Component
{
    public static void print(object message) => Console.WriteLine(message);
}

public class Transform : Component
{
    Vector3 offset;
    Transform up;
    public Vector3 localScale = new(1, 1, 1);
    public Vector3 position
    {
        get { return up == null ? offset : up.position + offset; }
        set { offset = up == null ? value : value - up.position; }
    }
    public Transform parent
    {
        // In this stub parent can only be set, while Unity's Transform.parent can also be read.
        set { Vector3 stays = position; up = value; position = stays; }
    }
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public bool fixedAngle;
    // Mass 1, one 0.02 s step.
    public void AddForce(Vector2 force) { velocity.x += force.x * 0.02f; velocity.y += force.y * 0.02f; }
}

public class Collider2D : Component
{
    public Vector2 size;
    public Collider2D() { Physics2D.colliders.Add(this); }
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) { bools[name] = value; }
}

public static class Input
{
    public static Dictionary<string, float> held = new(), last = held;
    /// <summary>
    /// Returns the held value at once, and 0 for any name, where Unity smooths keyboard axes and
    /// throws for an axis that is not defined.
    /// </summary>
    public static float GetAxis(string name) => held.GetValueOrDefault(name);
    /// <summary>
    /// An undefined name gives false here, unlike Unity, which throws.
    /// </summary>
    public static bool GetButton(string name) => held.ContainsKey(name);
    public static bool GetButtonDown(string name) => GetButton(name) && !last.ContainsKey(name);
}

public static class Physics2D
{
    public static List<Collider2D> colliders = new();
    // Down only: the highest box top below, or the origin if inside a box.
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
    {
        RaycastHit2D hit = new();
        float best = float.MinValue;
        foreach (Collider2D box in colliders)
        {
            Vector3 centre = box.transform.position;
            if (Mathf.Abs(origin.x - centre.x) <= box.size.x / 2 && centre.y - box.size.y / 2 <= origin.y)
                best = Math.Max(best, Math.Min(centre.y + box.size.y / 2, origin.y));
        }
        if (best > float.MinValue)
            hit.point = new(origin.x, best);
        return hit;
    }
}

public static class Application
{
    public static int loadedLevel;
    public static bool reload;
    // Reloads once the frame ends.
    public static void LoadLevel(int level) { reload = true; }
}
