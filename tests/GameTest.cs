using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.scripts.GameStatsScripts;
using Assets.scripts.Interface;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays in a clean scene with clean statics and a save folder of its own, joined as
/// the example joins the game.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameStateManagr game;
    protected GameData data;
    protected readonly string save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter error = Console.Error;

    protected GameTest()
    {
        Console.SetError(log);
        ResetStatics();
        Application.persistentDataPath = save;
    }

    public void Dispose()
    {
        Console.SetError(error);
        if (Directory.Exists(save))
        {
            Directory.Delete(save, true);
        }
    }

    /// <summary>
    /// Every static of the game back to its initial value, as in a new process.
    /// </summary>
    static void ResetStatics()
    {
        foreach (Type type in typeof(GameStateManagr).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(f => !f.IsLiteral && !f.IsInitOnly && f.FieldType != typeof(string) && f.FieldType != typeof(string[])))
            {
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
        }
        scoreBoardAnim.animationStopped = true;
        GameInitializer.gridArray = new bool[10, 6];
        GameInitializer.lettersArray = new GameInitializer.letter[10, 6];
        GameInitializer.canBeInstantiated = true;
    }

    /// <summary>
    /// A save as a player at that level would have it, written before the game starts.
    /// </summary>
    protected void Prepare(int level, int lives = 5, bool tutorialsShown = true, double targetDateTime = 0d)
    {
        List<LevelsDto> levels = new List<LevelsDto> { new LevelsDto(1, 0, false, new List<HighScoresDto>()) };
        FileManager.getInstance().InserToFile(new GameStatsDto(level, string.Empty, string.Empty, string.Empty, tutorialsShown, tutorialsShown,
            tutorialsShown, tutorialsShown, new AchievementStats(), levels, lives, targetDateTime, 0, 0, 0, 0, 0));
    }

    /// <summary>
    /// The scene and its first frame, as the example starts the game in a new process.
    /// </summary>
    protected void Start()
    {
        ResetStatics();
        game = Scene.Build(save);
        Engine.Step(Program.FrameStep);
        data = game.gameDataRef;
    }

    /// <summary>
    /// Chooses the level on the map and presses Play, as a player does.
    /// </summary>
    protected void Choose(int level)
    {
        Click(Button(level).name, "onLevelClicked");
        Wait(1f);
        Click("playObject", "onPlayClicked");
        Wait(2f);
    }

    /// <summary>
    /// Starts the level and waits out the guiding board, so that the first letter falls.
    /// </summary>
    protected void Play(int level)
    {
        Prepare(level);
        Start();
        Choose(level);
        Wait(3f);
        Assert.Equal("LetterMovementState", State);
    }

    protected static GameObject Button(int level)
    {
        return GameObject.FindGameObjectWithTag(level.ToString());
    }

    protected string Click(string holder, string method)
    {
        return Program.Run(game, new[] { "click", holder, method });
    }

    protected static void Wait(float seconds)
    {
        Program.Wait(seconds);
    }

    protected string State
    {
        get
        {
            object state = typeof(GameStateManagr).GetField("activeState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
            return state == null ? null : state.GetType().Name;
        }
    }

    protected void Switch(IStateBase state)
    {
        game.SwitchState(state);
        Engine.Step(Program.FrameStep);
    }

    protected GameStatsDto Stats
    {
        get { return FileManager.getInstance().fetchStats(); }
    }

    /// <summary>
    /// The saved stats as they are on disk.
    /// </summary>
    protected GameStatsDto Saved()
    {
        using (FileStream stream = File.OpenRead(Path.Combine(save, "gameStats.xml")))
        {
            return (GameStatsDto)new System.Xml.Serialization.XmlSerializer(typeof(GameStatsDto)).Deserialize(stream);
        }
    }

    /// <summary>
    /// Lays landed tiles on the board, one string a row from the bottom up, '.' for an empty cell,
    /// '^', '=' and '*' for the vertical pill, the horizontal pill and the bomb.
    /// </summary>
    protected void Lay(params string[] rowsFromBottom)
    {
        for (int r = 0; r < rowsFromBottom.Length; r++)
        {
            for (int column = 0; column < rowsFromBottom[r].Length; column++)
            {
                char c = rowsFromBottom[r][column];
                if (c != '.')
                {
                    Put(9 - r, column, c == '^' ? "^" : c == '=' ? "<>" : c == '*' ? "()" : c.ToString());
                }
            }
        }
    }

    protected GameObject Put(int row, int column, string name)
    {
        GameData.letter letter = game.initNextLetterList(name);
        GameObject tile = (GameObject)UnityEngine.Object.Instantiate(letter.letterGameObject, new Vector3(0.36f + column * 0.37f, 1.45f - row * 0.146f, 0f), Quaternion.identity);
        data.lettersArray[row, column] = new GameData.letter { name = letter.name, score = letter.score, letterGameObject = tile };
        data.gridArray[row, column] = true;
        return tile;
    }

    /// <summary>
    /// The board as rows of letters, '.' for an empty cell, from the bottom row up.
    /// </summary>
    protected string Row(int row)
    {
        return string.Concat(Enumerable.Range(0, 7).Select(c => data.lettersArray[row, c] == null ? "." : data.lettersArray[row, c].name));
    }

    protected string Column(int column)
    {
        return string.Concat(Enumerable.Range(0, 10).Select(r => data.lettersArray[r, column] == null ? "." : data.lettersArray[r, column].name));
    }

    /// <summary>
    /// The next letter to fall.
    /// </summary>
    protected void Next(string name)
    {
        data.nextLettersList[Assets.scripts.States.InstantiateState.startIndex] = game.initNextLetterList(name);
    }

    protected static void Swipe(string direction)
    {
        Program.Swipe(direction);
    }

    /// <summary>
    /// Drops the falling letter where it is, then swipes the next one, that letter, into the
    /// column (from column 3) and down.
    /// </summary>
    protected void Drop(string letter, int column)
    {
        Next(letter);
        Swipe("down");
        Wait(1f);
        for (int moves = Math.Abs(column - 3); moves > 0; moves--)
        {
            Swipe(column < 3 ? "left" : "right");
        }
        Swipe("down");
        Wait(1f);
    }

    /// <summary>
    /// Runs frames until one of these states is active.
    /// </summary>
    protected void RunUntil(params string[] states)
    {
        for (int frame = 0; frame < 90 && !states.Contains(State); frame++)
        {
            Engine.Step(Program.FrameStep);
        }
    }

    /// <summary>
    /// A letter has landed at that cell: words are found and cleared, and play stops before the
    /// next letter falls.
    /// </summary>
    protected void Land(int row, int column)
    {
        data.currentRow = row;
        data.currentColumn = column;
        Switch(new Assets.scripts.States.WordFindingState(game));
        RunUntil("InstantiateState", "LevelCompleteState");
        game.SwitchState(null);
    }

    /// <summary>
    /// An empty board and score, with no letter falling.
    /// </summary>
    protected void Clear()
    {
        game.SwitchState(null);
        game.destroyAll();
    }
}
