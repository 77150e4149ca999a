using UnityEngine;

public class CreateMovingSplashScript : MonoBehaviour {

    public float xSpeedValue;

    // Start is called before the first frame update
    void Start() {}

    // Update is called once per frame
    void Update() {

        transform.position = new Vector3(
            xSpeedValue + transform.position.x,
            transform.position.y,
            transform.position.z
        );

        transform.Rotate( 0, 0, 2);

        // x and y scale drop by 0.1 each frame, so from a scale of 1 they reach 0 after ten
        // frames.
        transform.localScale -= new Vector3(.1f, .1f, 0);
    }
}
