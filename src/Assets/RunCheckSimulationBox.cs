/*
 * Toggles a simulation checkbox. Each call flips isSimBoxChecked, swaps the button's sprite and
 * copies the state into RollDiceScript.simBoxCheck, which RollDiceScript's Update checks before it
 * starts another roll on its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class RunCheckSimulationBox : MonoBehaviour {

    public bool isSimBoxChecked;

    public GameObject buttonSimulationRun;

    public RollDiceScript rollDiceScript;

    public Sprite checkBoxSprite;
    public Sprite uncheckBoxSprite;

    // Start is called before the first frame update
    void Start() {

        buttonSimulationRun.GetComponent<Image>().sprite = uncheckBoxSprite;
        // rollDiceScript must already be set in the inspector; this line only fetches the
        // component from that object.
        rollDiceScript = rollDiceScript.GetComponent<RollDiceScript>();
    }

    public void CheckUncheckBox() {

        if (isSimBoxChecked == false) {

            isSimBoxChecked = true;

            buttonSimulationRun.GetComponent<Image>().sprite = checkBoxSprite;

            rollDiceScript.simBoxCheck = true;
            rollDiceScript.firstClick = false;
        }
        else if (isSimBoxChecked == true) {

            isSimBoxChecked = false;

            buttonSimulationRun.GetComponent<Image>().sprite = uncheckBoxSprite;

            rollDiceScript.simBoxCheck = false;
        }
    }
}
