using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextTyperScript : MonoBehaviour {

    private string message;
    private Text textComp;

    public float letterPause = 0.2f;

    //This script is attached to the game object -- if game object is set off, i.e false, then the animation typing will stop
    //Attach to Text Type Comp

    // Use this for initialization
    void Start() {

        textComp = GetComponent<Text>();
        // The text set in the editor is captured before the field is blanked. It then grows one
        // character per letterPause, so 10 characters take 2 s at 0.2.
        message = textComp.text;
        textComp.text = string.Empty;

        StartCoroutine(TypeText ());
    }

    IEnumerator TypeText () {

        foreach ( char letter in message.ToCharArray()) {
            textComp.text += letter;
            yield return new WaitForSeconds(letterPause);
        }

        DisplayNextText();
    }

    private void DisplayNextText() {
    }
}
