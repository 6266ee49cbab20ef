// The engine's part for a player at a terminal: builds the scene, runs frames at a fixed step of
// 1/30 s and hands in the player's taps and swipes, read as commands from standard input:
//   wait SECONDS | click OBJECT METHOD | tap ROW COL | swipe left|right|down | drag OBJECT FROM_Y TO_Y
//   | seed N | show
// The save goes to the folder named on the command line.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public const float FrameStep = 1f / 30f;

    public static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: Example SAVE_FOLDER < commands");
            return 2;
        }
        GameStateManagr game = Scene.Build(Path.GetFullPath(args[0]));
        Engine.Step(FrameStep);
        string line;
        while ((line = Console.In.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
            {
                Console.WriteLine("> " + line.Trim());
                Console.Write(Run(game, words));
            }
        }
        return 0;
    }

    /// <summary>
    /// Carries out one command and returns what it prints.
    /// </summary>
    public static string Run(GameStateManagr game, string[] words)
    {
        switch (words[0])
        {
            case "wait":
                Wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                return string.Empty;
            case "click":
                GameObject holder = Engine.SceneObjects.FirstOrDefault(o => o.name == words[1] && o.activeSelf && o.GetComponent<tk2dUIItem>() != null);
                if (holder == null)
                {
                    return "no tap target " + words[1] + "\n";
                }
                Tap(holder.GetComponent<tk2dUIItem>(), words[2]);
                return string.Empty;
            case "tap":
                GameData.letter tile = game.gameDataRef.lettersArray[int.Parse(words[1]), int.Parse(words[2])];
                tk2dUIItem item = tile == null ? null : tile.letterGameObject.GetComponent<tk2dUIItem>();
                if (item == null || item.SendMessageOnClickMethodName == null)
                {
                    return "nothing to tap there\n";
                }
                Tap(item, item.SendMessageOnClickMethodName);
                return string.Empty;
            case "swipe":
                Swipe(words[1]);
                return string.Empty;
            case "drag":
                GameObject pressed = Engine.SceneObjects.FirstOrDefault(o => o.name == words[1] && o.activeSelf);
                if (pressed == null)
                {
                    return "no object " + words[1] + "\n";
                }
                Drag(pressed, float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[3], System.Globalization.CultureInfo.InvariantCulture));
                return string.Empty;
            case "seed":
                UnityEngine.Random.InitState(int.Parse(words[1]));
                return string.Empty;
            case "show":
                return Show(game);
            default:
                return "unknown command " + words[0] + "\n";
        }
    }

    public static void Wait(float seconds)
    {
        for (int frames = (int)Math.Round(seconds / FrameStep); frames > 0; frames--)
        {
            Engine.Step(FrameStep);
        }
    }

    /// <summary>
    /// The tap reaches the item's target as a message, and a frame runs.
    /// </summary>
    public static void Tap(tk2dUIItem item, string method)
    {
        (item.sendMessageTarget ?? item.gameObject).SendMessage(method);
        Engine.Step(FrameStep);
    }

    /// <summary>
    /// A finger down near the bottom of the screen on one frame, lifted 100 pixels away on the
    /// next.
    /// </summary>
    public static void Swipe(string direction)
    {
        Vector2 start = new Vector2(240f, 200f);
        Vector2 end = direction == "left" ? new Vector2(140f, 200f) : direction == "right" ? new Vector2(340f, 200f) : new Vector2(240f, 100f);
        Input.touches = new[] { new Touch { position = start, phase = TouchPhase.Began } };
        Engine.Step(FrameStep);
        Input.touches = new[] { new Touch { position = end, phase = TouchPhase.Ended } };
        Engine.Step(FrameStep);
        Input.touches = new Touch[0];
    }

    /// <summary>
    /// The pointer pressed on the object at screen (240, fromY) on one frame, moved to (240, toY)
    /// on the next.
    /// </summary>
    public static void Drag(GameObject pressed, float fromY, float toY)
    {
        Input.mousePosition = new Vector3(240f, fromY, 0f);
        pressed.SendMessage("OnMouseDown");
        Engine.Step(FrameStep);
        Input.mousePosition = new Vector3(240f, toY, 0f);
        pressed.SendMessage("OnMouseDrag");
        Engine.Step(FrameStep);
    }

    public static string Show(GameStateManagr game)
    {
        GameData data = game.gameDataRef;
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        for (int row = 0; row <= data.totalRowsCount; row++)
        {
            for (int column = 0; column <= data.totalColumnsCount; column++)
            {
                text.Append((data.lettersArray[row, column] == null ? "." : data.lettersArray[row, column].name).PadRight(3));
            }
            text.AppendLine();
        }
        object state = typeof(GameStateManagr).GetField("activeState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
        string goal = game.objectiveText.gameObject.activeSelf ? game.objectiveText.text : string.Join(" ",
            new[] { game.TextLetterCount, game.TextLetterCount1, game.TextLetterCount2, game.TextLetterCount3 }.Where(t => t.gameObject.activeSelf).Select(t => t.text));
        text.AppendLine("score " + data.scoreText.text + " | level " + game.levelsRef.getLevelId() + " | lives " + data.livesRemainingText.text
            + " | timer " + game.timerText.text + " | goal " + goal + " | state " + (state == null ? "none" : state.GetType().Name));
        return text.ToString();
    }
}
