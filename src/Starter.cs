using UnityEngine;
using UnityEngine.SceneManagement;

public class Starter : MonoBehaviour {
    // Start is called before the first frame update
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        if (Input.GetButtonDown ("Submit")) {

            // The scene name must match the one Reloader restarts into.
            SceneManager.LoadScene ("test");

        }
    }
}
