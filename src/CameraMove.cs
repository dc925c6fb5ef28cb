using UnityEngine;

public class CameraMove : MonoBehaviour {

    public float rotationSpeed;



    // Start is called before the first frame update
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        float rotation = Input.GetAxis ("Mouse X") * rotationSpeed;
        // Rotating in world space keeps the turn around the global up axis, even if the camera's
        // parent is tilted.
        transform.Rotate (0, rotation, 0, Space.World);
    }
}
