using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns arrowToMake at one fixed point every timeBetweenCreation seconds for as long as this
/// object lives.
/// </summary>
public class MainMenuArrowMakerScript : MonoBehaviour {

    public GameObject arrowToMake;
    public float spawnRangeZ;
    public float spawnXValue;
    public int countArrowMade;

    public float yValue;

    public float timeBetweenCreation; //The time of Delay before making the next arrow         

    private IEnumerator creatingArrow;

    //each arrow spawns with a rotation of 0,0,0
    private Quaternion spawnRotation = Quaternion.Euler(0, 0, 0);   //0, 0, 0

    // Start is called before the first frame update
    void Start() {
        Debug.Log("Ready To Start Making Arrows.");
        StartCoroutine(CreateArrowTimer());
    }

    //A coroutine function that waits for the time delay between making the next arrow
    private IEnumerator CreateArrowTimer() {

        CreateArrow();
        yield return new WaitForSeconds(timeBetweenCreation);
        StartCoroutine(CreateArrowTimer());
    }

    public void CreateArrow() {

        Debug.Log("Making Arrow");

        //Spawn Vector3 Point, I have this at the end of the customized surface square
        Vector3 spawnPoint = new Vector3(spawnXValue, yValue, spawnRangeZ);

        //Instantiate to spawn the arrow
        Instantiate(arrowToMake, spawnPoint, spawnRotation);

    }
}
