// A plain stand-in for the Unity engine. No physics is simulated (a force only adds to velocity); a
// sound prints its clip's name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object {
    internal float dieAt = float.MaxValue;
    internal bool dead;

    public static implicit operator bool (Object o) => o != null && !o.dead;
    public static void Destroy (Object obj, float t = 0) => obj.dieAt = Math.Min (obj.dieAt, Time.time + t);

    public static GameObject Instantiate (GameObject original) =>
        new (original.tag, original.components.Select (c => (Component) c.MemberwiseClone ()).ToArray ());
}

public class GameObject : Object {
    internal static List<GameObject> live = new ();
    internal List<Component> components;
    internal bool started;
    public string tag;
    public Transform transform = new ();

    /// <summary>
    /// Unlike Unity, where this string names the object, the stub stores it as the tag that
    /// FindGameObjectWithTag searches.
    /// </summary>
    public GameObject (string tag, params Component[] components) {
        this.tag = tag;
        live.Add (this);
        (this.components = components.ToList ()).ForEach (c => c.gameObject = this);
    }

    public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
    /// <summary>
    /// An unknown tag gives null here, where Unity throws for a tag that is not defined.
    /// </summary>
    public static GameObject FindGameObjectWithTag (string tag) => live.Find (o => o.tag == tag);

    /// <summary>
    /// A method no component has is skipped silently, unlike Unity, which by default logs an error.
    /// </summary>
    public void SendMessage (string methodName, params object[] value) => components.ForEach (c =>
        c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (c, value));
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T> () => gameObject.GetComponent<T> ();
}

public class Behaviour : Component {
    public bool enabled = true;
    public bool isActiveAndEnabled => enabled && gameObject;
}

public class MonoBehaviour : Behaviour {
    public void InvokeRepeating (string methodName, float time, float repeatRate) {
        time += Time.time;
        Engine.invokes.Add (() => {
            if (gameObject && Time.Reached (time)) {
                time += repeatRate;
                gameObject.SendMessage (methodName);
            }
            return gameObject;
        });
    }
}

public class Transform {
    public Vector3 position, eulerAngles, localScale = new (1, 1, 1);
    public Transform parent;
    /// <summary>
    /// relativeTo is ignored and angles are simply summed, unlike Unity, which keeps euler angles
    /// between 0 and 360.
    /// </summary>
    public void Rotate (float x, float y, float z, Space relativeTo = Space.Self) => eulerAngles += new Vector3 (x, y, z);
}

public enum Space { World, Self }
public enum ForceMode { Impulse }
public enum KeyCode { Escape }

public record struct Vector3 (float x, float y, float z) {
    public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public class Rigidbody : Component {
    public Vector3 velocity;
    public void AddForce (Vector3 force, ForceMode mode) => velocity += force;
    /// <summary>
    /// The force is added along world axes, unlike Unity, which turns it by the body's rotation.
    /// </summary>
    public void AddRelativeForce (float x, float y, float z, ForceMode mode) => AddForce (new (x, y, z), mode);
}

public static class Physics { public static Vector3 gravity; }
public static class Cursor { public static bool visible = true; }

public static class Application {
    public static bool quitting;
    public static void Quit () => quitting = true;
}

public static class Time {
    internal static int frame;
    public static float deltaTime => 1 / 50f;
    public static float time => frame / 50f;
    internal static bool Reached (float when) => when <= time + 0.001f;
}

public static class Input {
    internal static Dictionary<string, float> axes = new ();
    internal static HashSet<string> pressed = new ();
    public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);
    public static float GetAxisRaw (string axisName) => GetAxis (axisName);
    public static bool GetButtonDown (string buttonName) => pressed.Contains (buttonName);
    public static bool GetKeyDown (KeyCode key) => GetButtonDown (key.ToString ());
}

public record AudioClip (string name);

public class AudioSource : Behaviour {
    public void PlayOneShot (AudioClip clip) => PlayClipAtPoint (clip, transform.position, 1);
    public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) => Console.WriteLine ("sound: " + clip.name);
}

public class Camera : Behaviour {
    public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();
}

public record Collision (GameObject gameObject);

public static class Engine {
    internal static List<Func<bool>> invokes = new ();

    public static void Frame () {
        Time.frame++;
        var objects = GameObject.live.ToList ();
        objects.FindAll (o => !o.started).ForEach (o => o.SendMessage ("Start"));
        objects.ForEach (o => o.started = true);
        objects.ForEach (o => o.SendMessage ("FixedUpdate"));
        invokes.RemoveAll (invoke => !invoke ());
        objects.ForEach (o => o.SendMessage ("Update"));
        GameObject.live.RemoveAll (o => o.dead = Time.Reached (o.dieAt));
        if (SceneManager.next is string scene) {
            GameObject.live.RemoveAll (o => o.dead = true);
            SceneManager.next = null;
            Console.WriteLine ("scene: " + scene);
            SceneManager.scenes[scene] ();
        }
        Input.pressed.Clear ();
    }
}
