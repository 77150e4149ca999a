/*
 * Keeps a copy of the dice totals and moves them between RollDiceScript and a JSON file under the
 * persistent data path. Save writes the live totals straight from RollDiceScript. Load only fills
 * this component's own fields, so LoadIntoRollDiceScript must be called after it to push them back
 * and refresh the on-screen text. Start takes a first snapshot from the RollDiceScript it finds in
 * the scene, and every other method uses that reference.
 */
using System.IO;
using UnityEngine;

    [System.Serializable]
    class SimData { //stores whatever we want to save
        public int totalOnes;
        public int totalTwos;
        public int totalThrees;
        public int totalFours;
        public int totalFives;
        public int totalSixes;
        public int totalAllValues;
        public int diceThrown;

    }

public class GameControl : MonoBehaviour {

    public RollDiceScript rollDiceScript;

    // attach all variables you need to store in this class
    public int totalOnes;
    public int totalTwos;
    public int totalThrees;
    public int totalFours;
    public int totalFives;
    public int totalSixes;
    public int totalAllValues;
    public int diceThrown;

    // called when the game starts
    private void Start() {

        // Each method below uses rollDiceScript, so a RollDiceScript must exist in the scene when
        // this Start runs.
        rollDiceScript = FindObjectOfType<RollDiceScript>();

        totalOnes = rollDiceScript.totalOnes;
        totalTwos = rollDiceScript.totalTwos;
        totalThrees = rollDiceScript.totalThrees;
        totalFours = rollDiceScript.totalFours;
        totalFives = rollDiceScript.totalFives;
        totalSixes = rollDiceScript.totalSixes;
        totalAllValues = rollDiceScript.totalAllValues;
        diceThrown = rollDiceScript.diceThrown;
    }

    public void LoadIntoRollDiceScript() {

        rollDiceScript.totalOnes = totalOnes;
        rollDiceScript.totalTwos = totalTwos;
        rollDiceScript.totalThrees = totalThrees;
        rollDiceScript.totalFours = totalFours;
        rollDiceScript.totalFives = totalFives;
        rollDiceScript.totalSixes = totalSixes;
        rollDiceScript.totalAllValues = totalAllValues;
        rollDiceScript.diceThrown = diceThrown;

        //Need to run UpdateTotalText after assign all new variables 
        rollDiceScript.UpdateTotalText();
    }

        //Saves the data
        public void Save() {

        SimData data = new SimData();
        data.totalOnes = rollDiceScript.totalOnes;
        data.totalTwos = rollDiceScript.totalTwos;
        data.totalThrees = rollDiceScript.totalThrees;
        data.totalFours = rollDiceScript.totalFours;
        data.totalFives = rollDiceScript.totalFives;
        data.totalSixes = rollDiceScript.totalSixes;
        data.totalAllValues = rollDiceScript.totalAllValues;
        data.diceThrown = rollDiceScript.diceThrown;
        // Overwrites any earlier save with the current totals.
        File.WriteAllText(Application.persistentDataPath + "/diceSim.dat", JsonUtility.ToJson(data));

        Debug.Log("Saved!");
    }

        //Gets already saved data
        public void Load() {

        // With no save file, Load changes nothing and logs nothing.
        if (File.Exists(Application.persistentDataPath + "/diceSim.dat")) {

            SimData data = JsonUtility.FromJson<SimData>(File.ReadAllText(Application.persistentDataPath + "/diceSim.dat"));

            totalOnes = data.totalOnes;
            totalTwos = data.totalTwos;
            totalThrees = data.totalThrees;
            totalFours = data.totalFours;
            totalFives = data.totalFives;
            totalSixes = data.totalSixes;
            totalAllValues = data.totalAllValues;
            diceThrown = data.diceThrown;

            Debug.Log("Loaded!");
        }
    }
}
