/*
 * Shows or hides the settingsButton object on each call and tracks its state in isSettingOpen.
 */
using UnityEngine;

public class OpenAndCloseSettingsScript : MonoBehaviour {

    public GameObject settingsButton;

    public bool isSettingOpen;

    // Start is called before the first frame update
    void Start() {

        // Only the flag is reset, not the object, so the first call always activates it.
        isSettingOpen = false;
    }

    public void OpenAndCloseSettings() {

        if (isSettingOpen) {
            Debug.Log("Settings Closed");
            settingsButton.SetActive(false);
            isSettingOpen = false;
        }
        else if (!isSettingOpen) {
            Debug.Log("Settings Open");
            settingsButton.SetActive(true);
            isSettingOpen = true;
        }
    }
}
