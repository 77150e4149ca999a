using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The player: does the engine's part. It loads the first scene and runs the game from typed commands, one a line.
public static class Program {

    const string commands = "Commands: click NAME, wait SECONDS, pinch PIXELS, show, quit";

    static void Main() {

        Scenes.Register();
        Engine.Load("Splash");

        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) {
            Command(line);
        }
    }

    public static void Command(string line) {

        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
        bool isNumber = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float number);

        if (words[0] == "click") {
            Click(argument);
        }
        else if (words[0] == "wait" && isNumber) {
            Engine.Run(number);
        }
        else if (words[0] == "pinch" && isNumber) {
            Pinch(number);
        }
        else if (words[0] == "show") {
            Show();
        }
        else if (words[0] == "quit") {
            Engine.quit = true;
        }
        else if (words[0] != string.Empty) {
            Console.WriteLine(commands);
        }
    }

    // presses the active button of that name, whatever lies over it, in one frame
    static void Click(string name) {

        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null) {
            Console.WriteLine("No active button " + name + ".");
            return;
        }
        Engine.Frame(button.onClick.Invoke);
    }

    // one frame in which two touches move apart by that many pixels (negative: together)
    static void Pinch(float pixels) {

        Engine.touches = new Touch[] {
            new Touch { position = new Vector2(0, 0) },
            new Touch { position = new Vector2(1000 + pixels, 0), deltaPosition = new Vector2(pixels, 0) }
        };
        Engine.Frame();
    }

    // the scene's name and the screen's orientation, then each active object with its text, sprite or camera's zoom
    static void Show() {

        Console.WriteLine(Engine.sceneName + ", " + Screen.orientation);
        foreach (GameObject obj in Engine.objects) {
            if (!obj.activeInHierarchy) {
                continue;
            }
            string line = obj.name;
            Text text = obj.GetComponent<Text>();
            if (text != null) {
                line += ": \"" + text.text + "\"";
            }
            Sprite sprite = obj.GetComponent<Image>()?.sprite ?? obj.GetComponent<SpriteRenderer>()?.sprite;
            if (sprite != null) {
                line += ": sprite " + sprite.name;
            }
            Camera camera = obj.GetComponent<Camera>();
            if (camera != null) {
                line += camera.orthographic ? ": orthographic size " + camera.orthographicSize : ": field of view " + camera.fieldOfView;
            }
            Console.WriteLine(line);
        }
    }
}
