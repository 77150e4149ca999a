using UnityEngine;

    //Attach this in the main camera
    //Make sure Orthographic is filled in the inspector

public class PinchZoomScript : MonoBehaviour {

    public Camera cameraView;

    public float perspectiveZoomSpeed = 0.5f;    // The rate of change of the field of view in perspective mode.
    public float orthoZoomSpeed = 0.5f;     // The rate of change of the orthographic size in orthographic mode.

    public float limitLowOrth = 0.1f;
    public float limitHighOrth = 179.9f;

    public float limitLow = 0.1f;
    public float limitHigh = 179.9f;

    void Update() {

        // If there are two touches on the device...
        if (Input.touchCount == 2) {

            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;


            // Find the magnitude of the vector (the distance) between the touches in each frame.

            //Calculates the distance between two vectors
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;


            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;


            // Find the difference in the distances between each frame.

            //This is the value that affects the zoom
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            if (cameraView.orthographic) {
                cameraView.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;

                // Max then Min together clamp the size to limitLowOrth through limitHighOrth.
                cameraView.orthographicSize = Mathf.Max(cameraView.orthographicSize, limitLowOrth);
                cameraView.orthographicSize = Mathf.Min(cameraView.orthographicSize, limitHighOrth);
            }
            else {

                cameraView.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;

                // Keeps the field of view inside 0.1 to 179.9 degrees, within the 0 to 180 range a
                // perspective camera accepts.
                cameraView.fieldOfView = Mathf.Clamp(cameraView.fieldOfView, limitLow, limitHigh);
            }
        }
    }
}
