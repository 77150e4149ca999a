using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps the sprite on this object's SpriteRenderer; each of the five buttons maps to exactly one
/// sprite.
/// </summary>
public class ChangePlaneScript : MonoBehaviour {

    //instance of unity button
    public Button blueBackgroundBtn;
    public Button greenBackgroundBtn;
    public Button redBackgroundBtn;
    public Button orangeBackgroundBtn;
    public Button whiteBackgroundBtn;

    //sprites to use
    public Sprite blueSprite;
    public Sprite greenSprite;
    public Sprite redSprite;
    public Sprite orangeSprite;
    public Sprite whiteSprite;

    //the sprite renderer on the game object
    private SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start() {

        //set the sprite renderer on start
        spriteRenderer = GetComponent<SpriteRenderer>();

        //Btn listeners
        blueBackgroundBtn.onClick.AddListener(ChangePlaneSpriteToBlue);
        greenBackgroundBtn.onClick.AddListener(ChangePlaneSpriteToGreen);
        redBackgroundBtn.onClick.AddListener(ChangePlaneSpriteToRed);
        orangeBackgroundBtn.onClick.AddListener(ChangePlaneSpriteToOrange);
        whiteBackgroundBtn.onClick.AddListener(ChangePlaneSpriteToWhite);
    }

    private void ChangePlaneSpriteToBlue(){
        //change sprite
        spriteRenderer.sprite = blueSprite;
    }

    private void ChangePlaneSpriteToGreen() {
        //change sprite
        spriteRenderer.sprite = greenSprite;
    }

    private void ChangePlaneSpriteToRed() {
        //change sprite
        spriteRenderer.sprite = redSprite;
    }

    private void ChangePlaneSpriteToOrange() {
        //change sprite
        spriteRenderer.sprite = orangeSprite;
    }

    private void ChangePlaneSpriteToWhite() {
        //change sprite
        spriteRenderer.sprite = whiteSprite;
    }
}
