using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns one of six prefabs at a random height and z every timeBetweenCreation seconds.
/// </summary>
public class MainMenuDiceMakerScript : MonoBehaviour {

    //This will hold the prefab for the die.
    public GameObject diceToMake1;  //Holds d6
    public GameObject diceToMake2;  //Holds d20
    public GameObject diceToMake3;  //Holds d10
    public GameObject diceToMake4;  //Holds d8
    public GameObject diceToMake5;  //Holds d4
    public GameObject diceToMake6;  //Holds d12

    public GameObject diceToMake;   //This holds the current dice to make

    /// <summary>
    /// The integer Random.Range excludes its upper bound, so Range(0, 6) yields 0 to 5.
    /// </summary>
    private int index;      //This holds the random number between (0,5)

    public float spawnRangeZMax;
    public float spawnRangeZMin;
    public float spawnXValue;
    public int countDiceMade;

    public float yValue;
    public float yValueMin;     //Holds the min value for the yValue
    public float yValueMax;     //Holds the max value for the yValue

    public float timeBetweenCreation; //The time of Delay before making the next dice         

    private IEnumerator creatingDice;

    // Start is called before the first frame update
    void Start() {

        //This creates a random range 0 and 5 ready to start
        index = UnityEngine.Random.Range(0, 6);
        Debug.Log("Random Range is: " + index);

        Debug.Log("Ready To Start Making Dice.");
        StartCoroutine(CreateDiceTimer());
    }

    //A coroutine function that waits for the time delay between making the next dice
    private IEnumerator CreateDiceTimer() {

        CreateDice();
        yield return new WaitForSeconds(timeBetweenCreation);
        StartCoroutine(CreateDiceTimer());
    }

    public void CreateDice() {

        //This creates the dice that will be spawning
        if (index == 0) {
            diceToMake = diceToMake1;
        }
        else if (index == 1) {
            diceToMake = diceToMake2;
        }
        else if (index == 2) {
            diceToMake = diceToMake3;
        }
        else if (index == 3) {
            diceToMake = diceToMake4;
        }
        else if (index == 4) {
            diceToMake = diceToMake5;
        }
        else if (index == 5) {
            diceToMake = diceToMake6;
        }

        Debug.Log("Making Dice");


        //Changes the spawning height for each dice in random range
        yValue = UnityEngine.Random.Range(yValueMin, yValueMax);

        //Spawn Vector3 Point, I have this at the end of the customized surface square
        //A Vector3 for Spawn location of dice with a random z value
        Vector3 spawnPoint = new Vector3(
            spawnXValue, 
            yValue,
            UnityEngine.Random.Range(spawnRangeZMin, spawnRangeZMax));

        //Instantiate to spawn the dice
        Instantiate(diceToMake, spawnPoint, Quaternion.identity);

        //recreates a random range 0 and 5
        index = UnityEngine.Random.Range(0, 6);
        Debug.Log("Random Range is: " + index);

    }

    
}
