/*
 * Loads the scene named in gotoSceneName when GoToCertainScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GoToScene : MonoBehaviour {

    public string gotoSceneName;

    void Start() {}

    public void GoToCertainScene() {
        SceneManager.LoadScene(gotoSceneName);
    }
}
