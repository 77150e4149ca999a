/*
 * Runs on each thrown die. It reads the face that points up by casting a ray downward onto value
 * colliders. When the die's rigidbody comes to rest, it adds that face to RollDiceScript's
 * counters once. While RollDiceScript.clearDice is set, the die destroys itself and lowers
 * diceToDelete, so RollDiceScript can clear the flag when that count reaches 0.
 */
using UnityEngine;

public class CountDieValue : MonoBehaviour {

    public RollDiceScript rollDiceScript;
    public RunCheckSimulationBox checkSimulationBox;
    public bool isSimBoxChecked;
    public int currentValue;
    public bool timeToLog;
    public LayerMask dieValueColliderLayer = 0;




    // Start is called before the first frame update
    void Start() {
        rollDiceScript = FindObjectOfType<RollDiceScript>();
        timeToLog = true;
    }

    // Update is called once per frame
    void Update() {

        // Object.Destroy takes effect at the end of the frame, so the rest of this Update still
        // runs once after the die is marked for deletion.
        if (rollDiceScript.clearDice == true) {
            rollDiceScript.diceToDelete -= 1;
            DeleteDice();
        }

        RaycastHit rayHit;
        // Only colliders on layers in dieValueColliderLayer are hit, and each one hit must carry a
        // DieValue. When nothing is hit, currentValue keeps its last reading, which starts at 0.
        if (Physics.Raycast(transform.position, Vector3.down, out rayHit, Mathf.Infinity, dieValueColliderLayer)) {
            currentValue = rayHit.collider.GetComponent<DieValue>().value;
        }

        // timeToLog makes the tally happen once per die, on the first frame the physics engine
        // reports the die asleep.
        if (GetComponent<Rigidbody>().IsSleeping() && timeToLog) {

            Debug.Log("D6 Value = " + currentValue);

            //Add to total count value
            if (currentValue == 1) {
                rollDiceScript.totalOnes += 1;
                rollDiceScript.totalAllValues = rollDiceScript.totalAllValues + 1;
                rollDiceScript.totalRoundValues = rollDiceScript.totalRoundValues + 1;
                rollDiceScript.UpdateTotalText();

            }
            else if (currentValue == 2) {
                rollDiceScript.totalTwos += 1;
                rollDiceScript.totalAllValues = rollDiceScript.totalAllValues + 2;
                rollDiceScript.totalRoundValues = rollDiceScript.totalRoundValues + 2;
                rollDiceScript.UpdateTotalText();
            }
            else if (currentValue == 3) {
                rollDiceScript.totalThrees += 1;
                rollDiceScript.totalAllValues = rollDiceScript.totalAllValues + 3;
                rollDiceScript.totalRoundValues = rollDiceScript.totalRoundValues + 3;
                rollDiceScript.UpdateTotalText();
            }
            else if (currentValue == 4) {
                // For example, a resting 4 adds 1 to totalFours and 4 to both totalAllValues and
                // totalRoundValues, then refreshes the text.
                rollDiceScript.totalFours += 1;
                rollDiceScript.totalAllValues = rollDiceScript.totalAllValues + 4;
                rollDiceScript.totalRoundValues = rollDiceScript.totalRoundValues + 4;
                rollDiceScript.UpdateTotalText();
            }
            else if (currentValue == 5) {
                rollDiceScript.totalFives += 1;
                rollDiceScript.totalAllValues = rollDiceScript.totalAllValues + 5;
                rollDiceScript.totalRoundValues = rollDiceScript.totalRoundValues + 5;
                rollDiceScript.UpdateTotalText();
            }
            else if (currentValue == 6) {
                rollDiceScript.totalSixes += 1;
                rollDiceScript.totalAllValues = rollDiceScript.totalAllValues + 6;
                rollDiceScript.totalRoundValues = rollDiceScript.totalRoundValues + 6;
                rollDiceScript.UpdateTotalText();
            }
            else if (currentValue > 6 ) {
                Debug.Log("Dice has transcended into the universe...");
            }
            // This runs even for an unmatched value such as 0, so each settled die lowers
            // currentRolls by one. RollDiceScript's Update waits for currentRolls to reach 0
            // before it unlocks the roll button.
            rollDiceScript.currentRolls -= 1;
            timeToLog = false;
        }
    }

    private void DeleteDice() {
        Object.Destroy(gameObject);
    }
}
