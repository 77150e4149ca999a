/*
 * Register fills Engine.scenes with one builder per scene name, and Engine.Load runs the named
 * builder after clearing the previous scene, then starts its scripts. Each builder makes objects
 * through Make, Hidden, Label, Counter and Blank, and sets the public fields the game scripts read
 * in place of inspector values. It wires buttons either through OnClick, which puts the Button on
 * the script's own object, or by adding listeners to a bare named Button. Panels and templates
 * hang under inactive roots from Hidden, so the Engine leaves them out of Start, Update and
 * physics until they are shown.
 */
using UnityEngine;
using UnityEngine.UI;

// Builds each scene in code, as the Unity scenes held it: the objects, the scripts on them,
// their inspector values and the buttons' OnClick calls. Nothing is drawn: a sprite is a named blank.
public static class Scenes {

    /// <summary>
    /// Used twice below: as each face's layer and, as 1 &lt;&lt; 8 = 256, in the die's ray mask.
    /// Physics.Raycast keeps an object only when the mask has its layer's bit, so the two uses must
    /// stay the same number.
    /// </summary>
    const int faceLayer = 8;    // the layer of a die's face colliders

    public static void Register() {

        // These keys must match the names passed to Engine.Load, "Splash" in Program, and the
        // gotoSceneName strings set below; Engine.Load indexes the dictionary directly, so an
        // unknown name throws KeyNotFoundException.
        Engine.scenes["Splash"] = Splash;
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["DiceRoller"] = DiceRoller;
    }

    static void Splash() {

        Camera camera = Make<Camera>("Main Camera");
        camera.gameObject.AddComponent<ScreenRotationScript>();

        Text title = Make<Text>("Title");
        title.text = "Dice Simulator";
        title.gameObject.AddComponent<TextTyperScript>();

        CreateMovingSplashScript arrow = Make<CreateMovingSplashScript>("SplashArrow");
        arrow.xSpeedValue = 0.1f;
        arrow.transform.position = new Vector3(-10, 0, 0);
        arrow.transform.localScale = new Vector3(20, 20, 1);    // shrinks to nothing as the splash ends

        GoToScene goToMenu = Make<GoToScene>("SplashTimer");
        goToMenu.gotoSceneName = "MainMenu";
        // The timer sits on the same object as the GoToScene it is handed, so goToScript refers to
        // a sibling component.
        TimerSplashScript timer = goToMenu.gameObject.AddComponent<TimerSplashScript>();
        timer.timerTime = 4;
        timer.goToScript = goToMenu;
    }

    static void MainMenu() {

        // An inactive root: as in Unity, the templates made under it are not active in the
        // hierarchy, so the Engine neither starts nor updates them, their Rigidbody does not step,
        // and GameObject.Find cannot reach them.
        Transform prefabs = Hidden("Prefabs");

        MainMenuDiceMakerScript diceMaker = Make<MainMenuDiceMakerScript>("DiceMaker");
        diceMaker.diceToMake1 = MenuDie("d6", prefabs);
        diceMaker.diceToMake2 = MenuDie("d20", prefabs);
        diceMaker.diceToMake3 = MenuDie("d10", prefabs);
        diceMaker.diceToMake4 = MenuDie("d8", prefabs);
        diceMaker.diceToMake5 = MenuDie("d4", prefabs);
        diceMaker.diceToMake6 = MenuDie("d12", prefabs);
        diceMaker.spawnRangeZMin = -5;
        diceMaker.spawnRangeZMax = 5;
        diceMaker.yValueMin = 10;
        diceMaker.yValueMax = 20;
        diceMaker.timeBetweenCreation = 1;

        CreateMovingScript arrow = Make<CreateMovingScript>("Arrow", prefabs);
        arrow.xSpeedRangeMin = 0.5f;    // per frame: from x = -60 past 60 in 1.6 to 4.8 seconds
        arrow.xSpeedRangeMax = 1.5f;
        MainMenuArrowMakerScript arrowMaker = Make<MainMenuArrowMakerScript>("ArrowMaker");
        arrowMaker.arrowToMake = arrow.gameObject;
        arrowMaker.spawnXValue = -60;
        arrowMaker.yValue = 5;
        arrowMaker.timeBetweenCreation = 2;

        GoToScene play = Make<GoToScene>("Play");
        play.gotoSceneName = "DiceRoller";
        OnClick(play, play.GoToCertainScene);

        InfoBtnScript info = Make<InfoBtnScript>("Info");
        OnClick(info, info.OpenAndCloseInfo);
        // Hidden, so Program's click command cannot find the labels under it until a click on Info
        // shows the panel; each Label's text starts as its own name.
        Transform infoPanel = Hidden("InfoPanel");
        info.infoHolder = infoPanel.gameObject;
        info.informationCSP = Label("CSP", infoPanel);
        info.informationVersion = Label("Version", infoPanel);
        info.informationAbout = Label("About", infoPanel);
        info.informationFonts = Label("Fonts", infoPanel);
        info.informationDate = Label("Date", infoPanel);

        OpenAndCloseSettingsScript settings = Make<OpenAndCloseSettingsScript>("Settings");
        OnClick(settings, settings.OpenAndCloseSettings);
        Transform settingsPanel = Hidden("SettingsPanel");
        settings.settingsButton = settingsPanel.gameObject;
        // Adds an "Exit" button under the hidden settings panel, so it can be clicked only while
        // settings are open.
        Exit(settingsPanel);
    }

    static void DiceRoller() {

        Transform prefabs = Hidden("Prefabs");

        Camera camera = Make<Camera>("Main Camera");
        // The script is told the camera on its own object; Program's pinch command feeds it two
        // touches for one frame, and show prints the camera's field of view (60 by default) or, if
        // orthographic, its size.
        camera.gameObject.AddComponent<PinchZoomScript>().cameraView = camera;

        ChangePlaneScript plane = Make<ChangePlaneScript>("Plane");
        // Show reads the plane's sprite from this SpriteRenderer; it starts with none, so nothing
        // is printed until one is set.
        plane.gameObject.AddComponent<SpriteRenderer>();

        RollDiceScript roller = Make<RollDiceScript>("Roller");
        GameControl gameControl = roller.gameObject.AddComponent<GameControl>();
        // The template lives under the inactive Prefabs root, so it takes no part in the scene by
        // itself.
        roller.die = Die(prefabs);

        // RollDiceScript.Start wires these
        roller.rollDiceButton = Make<Button>("Roll");
        roller.increaseDiceButton = Make<Button>("Increase");
        roller.decreaseDiceButton = Make<Button>("Decrease");
        roller.minimumDiceButton = Make<Button>("Minimum");
        roller.maximumDiceButton = Make<Button>("Maximum");

        // The Image gives the checkbox a sprite slot, which show prints, and buttonSimulationRun
        // is this same object.
        RunCheckSimulationBox simulation = Make<RunCheckSimulationBox>("Simulation");
        simulation.gameObject.AddComponent<Image>();
        simulation.buttonSimulationRun = simulation.gameObject;
        simulation.rollDiceScript = roller;
        simulation.checkBoxSprite = Blank("Checked");
        simulation.uncheckBoxSprite = Blank("Unchecked");
        OnClick(simulation, simulation.CheckUncheckBox);

        Make<Button>("ClearBoard").onClick.AddListener(roller.ClearTheBoardButton);
        Make<Button>("Settings").onClick.AddListener(roller.OpenAndCloseSettings);

        // Each counter starts as "0", the text shown before any roll.
        roller.diceTotalText = Make<Text>("DiceCount");
        roller.showTotalOnes = Counter("Ones");
        roller.showTotalTwos = Counter("Twos");
        roller.showTotalThrees = Counter("Threes");
        roller.showTotalFours = Counter("Fours");
        roller.showTotalFives = Counter("Fives");
        roller.showTotalSixes = Counter("Sixes");
        roller.showTotalRolls = Counter("DiceThrown");
        roller.showTotalRoundValues = Counter("RoundTotal");
        roller.showTotalAllValues = Counter("AllTotal");

        GameObject movingArrow = new GameObject("MovingArrow");
        roller.rollLockScript = Make<RollButtonMute>("RollLock");
        roller.rollLockScript.movingArrow = movingArrow;

        Transform settingsPanel = Hidden("SettingsPanel");
        roller.settingButton = settingsPanel.gameObject;
        Transform backgroundPanel = Hidden("BackgroundPanel");
        roller.changeBGHolderObj = backgroundPanel.gameObject;

        OpenChangeBGBtn changeBackground = Make<OpenChangeBGBtn>("ChangeBackground", settingsPanel);
        changeBackground.changeBGOptions = backgroundPanel.gameObject;
        OnClick(changeBackground, changeBackground.OpenAndCloseChangeBG);
        roller.openChangeScript = changeBackground;

        Make<Button>("ClearTotals", settingsPanel).onClick.AddListener(roller.ClearTotalText);
        Make<Button>("Save", settingsPanel).onClick.AddListener(gameControl.Save);
        // Two listeners on one button run in the order added: first Load, then
        // LoadIntoRollDiceScript, within the same click.
        Button load = Make<Button>("Load", settingsPanel);
        load.onClick.AddListener(gameControl.Load);
        load.onClick.AddListener(gameControl.LoadIntoRollDiceScript);
        GoToScene menu = Make<GoToScene>("Menu", settingsPanel);
        menu.gotoSceneName = "MainMenu";
        OnClick(menu, menu.GoToCertainScene);
        Exit(settingsPanel);

        plane.blueBackgroundBtn = Make<Button>("Blue", backgroundPanel);
        plane.greenBackgroundBtn = Make<Button>("Green", backgroundPanel);
        plane.redBackgroundBtn = Make<Button>("Red", backgroundPanel);
        plane.orangeBackgroundBtn = Make<Button>("Orange", backgroundPanel);
        plane.whiteBackgroundBtn = Make<Button>("White", backgroundPanel);
        plane.blueSprite = Blank("Blue");
        plane.greenSprite = Blank("Green");
        plane.redSprite = Blank("Red");
        plane.orangeSprite = Blank("Orange");
        plane.whiteSprite = Blank("White");
    }

    // A die thrown in the main menu
    static GameObject MenuDie(string name, Transform prefabs) {

        // With Impulse, the stub Rigidbody adds a force straight to velocity instead of scaling it
        // by one step.
        ApplyForceRandomDirection force = Make<ApplyForceRandomDirection>(name, prefabs);
        force.gameObject.AddComponent<Rigidbody>();
        force.forceMode = ForceMode.Impulse;
        return force.gameObject;
    }

    // The roller's d6: each face collider holds the number on the opposite side,
    // so that the face lying at the bottom holds the number on top
    static Transform Die(Transform prefabs) {

        GameObject die = MenuDie("Die", prefabs);
        die.AddComponent<CountDieValue>().dieValueColliderLayer = 1 << faceLayer;

        Vector3[] sides = {
            new Vector3(0, -1, 0), new Vector3(-1, 0, 0), new Vector3(0, 0, -1),
            new Vector3(0, 0, 1), new Vector3(1, 0, 0), new Vector3(0, 1, 0)
        };
        // Opposite faces sum to 7: Face1 at (0,-0.5,0) faces Face6 at (0,0.5,0), Face2 at -x faces
        // Face5 at +x, and Face3 at -z faces Face4 at +z.
        for (int value = 1; value <= 6; value++) {
            DieValue face = Make<DieValue>("Face" + value, die.transform);
            face.value = value;
            face.gameObject.layer = faceLayer;
            // Without a Collider, Physics.Raycast skips the face; it treats it as a ball of radius
            // 0.1, half the 0.2 scale set below.
            face.gameObject.AddComponent<Collider>();
            face.transform.localPosition = sides[value - 1] * 0.5f;
            face.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        }
        return die.transform;
    }

    static void Exit(Transform parent) {

        ExitGameScript exit = Make<ExitGameScript>("Exit", parent);
        OnClick(exit, exit.EndGame);
    }

    /// <summary>
    /// With no parent given, the object stays at the root; the component is returned, so callers
    /// reach its gameObject and transform through it.
    /// </summary>
    static T Make<T>(string name, Transform parent = null) where T : Component, new() {

        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent);
        return obj.AddComponent<T>();
    }

    /// <summary>
    /// A root deactivated at once, so nothing made under it runs until SetActive(true).
    /// </summary>
    static Transform Hidden(string name) {

        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        return obj.transform;
    }

    static Text Label(string name, Transform parent) {

        Text label = Make<Text>(name, parent);
        label.text = name;
        return label;
    }

    static Text Counter(string name) {

        Text counter = Make<Text>(name);
        counter.text = "0";
        return counter;
    }

    /// <summary>
    /// Has only a name, which show prints as the sprite.
    /// </summary>
    static Sprite Blank(string name) {
        return new Sprite { name = name };
    }

    // a button on the object, calling the script's methods
    static void OnClick(Component script, params System.Action[] calls) {

        Button button = script.gameObject.AddComponent<Button>();
        foreach (System.Action call in calls) {
            button.onClick.AddListener(call);
        }
    }
}
