/*
 * Tests drive the game through Program.Command, the player's own entry point, after loading a
 * scene with Engine.Load, and then assert on scene objects found by name. Type clears the captured
 * console text, runs each command and returns what the commands printed. The engine's state is
 * static and shared, so the constructor re-registers the scenes and clears the quit flag, and each
 * test loads its own scene. Engine.time is never reset, so the tests depend only on time added by
 * their own waits. Dice are picked out by their clone name, and readouts are taken from the Text
 * of named objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the engine's state is one for the whole process
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a scene as the player does and types the player's commands
public class GameTests {

    /// <summary>
    /// These are the names of the Text objects that show the totals. The first six are indexed by
    /// face value minus one, so a face value of 1 reads totals[0], which is "Ones".
    /// </summary>
    static readonly string[] totals = { "Ones", "Twos", "Threes", "Fours", "Fives", "Sixes", "DiceThrown", "RoundTotal", "AllTotal" };

    StringWriter output = new StringWriter();

    public GameTests() {

        // Program's replies and Debug.Log both go through Console.WriteLine, so redirecting
        // Console makes them readable through output.
        Console.SetOut(output);
        Scenes.Register();
        // quit is static, and the Exit tests leave it true. Without this reset, Engine.Run would
        // run no frames in the next test, since its loop stops as soon as quit is set.
        Engine.quit = false;
    }

    // what the commands printed
    string Type(params string[] commands) {

        // Clearing first keeps only this call's output, dropping anything printed by earlier calls
        // or by the scene's Start during Engine.Load.
        output.GetStringBuilder().Clear();
        foreach (string command in commands) {
            Program.Command(command);
        }
        return output.ToString();
    }

    /// <summary>
    /// GameObject.Find matches only active objects. A hidden or missing text therefore gives null
    /// here, and the test fails with a NullReferenceException.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// Instantiate names each copy of an object called Die "Die(Clone)". Unlike GameObject.Find,
    /// this list includes inactive copies too.
    /// </summary>
    static List<GameObject> Dice() => Engine.objects.FindAll(obj => obj.name == "Die(Clone)");

    [Fact]
    public void SplashTypesTheTitleMovesTheArrowAndLoadsTheMainMenuAfterFourSeconds() {

        Engine.Load("Splash");
        Transform arrow = GameObject.Find("SplashArrow").transform;
        float x = arrow.position.x;

        Type("wait 1");
        Assert.Equal("Dice S", Text("Title"));
        Assert.True(arrow.position.x > x);
        // w is the cosine of half the rotation angle, so w below 0.9 means the arrow is turned
        // more than about 52 degrees from identity.
        Assert.True(arrow.rotation.w < 0.9f);
        Assert.True(arrow.localScale.x < 20);

        // A wait runs Round(seconds / 0.02) frames. So wait 1 is 50 frames, wait 2.9 is 145 and
        // wait 0.1 is 5. The scene change must therefore come in the last 5 of 200 frames, which
        // is 4 seconds after the load.
        Type("wait 2.9");
        Assert.Equal("Splash", Engine.sceneName);
        Type("wait 0.1");
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void MainMenuDropsADieEverySecondToRestAndRemovesArrowsPastSixty() {

        Engine.Load("MainMenu");
        // wait 5.5 runs 275 frames. Rigidbody.Step sets y to exactly 0 when a body lands, so the
        // exact comparison with 0 below holds for a sleeping die.
        string said = Type("wait 5.5");

        List<GameObject> dice = Engine.objects.FindAll(obj => obj.GetComponent<Rigidbody>() != null && obj.activeInHierarchy);
        Assert.Equal(6, dice.Count);
        // Every active body must be a clone of one of the d4 to d20 objects.
        Assert.All(dice, die => Assert.Matches(@"^d(4|6|8|10|12|20)\(Clone\)$", die.name));
        Assert.True(dice[0].GetComponent<Rigidbody>().IsSleeping());
        Assert.Equal(0, dice[0].transform.position.y);

        Assert.Contains("I have gone too far, goodbye world.", said);
        // Any arrow still present must be at or left of x = 60, and the goodbye line must have
        // been logged during the wait.
        Assert.All(Engine.objects.FindAll(obj => obj.name == "Arrow(Clone)"), arrow => Assert.True(arrow.transform.position.x <= 60));
    }

    [Fact]
    public void InfoAndSettingsOpenAndCloseTheirPanelsAndExitQuits() {

        Engine.Load("MainMenu");
        Type("click Info");
        Assert.Equal("Date", Text("Date"));

        // Find ignores inactive objects, so null here means the panel is hidden or gone.
        Type("click Info", "click Settings");
        Assert.Null(GameObject.Find("InfoPanel"));
        Assert.NotNull(GameObject.Find("SettingsPanel"));

        Type("click Settings");
        Assert.Null(GameObject.Find("SettingsPanel"));

        Type("click Settings", "click Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheScreenIsSetToLandscape() {

        // Portrait is set first, so LandscapeLeft in show's first line can only come from the
        // loaded scene.
        Screen.orientation = ScreenOrientation.Portrait;
        Engine.Load("Splash");
        Assert.StartsWith("Splash, LandscapeLeft", Type("show"));
    }

    [Fact]
    public void HiddenOrUnknownButtonsAndUnknownCommandsAreAnsweredAndChangeNothing() {

        Engine.Load("MainMenu");
        // Engine.time only grows inside Frame, and Click returns before Engine.Frame when no
        // active button is found. An unchanged time therefore shows that none of the three
        // commands ran a frame.
        double time = Engine.time;

        string said = Type("click Exit", "click Nowhere", "dance");
        Assert.Contains("No active button Exit.", said);
        Assert.Contains("No active button Nowhere.", said);
        Assert.Contains("Commands: click NAME, wait SECONDS, pinch PIXELS, show, quit", said);
        Assert.Equal(time, Engine.time);
        Assert.False(Engine.quit);
    }

    [Fact]
    public void PlayOpensTheRollerMenuGoesBackAndExitQuits() {

        Engine.Load("MainMenu");
        // A click runs one frame, and a LoadScene call made during it is applied at the end of
        // that frame. So sceneName has already changed when the click returns.
        Type("click Play");
        Assert.Equal("DiceRoller", Engine.sceneName);

        Type("click Settings", "click Menu");
        Assert.Equal("MainMenu", Engine.sceneName);

        Type("click Play", "click Settings", "click Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void DiceCountStaysWithinOneToAHundred() {

        Engine.Load("DiceRoller");
        // The count starts at 1, must not go below 1, and must not go above 100 even after
        // Maximum.
        Type("click Decrease");
        Assert.Equal("1", Text("DiceCount"));
        Type("click Increase");
        Assert.Equal("2", Text("DiceCount"));
        Type("click Maximum", "click Increase");
        Assert.Equal("100", Text("DiceCount"));
        Type("click Decrease");
        Assert.Equal("99", Text("DiceCount"));
        Type("click Minimum");
        Assert.Equal("1", Text("DiceCount"));
    }

    [Fact]
    public void RollThrowsTheChosenDiceAfterASecondAndCountsEachSettledFace() {

        Engine.Load("DiceRoller");
        // Two Increases from 1 give 3 dice. After 0.9 s nothing is thrown yet while RollLock is
        // active, and by 1.5 s the three dice must exist.
        Type("click Increase", "click Increase", "click Roll", "wait 0.9");
        Assert.NotNull(GameObject.Find("RollLock"));
        Assert.Empty(Dice());

        Type("wait 0.6");
        Assert.Equal(3, Dice().Count);
        Type("wait 5");
        Assert.Null(GameObject.Find("RollLock"));

        // For each face value 1 to 6, the matching total must equal how many dice show that value.
        int[] faces = Dice().Select(die => die.GetComponent<CountDieValue>().currentValue).ToArray();
        for (int value = 1; value <= 6; value++) {
            Assert.Equal(faces.Count(face => face == value).ToString(), Text(totals[value - 1]));
        }
        Assert.Equal("3", Text("DiceThrown"));
        Assert.Equal(faces.Sum().ToString(), Text("RoundTotal"));
        Assert.Equal(faces.Sum().ToString(), Text("AllTotal"));
    }

    [Fact]
    public void ASettledDieReadsTheFaceAtTheBottomWithItsNumberOnTop() {

        Engine.Load("DiceRoller");
        Type("click Roll", "wait 5");

        Transform die = Dice()[0].transform;
        Assert.True(die.GetComponent<Rigidbody>().IsSleeping());
        // The die's children are sorted by world height, so faces[0] is the lowest face and
        // faces[5] the highest. Opposite faces must add up to 7.
        List<DieValue> faces = Engine.objects.Where(obj => obj.transform.parent == die).Select(obj => obj.GetComponent<DieValue>()).OrderBy(face => face.transform.position.y).ToList();
        Assert.Equal(faces[0].value, die.GetComponent<CountDieValue>().currentValue);
        Assert.Equal(7 - faces[0].value, faces[5].value);
        Assert.Equal(faces[0].value.ToString(), Text("RoundTotal"));
    }

    [Fact]
    public void SimulationRollsOnByItselfUntilUnchecked() {

        Engine.Load("DiceRoller");
        Type("click Simulation");
        Assert.Equal("Checked", GameObject.Find("Simulation").GetComponent<Image>().sprite.name);

        Type("click Roll", "wait 12");
        Assert.True(int.Parse(Text("DiceThrown")) > 1);

        // The first 6 s let a roll already under way settle. The later unchanged DiceThrown then
        // shows that no new roll started.
        Type("click Simulation", "wait 6");
        Assert.Equal("Unchecked", GameObject.Find("Simulation").GetComponent<Image>().sprite.name);
        string thrown = Text("DiceThrown");
        Type("wait 6");
        Assert.Equal(thrown, Text("DiceThrown"));
    }

    [Fact]
    public void ClearTotalsZeroesThemAndClearBoardRemovesUnsettledDiceAndUnlocks() {

        Engine.Load("DiceRoller");
        Type("click Roll", "wait 6", "click Settings", "click ClearTotals");
        Assert.All(totals, name => Assert.Equal("0", Text(name)));

        // wait 1.1 passes the one-second throw delay but not the landing, so the die is still
        // unsettled and RollLock is active when ClearBoard is clicked.
        Type("click Roll", "wait 1.1");
        Assert.Equal("1", Text("DiceThrown"));
        Assert.NotNull(GameObject.Find("RollLock"));

        Type("click ClearBoard");
        Assert.Empty(Dice());
        Assert.Equal("0", Text("DiceThrown"));
        Assert.Null(GameObject.Find("RollLock"));
    }

    [Fact]
    public void SaveWritesTheTotalsAndLoadBringsThemBack() {

        // On Linux, .NET takes LocalApplicationData from XDG_DATA_HOME. Pointing it at a new
        // random temp folder keeps the save file out of the user's own data.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        Engine.Load("DiceRoller");
        Type("click Roll", "wait 6", "click Settings", "click Save");
        string allTotal = Text("AllTotal");
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "diceSim.dat")));

        // Reloading the scene resets the totals, so the restored AllTotal and the single thrown
        // die can only come from the saved file.
        Engine.Load("DiceRoller");
        Type("click Settings", "click Load");
        Assert.Equal(allTotal, Text("AllTotal"));
        Assert.Equal("1", Text("DiceThrown"));
    }

    [Fact]
    public void SettingsOpensBackgroundColoursThatSetThePlaneAndClosingClosesBoth() {

        Engine.Load("DiceRoller");
        Type("click Settings", "click ChangeBackground");
        foreach (string colour in new[] { "Blue", "Green", "Red", "Orange", "White" }) {
            Type("click " + colour);
            Assert.Equal(colour, GameObject.Find("Plane").GetComponent<SpriteRenderer>().sprite.name);
        }

        // Closing Settings must hide the background panel too, and reopening Settings must show
        // only its own panel.
        Type("click Settings");
        Assert.Null(GameObject.Find("SettingsPanel"));
        Assert.Null(GameObject.Find("BackgroundPanel"));
        Type("click Settings");
        Assert.NotNull(GameObject.Find("SettingsPanel"));
        Assert.Null(GameObject.Find("BackgroundPanel"));
    }

    [Fact]
    public void PinchZoomsTheCameraWithinItsLimits() {

        Engine.Load("DiceRoller");
        Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();

        Type("pinch 40");
        // With a precision of 3, both values are rounded to three decimals before they are
        // compared.
        Assert.Equal(40, camera.fieldOfView, 3);
        Type("pinch -1000");
        // A large inward pinch must stop at the field-of-view limit of 179.9 rather than go past
        // it.
        Assert.Equal(179.9f, camera.fieldOfView, 3);

        // This switches the same camera to orthographic, so the next pinch must change
        // orthographicSize instead, which stops at 0.1.
        camera.orthographic = true;
        Type("pinch 100");
        Assert.Equal(0.1f, camera.orthographicSize, 3);
    }
}
