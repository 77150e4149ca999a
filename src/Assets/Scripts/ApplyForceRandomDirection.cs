using UnityEngine;

// Usage: Attach this script to an object with a rigidbody and collider

public class ApplyForceRandomDirection : MonoBehaviour {

    public ForceMode forceMode;
    public string buttonName = "Fire1";
    public float forceAmount = 10;
    public float torqueAmount = 10;

    // Start is called before the first frame update
    void Start() {

        // Random.onUnitSphere has length 1, so forceAmount alone sets the strength. The same
        // forceMode is used for force and torque.
        GetComponent<Rigidbody>().AddForce(Random.onUnitSphere * forceAmount, forceMode);
        GetComponent<Rigidbody>().AddTorque(Random.onUnitSphere * torqueAmount, forceMode);
    }

    // Update is called once per frame
    void Update() {}
}
