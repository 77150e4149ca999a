/*
 * Logs a message, then quits the application when EndGame is called.
 */
using UnityEngine;

public class ExitGameScript : MonoBehaviour {

    public void EndGame() {
        Debug.Log("Application Quitting...");
        Application.Quit();
    }
}
