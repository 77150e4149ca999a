using UnityEngine;

public class CreateMovingScript : MonoBehaviour {

    public float xSpeedValue;
    public float xSpeedRangeMin;
    public float xSpeedRangeMax;

    // Start is called before the first frame update
    void Start() {

        // Speed is fixed per object at start and moves it that many units each frame, so the pace
        // follows the frame rate.
        xSpeedValue = Random.Range(xSpeedRangeMin, xSpeedRangeMax);
        transform.Rotate(Vector3.right * 90);
    }

    // Update is called once per frame
    void Update() {

        transform.position = new Vector3(
            xSpeedValue + transform.position.x,
            transform.position.y,
            transform.position.z
        );

        // Only objects moving toward positive x ever pass 60 and get destroyed.
        if (transform.position.x > 60) {
            Debug.Log("I have gone too far, goodbye world.");
            Object.Destroy(gameObject);
        }  
    }
}
