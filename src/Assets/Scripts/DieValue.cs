using UnityEngine;

    /// <summary>
    /// Marks a face collider. CountDieValue reads value from the collider its downward ray hits.
    /// </summary>
    public class DieValue : MonoBehaviour {

    public int value;

    // Start is called before the first frame update
    void Start() {}

    // Update is called once per frame
    void Update() {}
}
