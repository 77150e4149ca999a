using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawns die prefabs and holds the tallies. CountDieValue on each die adds its face to the tallies
/// and lowers currentRolls once it settles.
/// </summary>
public class RollDiceScript : MonoBehaviour {

    public GameObject changeBGHolderObj;
    public OpenChangeBGBtn openChangeScript;

    public int currentRolls;
    public RollButtonMute rollLockScript;
    public bool simBoxCheck;
    public bool firstClick;
    public bool stopInfinityRolls;
    public bool infiniteRollsSwitch;

    public int diceToDelete;
    public bool clearDice;

    public int rollNumberOfTimes;

    public int countRolls;
    public int completedRolls;
    public int diceThrown;
    public int diceThrowing;


    //Variable to Throw dice
    public bool rollsDone = true;
    /// <summary>
    /// Number of dice per roll; the buttons keep it between 1 and 100.
    /// </summary>
    public int createDice = 1;
    private int diceSpace = 1;
    private float zUp;

    //Prefab of Dice to use
    public Transform die;

    //UI Buttons
    public Button rollDiceButton;
    public Button increaseDiceButton;
    public Button decreaseDiceButton;

    private IEnumerator rollingDice;

    //Text total of dice thrown
    public Text diceTotalText;
    public Button maximumDiceButton;
    public Button minimumDiceButton;

    //Dice total text fields
    public Text showTotalOnes;          // holds int totalOnes in this script
    public Text showTotalTwos;          // holds int totalTwo in this script
    public Text showTotalThrees;        // holds int totalThree in this script
    public Text showTotalFours;         // holds int totalFour in this script
    public Text showTotalFives;         // holds int totalFives in this script...
    public Text showTotalSixes;         // holds int totalSixes in this script...
    public Text showTotalRolls;         // holds int diceThrown in this script
    public int totalOnes;
    public int totalTwos;
    public int totalThrees;
    public int totalFours;
    public int totalFives;
    public int totalSixes;
    public int totalAllValues;
    public int totalRoundValues;
    public Text showTotalRoundValues;       //this holds the int of totalRoundValues from this script 
    public Text showTotalAllValues;         //holds the int of totalAllValues from this script


    //Settings Open and Close variables 
    public GameObject settingButton;
    public bool isSettingOpen;

    // Start is called before the first frame update
    void Start() {

        Button btnRoll = rollDiceButton.GetComponent<Button>();
        Button btnIncreaseDice = increaseDiceButton.GetComponent<Button>();
        Button btnDecreaseDice = decreaseDiceButton.GetComponent<Button>();
        Button btnMinDice = minimumDiceButton.GetComponent<Button>();
        Button btnMaxDice = maximumDiceButton.GetComponent<Button>();

        btnRoll.onClick.AddListener(StartRolling);
        btnIncreaseDice.onClick.AddListener(IncreaseDice);
        btnDecreaseDice.onClick.AddListener(DecreaseDice);
        btnMinDice.onClick.AddListener(MinimumDice);
        btnMaxDice.onClick.AddListener(MaximumDice);

        Debug.Log("Roller is Ready.");
        rollLockScript = rollLockScript.GetComponent<RollButtonMute>();
        openChangeScript = openChangeScript.GetComponent<OpenChangeBGBtn>();

        SetDiceTotalText();

        clearDice = false;
        firstClick = false;
        stopInfinityRolls = false;
        infiniteRollsSwitch = false;

        isSettingOpen = false;
    }

    // Update is called once per frame
    void Update() {

        //Count die has already run
        //The game will run this which will increase the count of the dice thrown
        if (diceThrowing > 0) {

            CountDiceRolls();
            diceThrowing = diceThrowing - 1;
        }

        // Runs once all dice of a roll have settled. rollsDone = true stops it repeating every
        // frame. In simulation mode ThrowNumberOfDice keeps firstClick true, so the button stays
        // locked.
        if (currentRolls == 0 && rollsDone == false && firstClick == false) {

            rollLockScript.isRollLocked = false;
            rollLockScript.LockUnlock();
            rollsDone = true;
        }

        //Rolling infinitely, if currentRolls are 0
        if (currentRolls == 0 && rollsDone == false && simBoxCheck == true && infiniteRollsSwitch == true) {
            StartRolling();
            infiniteRollsSwitch = false;
        }

        //Stops the die from entering the simulation box
        if (diceToDelete == 0) {
            clearDice = false;
        }
    }

    /// <summary>
    /// The one-second pause lets the dice flagged by ClearBoard destroy themselves before new ones
    /// spawn.
    /// </summary>
    private IEnumerator WaitToClear() {
        yield return new WaitForSeconds(1);
        Debug.Log("1 Second wait done");
        StartCoroutine(ThrowNumberOfDice());
    }

    private void ClearBoard() {

        // With no dice on the board, clearDice stays false.
        if (diceToDelete > 0) {

            clearDice = true;
            Debug.Log("Board Cleared.");
        }
    }

    /// <summary>
    /// Spawns createDice dice 0.2 s apart, so 10 dice take about 2 s. Each one is added to
    /// diceThrown at spawn, before its face is read.
    /// </summary>
    private IEnumerator ThrowNumberOfDice() {
        for (int i = 0; i < createDice; i++) {
            CreateThatDice();
            diceThrown += 1;

            UpdateTotalText();
            if (simBoxCheck == true) {
                firstClick = true;
                infiniteRollsSwitch = true;

            } else if (simBoxCheck == false) {
                firstClick = false;
            }


            yield return new WaitForSeconds(0.2f);
        }
    }

    private void CreateThatDice() {
        // x is diceSpace * 2, and the z term is always 0 because zUp is multiplied by zero.
        Instantiate(die, new Vector3((diceSpace * 2), 15, zUp * 0), Quaternion.identity);

        diceSpace++;
        currentRolls++;
        diceToDelete++;

        Debug.Log("Total Rolls: " + currentRolls);

        // Worked numbers: diceSpace goes from 1 to 2, which is below 3, so it returns to 1 and zUp
        // returns to 0. Each die spawns at (2, 15, 0).
        if (diceSpace < 3) {
            zUp += 1;
            diceSpace = 1;
             // This if statement changes the zUp value back to 0, if zUp is below a certain value...
            if (zUp < 4.1) {
                zUp = 0;
            }
        }
    }

    //Counter to show amount of dice thrown
    //number of time you've hit roll dice button
    void CountDiceRolls() {
        diceThrown += 1;

        Debug.Log("Number of DiceThrown: " + diceThrown);
    }

    //This fuctions will start throwing the dice when user hits the roll dice button
    private void StartRolling() {

        // The flag must be set before LockUnlock, which reads it to hide the roll button.
        rollLockScript.isRollLocked = true;
        rollsDone = false;
        rollLockScript.LockUnlock();

        // currentRolls is still 0 during the one-second wait. Without this flag, Update would
        // unlock the button before any die exists.
        firstClick = true;

        //Adding this to make the new Die total to restart when new roll checked
        totalRoundValues = 0;
        UpdateTotalText();


        //Stoping the user from clicking the rolling button
        Debug.Log("Stoped Ability to Roll");

        ClearBoard();
        Debug.Log("Clearing Board");

        StartCoroutine(WaitToClear());
        Debug.Log("Wait For Board To clear.");

    }

    private void IncreaseDice() {

        // Same cap of 100 that MaximumDice sets.
        if (createDice < 100) {
            createDice += 1;
            SetDiceTotalText();
        }
    }

    private void DecreaseDice() {

        if (createDice > 1) {
            createDice = createDice - 1;
            SetDiceTotalText();
        }

    }

    private void MinimumDice() {

        createDice = 1;
        SetDiceTotalText();
    }

    private void MaximumDice() {

        createDice = 100;
        SetDiceTotalText();
    }

    private void SetDiceTotalText() {

        diceTotalText.text = string.Empty + createDice;
    }

    //used in CountDieValue.cs script
    public void UpdateTotalText() {

        showTotalOnes.text = string.Empty + totalOnes;
        showTotalTwos.text = string.Empty + totalTwos;
        showTotalThrees.text = string.Empty + totalThrees;
        showTotalFours.text = string.Empty + totalFours;
        showTotalFives.text = string.Empty + totalFives;
        showTotalSixes.text = string.Empty + totalSixes;
        showTotalRolls.text = string.Empty + diceThrown;

        showTotalRoundValues.text = string.Empty + totalRoundValues;
        showTotalAllValues.text = string.Empty + totalAllValues;
    }

    /// <summary>
    /// Resets every tally, including the ones Save writes. currentRolls and the dice still on the
    /// board are left alone.
    /// </summary>
    public void ClearTotalText() {

        totalOnes = 0;
        totalTwos = 0;
        totalThrees = 0;
        totalFours = 0;
        totalFives = 0;
        totalSixes = 0;
        diceThrown = 0;

        totalRoundValues = 0;
        totalAllValues = 0;

        UpdateTotalText();
    }

    public void ClearTheBoardButton() {

        clearDice = false;
        firstClick = false;
        stopInfinityRolls = false;
        infiniteRollsSwitch = false;
        rollsDone = true;

        // Unsettled dice were counted at spawn and will no longer be read. For example, diceThrown
        // 30 with 4 still rolling becomes 26.
        diceThrown = diceThrown - currentRolls;
        currentRolls = 0;

        UpdateTotalText();

        // Clearing simBoxCheck stops Update from starting another roll by itself.
        simBoxCheck = false;

        ClearBoard();

        rollLockScript.isRollLocked = false;
        rollLockScript.LockUnlock();

        Debug.Log("I have Sweepied the Floor.");
    }

    /// <summary>
    /// Closing also hides the background panel and resets its flag, so the next
    /// OpenAndCloseChangeBG opens it rather than closing it.
    /// </summary>
    public void OpenAndCloseSettings() {

        if (isSettingOpen) {
            Debug.Log("Settings Closed");

            changeBGHolderObj.SetActive(false);
            openChangeScript.openChangeOptions = false;

            settingButton.SetActive(false);
            isSettingOpen = false;
        }
        else if (!isSettingOpen) {
            Debug.Log("Settings Open");
            settingButton.SetActive(true);
            isSettingOpen = true;
        }
    }
}
