using UnityEngine;

public class Wave : MonoBehaviour {
    public float waveSpeed;

    // Start is called before the first frame update
    void Start () {

    }

    // Update is called once per frame
    void FixedUpdate () {
        // Only x and y grow, each physics step. For example, 0.1 per step at 50 steps per second
        // adds 5 per second.
        transform.localScale += new Vector3 (waveSpeed, waveSpeed, 0);
        // Called every step, but the earliest call fixes removal at about 20 seconds after spawn.
        Destroy (this.gameObject, 20.0f); //20secend after destroy --> garbage collection normaly
    }
}
