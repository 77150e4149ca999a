using UnityEngine;
using UnityEngine.UI;

public class InfoBtnScript : MonoBehaviour {

    public Text informationCSP;         //text box on object
    public Text informationVersion;     //text box on object
    public Text informationAbout;       //text box on object
    public Text informationFonts;       //text box on object
    public Text informationDate;        //text box of object

    public bool isInfoOpen;
    public GameObject infoHolder;

    // Start is called before the first frame update
    void Start() {
        isInfoOpen = false;
    }

    /// <summary>
    /// isInfoOpen starts false at Start, so infoHolder should start inactive in the scene;
    /// otherwise the first click hides it.
    /// </summary>
    public void OpenAndCloseInfo() {

        if (isInfoOpen == true) {
            Debug.Log("Info Closed");
            infoHolder.SetActive(false);
            isInfoOpen = false;
        }
        else if(isInfoOpen == false) {
            Debug.Log("Info Open");
            infoHolder.SetActive(true);
            isInfoOpen = true;
        }
    }
}
