/*
 * Moves the player's rigidbody each physics step with impulses from the raw vertical and
 * horizontal axes, relative to its own facing. Update turns it with mouse X and jumps when the
 * jumping flag is clear. Collision callbacks keep that flag, play sounds, and destroy the player
 * on touching a "Wave".
 */
using UnityEngine;

public class Player : MonoBehaviour {

    public float speed;
    public float rotationSpeed;
    public float jumpHght;
    public float grav;
    bool jumping = false;
    bool moving = false;
    public AudioClip jumpSound;
    public AudioClip landSound;
    public AudioClip deathSound;


    Rigidbody rb;

    // Start is called before the first frame update
    void Start () {
        rb = GetComponent<Rigidbody> ();
        // This sets gravity for every rigidbody in the scene, not just this one.
        Physics.gravity = new Vector3 (0, grav, 0);
    }

    // Update is called once per frame
    void FixedUpdate () { //like update so can add physics

        float verticalMovement = Input.GetAxisRaw ("Vertical") * speed;
        float horizontalMovement = Input.GetAxisRaw ("Horizontal") * speed;
        // Inside FixedUpdate this is the fixed step, so with speed 10, axis 1 and a 0.02 step,
        // each push is 0.2.
        verticalMovement *= Time.deltaTime;
        horizontalMovement *= Time.deltaTime;

        rb.AddRelativeForce (0, 0, verticalMovement, ForceMode.Impulse); //raw can fix movement speed 
        rb.AddRelativeForce (horizontalMovement, 0, 0, ForceMode.Impulse);


    }

    void Update () {
        float rotation = Input.GetAxisRaw ("Mouse X") * rotationSpeed;
        transform.Rotate (0, rotation, 0);
        if (Input.GetButtonDown ("Jump") && !jumping) {
            rb.AddForce (new Vector3 (0, jumpHght, 0), ForceMode.Impulse);
            GetComponent<AudioSource> ().PlayOneShot (jumpSound);

        }
    }

    void OnCollisionEnter (Collision collision) {
        if (collision.gameObject.tag == "Wave") {
            // Detaching first keeps a child camera from being destroyed along with the player.
            Camera.main.transform.parent = null;
            AudioSource.PlayClipAtPoint (deathSound, Camera.main.transform.position, 5.0f);
            Destroy (this.gameObject);
        }
        if (collision.gameObject.tag == "Ground") {
            GetComponent<AudioSource> ().PlayOneShot (landSound);
        }
    }

    /// <summary>
    /// Touching anything at all clears the flag, so walls also allow jumping.
    /// </summary>
    private void OnCollisionStay (Collision collision) {
        jumping = false;
    }

    void OnCollisionExit (Collision collision) {
        if (!jumping) { //calculate off the ground with jump
            jumping = true;
        }
    }

}
