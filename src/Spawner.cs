/*
 * Starts spawning a wave copy with a sound every 2 seconds after a 2-second delay. It also counts
 * waves on the score text while the player check passes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spawner : MonoBehaviour {
    public GameObject wave;
    public AudioClip waveSound;
    int waveCount;
    public Text score;
    GameObject player;

    // Start is called before the first frame update
    void Start () {
        Cursor.visible = false;
        waveCount = 0;
        InvokeRepeating ("SpawnWave", 2, 2);
        // This shows "Waves:0" before the first spawn.
        ScoreCount ();
        player = GameObject.FindGameObjectWithTag ("Player");
    }

    void SpawnWave () {
        Instantiate (wave);
        GetComponent<AudioSource> ().PlayOneShot (waveSound);
        if (player == isActiveAndEnabled) {
            waveCount += 1;
            ScoreCount ();
        }
    }

    void ScoreCount () {
        score.text = "Waves:" + waveCount.ToString ();
    }
}
