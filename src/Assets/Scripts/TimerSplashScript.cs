/*
 * Waits timerTime seconds after Start, then loads the scene set on the assigned GoToScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimerSplashScript : MonoBehaviour {

    public float timerTime;

    public GoToScene goToScript;

    void Start() {

        // goToScript must already point, in the inspector, to an object that carries GoToScene.
        goToScript = goToScript.GetComponent<GoToScene>();

        StartCoroutine(CountDown());
    }

    IEnumerator CountDown() {
        
        Debug.Log("Counting Down ");
        yield return new WaitForSeconds(timerTime);

        goToScript.GoToCertainScene();

    }
}
