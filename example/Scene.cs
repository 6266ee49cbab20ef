// The engine's part: builds in code the one scene that the game's scripts expect, with a blank
// placeholder, named after its field, for each sprite, text, object, transform and sound that
// their public fields name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Build fills the scene in a fixed order: it resets the engine and cache, makes the manager object
/// with its core scripts, makes tile prefabs, places the boards, buttons and scripted objects by
/// hand, and then fills every public field still null through Fill; Placeholder hands back one
/// object per name, so fields in different scripts that share a name end up on the same object.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Fields of different scripts that name one object, by the name of the placeholder they share.
    /// </summary>
    static readonly Dictionary<string, string> shared = new Dictionary<string, string>
    {
        { "GameOverSprite", "gameOverScreen" },
        { "levelCompleteSprite", "shareBoardSprite" },
        { "quitGameSprite", "menuquitGameSprite" },
        { "spriteMenuQuitGame", "menuquitGameSprite" },
        { "livesText", "livesRemainingText" },
        { "cam", "mainCamera" },
        { "_transform", "storyScreen" },
    };

    /// <summary>
    /// Boards and overlays that the scripts test at y 3.44 (or slide down from there).
    /// </summary>
    static readonly string[] hiddenBoards =
    {
        "menuquitGameSprite", "shareBoardSprite", "gameOverScreen", "tutorialOverlay",
        "tutorialHollowOverlay", "goodToGoOverlay", "guidingKingSprite"
    };

    /// <summary>
    /// Fields that the scripts fill themselves while they run.
    /// </summary>
    static readonly string[] runtimeFields = { "currentLetter", "letterClone", "mapLevelSprite" };

    /// <summary>
    /// Filled by both Placeholder and Tile and cleared on each Build, so a second Build never hands
    /// out objects from an earlier scene.
    /// </summary>
    static readonly Dictionary<string, GameObject> placeholders = new Dictionary<string, GameObject>();

    /// <summary>
    /// An empty scene, then the game's objects; the save goes to saveFolder. Scripts start on the
    /// first frame step.
    /// </summary>
    public static GameStateManagr Build(string saveFolder)
    {
        Engine.Reset();
        placeholders.Clear();
        // Set before any script starts, since FileManager builds the save path from
        // persistentDataPath and dbAccess opens its database under streamingAssetsPath.
        Application.persistentDataPath = saveFolder;
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        GameObject manager = new GameObject("gameManager");
        GameStateManagr game = manager.AddComponent<GameStateManagr>();
        manager.AddComponent<GameData>();
        manager.AddComponent<LevelsAndRulesScript>();
        MapData map = manager.AddComponent<MapData>();
        manager.AddComponent<dbAccess>();
        GameData data = manager.GetComponent<GameData>();
        game.gameDataRef = data;

        // Each letter maps to a GameData field name, e.g. 'a' gives "letterA" and 'f' gives
        // "letterFF"; the "Untagged" tag keeps these as plain letters without powerUpScript.
        foreach (char c in "abcdefghijklmnopqrstuvwxyz")
        {
            string field = c == 'f' ? "letterFF" : "letter" + char.ToUpper(c);
            typeof(GameData).GetField(field).SetValue(data, Tile(field, "Untagged"));
        }
        data.letterVerticalPill = Tile("letterVerticalPill", "verticalPill");
        data.letterHorizonatalPill = Tile("letterHorizonatalPill", "horizontalPill");
        data.letterBomb = Tile("letterBomb", "bomb");
        data.scorePopupText = GameObject.CreatePrefab("scorePopupText").AddComponent<tk2dTextMesh>();
        // Lets a field named letterF get the same prefab as letterFF, because Fill asks
        // Placeholder for it by field name.
        placeholders["letterF"] = data.letterFF;

        GameObject camera = Placeholder("mainCamera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(-6.79f, -0.1807375f, -10f);
        Text("scoreText").text = "0";
        Text("livesRemainingText").text = "5";
        // GuidingKingScript takes its Start y as its hidden y, so the guiding board slides back up
        // to 3.44 from here.
        foreach (string board in hiddenBoards)
        {
            Placeholder(board).transform.position = new Vector3(1.495079f, 3.44f, 0f);
        }
        Placeholder("storyScreen").transform.position = new Vector3(11.4f, 0.5f, 0f);

        data.timer = Placeholder("TimerTargetObject").AddComponent<timerScript>();
        Placeholder("guidingKingSprite").AddComponent<GuidingKingScript>();
        Placeholder("downArrow").AddComponent<upDownArrowAnim>();
        Placeholder("downArrowUp").AddComponent<upDownArrowAnim>();
        Placeholder("rightArrow").AddComponent<leftArrowAnim>();
        messagepopUpScript popup = Placeholder("tutorialMessageUp").AddComponent<messagepopUpScript>();
        popup.kidSprite = Placeholder("kidSpriteUp");
        // The script is added before the object is made inactive, and kidSprite is set here, so
        // the fill pass leaves that field as it is.
        Placeholder("tutorialMessageUp").SetActive(false);
        Placeholder("tutorialMessage").SetActive(false);
        Placeholder("cartSprite").AddComponent<Pathing>();
        Placeholder("cartSprite").transform.position = new Vector3(-6.5f, 0.1f, 0f);

        GameObject lives = Placeholder("livesSprite");
        lives.AddComponent<LivesAndTimerScript>();
        // Disabled from the start so the heart stays still until something enables the script.
        lives.AddComponent<heartMovementScript>().enabled = false;
        TapTarget(lives, lives, "onLivesClicked");
        TapTarget(Placeholder("playGame"), manager, "onPlayClicked");
        TapTarget(Placeholder("pauseButton"), manager, "onPause");

        GameObject scoreBoard = Placeholder("scoreBoardSprite");
        scoreBoardAnim boardAnim = scoreBoard.AddComponent<scoreBoardAnim>();
        scoreBoard.transform.position = new Vector3(-5.286045f, 3.44f, -3f);
        // MapLevelsScript makes the board active on a level tap and slides it down from y 3.44 by
        // 0.2025 a frame until it is no higher than 0.88.
        scoreBoard.SetActive(false);
        // MapLevelsScript moves the goal text 1 unit right a frame while x < -6.43: -9.93 becomes
        // -8.93, -7.93, -6.93 and stops at -5.93.
        Placeholder("targetScore").transform.position = new Vector3(-9.93f, 1.091176f, -4f);
        GameObject play = Placeholder("playObject");
        // The play button moves 1 unit left a frame while x > -4.54: -2.042477 goes to about -3.04
        // and -4.04, then stops at about -5.04.
        play.transform.position = new Vector3(-2.042477f, 0.6112283f, 4f);
        play.AddComponent<tk2dSpriteAnimator>();
        TapTarget(play, scoreBoard, "onPlayClicked");
        TapTarget(Placeholder("scoreBoardClose"), scoreBoard, "onCloseClicked");

        // Every tk2dSprite field of MapData becomes one level button, in the order reflection
        // gives the fields.
        FieldInfo[] levelFields = typeof(MapData).GetFields().Where(f => f.FieldType == typeof(tk2dSprite)).ToArray();
        for (int i = 0; i < levelFields.Length; i++)
        {
            GameObject button = Placeholder(levelFields[i].Name);
            // The tag is the 1-based level number, which Pathing looks up from the saved
            // PlayerLevelId.
            button.tag = (i + 1).ToString();
            // Five buttons a row, 0.6 apart in x and 0.4 apart in y; e.g. i = 7 sits at x -6.5 + 2
            // × 0.6 = -5.3 and y 0.1 + 1 × 0.4 = 0.5.
            button.transform.position = new Vector3(-6.5f + (i % 5) * 0.6f, 0.1f + (i / 5) * 0.4f, 0f);
            // Starts locked; MapLevelsScript.onLevelClicked ignores a button while it shows this
            // sprite.
            button.GetComponent<tk2dSprite>().SetSprite(SpriteConst.levelLockedSpriteId);
            button.AddComponent<MapLevelsScript>().scoreBoard = boardAnim;
            TapTarget(button, button, "onLevelClicked");
            levelFields[i].SetValue(map, button.GetComponent<tk2dSprite>());
        }

        // Holder and target are the same object, so the tap message reaches the storyNextScript on
        // it.
        TapTarget(Script<storyNextScript>("storyNext"), Placeholder("storyNext"), "onNextClick");
        Script<storyDragScript>("storyScreen");
        Script<storyArrowDownSprite>("storyArrowDown");
        Script<touchScript>("touchParticles");
        Script<scaleAnimation>("scaleAnimation");
        Script<unlockPowerUpScript>("unlockPowerUp");
        Script<sphereRotate>("sphere");
        Script<acheiveLetterCount>("acheiveLetterCount");
        Script<acheiveTextTarget>("acheiveTextTarget");
        Script<acheiveWordsByLetter>("acheiveWordsByLetter");
        Script<gameServicesInitializer>("gameServices");
        Script<GameInitializer>("gameInitializer");

        // ToList copies the list first, so objects and components that Fill creates during the
        // loop are not walked in this pass.
        foreach (MonoBehaviour script in Engine.SceneObjects.SelectMany(o => o.GetComponents<MonoBehaviour>()).OfType<MonoBehaviour>().ToList())
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Fields already set, such as gameDataRef, kidSprite and scoreBoard, are kept, and
                // the names in runtimeFields stay null for the scripts to fill.
                if (field.GetValue(script) == null && !runtimeFields.Contains(field.Name))
                {
                    object value = Fill(field.Name, field.FieldType);
                    // A type that Fill does not handle gives null, and the field is then left
                    // unset.
                    if (value != null)
                    {
                        field.SetValue(script, value);
                    }
                }
            }
        }
        return game;
    }

    static GameObject Script<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject holder = Placeholder(name);
        holder.AddComponent<T>();
        return holder;
    }

    static void TapTarget(GameObject holder, GameObject target, string method)
    {
        // Reuses an item already there, such as the one Tile puts on each tile, so a second call
        // only changes its target and method.
        tk2dUIItem item = holder.GetComponent<tk2dUIItem>() ?? holder.AddComponent<tk2dUIItem>();
        item.sendMessageTarget = target;
        item.SendMessageOnClickMethodName = method;
    }

    /// <summary>
    /// A board tile prefab: sprite, an animator with one clip and a tap target; power-ups also
    /// carry the power-up script.
    /// </summary>
    static GameObject Tile(string name, string tag)
    {
        GameObject tile = GameObject.CreatePrefab(name);
        tile.tag = tag;
        tile.AddComponent<tk2dSprite>();
        tk2dSpriteAnimator animator = tile.AddComponent<tk2dSpriteAnimator>();
        // powerUpScript reads Library.clips[0], so each tile needs at least this one clip.
        animator.Library = new tk2dSpriteAnimation { clips = new[] { new tk2dSpriteAnimationClip { name = name } } };
        tk2dUIItem item = tile.AddComponent<tk2dUIItem>();
        if (tag != "Untagged")
        {
            tile.AddComponent<powerUpScript>();
            item.SendMessageOnClickMethodName = "onPowerUpClicked";
        }
        // Registered under its own name, so fields named after the tile get the prefab and not a
        // fresh placeholder.
        placeholders[name] = tile;
        return tile;
    }

    static GameObject Placeholder(string name)
    {
        string key;
        // A shared name is swapped for its placeholder name first, e.g. "cam" gives "mainCamera",
        // so both fields get one camera object.
        name = shared.TryGetValue(name, out key) ? key : name;
        GameObject holder;
        if (!placeholders.TryGetValue(name, out holder))
        {
            holder = new GameObject(name);
            // Each placeholder carries a tk2dSprite, which Fill hands to tk2dSprite fields through
            // GetComponent.
            holder.AddComponent<tk2dSprite>();
            placeholders[name] = holder;
        }
        return holder;
    }

    static tk2dTextMesh Text(string name)
    {
        GameObject holder = Placeholder(name);
        return holder.GetComponent<tk2dTextMesh>() ?? holder.AddComponent<tk2dTextMesh>();
    }

    static object Fill(string name, Type type)
    {
        if (type == typeof(AudioClip))
        {
            // Each call makes a new clip, so two fields with the same name do not share one.
            return new AudioClip { name = name };
        }
        if (type == typeof(GameObject))
        {
            return Placeholder(name);
        }
        if (type == typeof(Transform))
        {
            return Placeholder(name).transform;
        }
        if (type == typeof(tk2dTextMesh))
        {
            return Text(name);
        }
        // Only script types from tk2dSprite's assembly are filled, using the component already on
        // the placeholder when there is one; e.g. a tk2dSprite field named scoreBoardSprite gets
        // the sprite on that board.
        if (typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly == typeof(tk2dSprite).Assembly)
        {
            GameObject holder = Placeholder(name);
            return holder.GetComponent(type) ?? holder.AddComponent(type);
        }
        return null;
    }
}
