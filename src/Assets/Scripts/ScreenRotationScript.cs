using UnityEngine;

public class ScreenRotationScript : MonoBehaviour {

    // Start is called before the first frame update
    void Start() {

        //sets the orientation of the screen, LandscapeLeft being top of phone on the left
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    // Update is called once per frame
    void Update() {}
}
