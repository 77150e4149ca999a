/*
 * Shows or hides the changeBGOptions object on each call and tracks the state in
 * openChangeOptions.
 */
using UnityEngine;

public class OpenChangeBGBtn : MonoBehaviour {

    /// <summary>
    /// RollDiceScript sets this to false when it closes settings, so the next call opens the
    /// options again.
    /// </summary>
    public bool openChangeOptions;
    public GameObject changeBGOptions;

    // Start is called before the first frame update
    void Start() {

        openChangeOptions = false;
    }

    public void OpenAndCloseChangeBG() {
        if (openChangeOptions == true) {
            changeBGOptions.SetActive(false);
            openChangeOptions = false;
        }
        else if (openChangeOptions == false) {
            changeBGOptions.SetActive(true);
            openChangeOptions = true;
        }
    }

    private void Awake() {
    }
}
