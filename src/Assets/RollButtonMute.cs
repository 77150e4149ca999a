using UnityEngine;

public class RollButtonMute : MonoBehaviour {

    public bool isRollLocked;
    public GameObject movingArrow;

    // Start is called before the first frame update
    void Start() {

        LockUnlock();
    }

    // Update is called once per frame
    void Update() {}

    /// <summary>
    /// When locked, this object is shown and the arrow hidden. When unlocked, only this object is
    /// hidden and the arrow is left as it is.
    /// </summary>
    public void LockUnlock() {

        if (isRollLocked == true) {
            gameObject.SetActive(true);
            movingArrow.SetActive(false);
        }

        if (isRollLocked == false) {
            gameObject.SetActive(false);
        }
    }

}
