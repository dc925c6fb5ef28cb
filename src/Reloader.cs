using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Reloader : MonoBehaviour {
    GameObject player;
    public Text gameOver;

    // Start is called before the first frame update
    void Start () {
        player = GameObject.FindGameObjectWithTag ("Player");
        gameOver.enabled = false;
    }

    // Update is called once per frame
    void Update () {
        // A destroyed player reference converts to false, so this is true only after death while
        // this component is active.
        if (player != isActiveAndEnabled) {
            if (Input.GetButtonDown ("Submit")) {

                SceneManager.LoadScene ("test");

            }
            if (Input.GetKeyDown (KeyCode.Escape)) {
                Application.Quit ();
            }

            // This is re-enabled every frame after death.
            gameOver.enabled = true;
        }
    }
}
