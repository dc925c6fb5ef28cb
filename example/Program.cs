// The start: it builds the scenes and plays them from typed lines.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
    static Text score, gameOver;
    /// <summary>
    /// Objects the player touches, keyed by the tag named in a hit= word; each gets OnCollisionStay
    /// every frame until a leave= word removes it.
    /// </summary>
    static Dictionary<string, GameObject> contacts = new ();

    public static void Main () {
        Load ();
        for (string line; !Application.quitting && (line = Console.ReadLine ()) != null;) {
            Play (line);
        }
    }

    /// <summary>
    /// Registers the scene builders and runs one frame, since Engine.Frame builds a requested scene
    /// only at the end of a frame.
    /// </summary>
    public static void Load () {
        SceneManager.scenes["title"] = () => new GameObject ("Untagged", new Starter ());
        SceneManager.scenes["test"] = BuildTest;
        SceneManager.LoadScene ("title");
        Engine.Frame ();
    }

    static void BuildTest () {
        var player = new GameObject ("Player", new Rigidbody (), new AudioSource (), new Player {
            speed = 10, rotationSpeed = 2, jumpHght = 8, grav = -20, jumpSound = new AudioClip ("jump"),
            landSound = new AudioClip ("land"), deathSound = new AudioClip ("death")
        });
        new GameObject ("MainCamera", new Camera (), new CameraMove { rotationSpeed = 2 }).transform.parent = player.transform;
        new GameObject ("Ground");
        var wave = new GameObject ("Wave", new Wave { waveSpeed = 0.1f });
        // Out of the live list, the wave gets no Start or updates and is not counted in Play's
        // waves; only the spawner holds it.
        GameObject.live.Remove (wave);
        var spawner = new Spawner { wave = wave, waveSound = new AudioClip ("wave"), score = score = new Text () };
        new GameObject ("Untagged", new AudioSource (), spawner, new Reloader { gameOver = gameOver = new Text { enabled = false } }, score, gameOver);
    }

    /// <summary>
    /// Applies one typed line's words, then runs its frames at 50 per second, so wait=2.02 gives
    /// 101 frames; a later wait replaces an earlier one.
    /// </summary>
    public static void Play (string line) {
        int frames = 1;
        foreach (var word in line.Split ()) {
            // A word without '=' is both key and value, so it counts as a pressed button, held
            // only for the first frame because Frame clears pressed.
            var (key, value) = (word.Split ('=')[0], word.Split ('=')[^1]);
            if (key == word) {
                Input.pressed.Add (word);
            } else if (key == "wait") {
                frames = (int) Math.Round (float.Parse (value) * 50);
            } else if (key == "hit") {
                Touch (contacts[value] = GameObject.FindGameObjectWithTag (value), "OnCollisionEnter");
            } else if (key == "leave") {
                contacts.Remove (value, out var other);
                Touch (other, "OnCollisionExit");
            } else {
                // Underscores become spaces, so Mouse_X=1 sets the "Mouse X" axis for every frame
                // of this line.
                Input.axes[key.Replace ('_', ' ')] = float.Parse (value);
            }
        }
        for (int i = 0; i < frames; i++) {
            contacts.Values.ToList ().ForEach (other => Touch (other, "OnCollisionStay"));
            Engine.Frame ();
        }
        Input.axes.Clear ();
        var player = GameObject.FindGameObjectWithTag ("Player");
        // With no MainCamera object the title scene is showing, so only the time and "title" are
        // printed.
        var camera = Camera.main?.transform;
        var waves = GameObject.live.FindAll (o => o.tag == "Wave");
        Console.WriteLine ($"{Time.time:0.00}s " + (camera == null ? "title" : $"{score.text}{(gameOver.enabled ? " GAME OVER" : "")} player "
            + (player ? $"{player.GetComponent<Rigidbody> ().velocity} {player.transform.eulerAngles}" : "gone")
            + $" camera {camera.eulerAngles}{(camera.parent != null ? " on player" : "")} waves {waves.Count} {waves.LastOrDefault ()?.transform.localScale}"));
    }

    /// <summary>
    /// The player is looked up on each call because a scene load can rebuild it; a null or dead
    /// player or contact gets no message.
    /// </summary>
    static void Touch (GameObject other, string message) {
        var player = GameObject.FindGameObjectWithTag ("Player");
        if (player && other) {
            player.SendMessage (message, new Collision (other));
        }
    }
}
