/*
 * Holds the word puzzle's shared state as public fields on one component: mode and pause flags, a
 * 10×7 occupancy grid with a matching grid of placed letters, word lists split by length, letter
 * and power-up prefabs, and tk2d text, sprite and animation references. Its Start and Update are
 * empty, so nothing here changes by itself each frame. State changes only through writes to its
 * fields or through its few helpers. The helpers pass the lives count through a text mesh, reset
 * the letter grid and order candidate strings longest first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GameData : MonoBehaviour
{

    public bool isVericalPillTutorialMode = false;
    public bool isBombTutorialMode = false;
    public bool isHorizontalPillTutorialMode = false;
    public bool isTutorialMode = false;
    public bool isVerticalDestruction = false;
    public bool isTutorialCompleted = false;
    public bool isPhaseTwo = false;
    public bool billingActivated = false;

    /// <summary>
    /// A placed or upcoming tile: its text, its points and its scene object. GameInitializer
    /// declares its own letter type with the same fields, but the two are distinct types and cannot
    /// be assigned to each other.
    /// </summary>
    public class letter
    {
        public string name;
        public int score;
        public GameObject letterGameObject;
    }

    public float TimerTimeInterval = 1800;
    public double lifeTimerTime = 1800;

    /// <summary>
    /// scoreBoardAnim.onPlayClicked replaces this reference on every play click, so a value set in
    /// the scene lasts only until the first click.
    /// </summary>
    public timerScript timer;

    public float currentTimerTime;

    public tk2dTextMesh livesRemainingText;
    public tk2dTextMesh levelNumText;

    public tk2dTextMesh textShareLevelId;
    public tk2dTextMesh textLevelCompleted;
    public tk2dTextMesh textShareScore;


    public tk2dSprite shareBoardSprite;
    public tk2dSprite currentlevelSprite;
    public tk2dSprite cartSprite;
    public tk2dSprite quitBoardSprite;
    public tk2dSprite spriteMenuQuitGame;


    public List<string> sixLettersWordList = new List<string>();
    public List<string> fiveLettersWordList = new List<string>();
    public List<string> fourLettersWordList = new List<string>();
    public List<string> threeLettersWordList = new List<string>();
    public List<string> twoLettersWordList = new List<string>();
    public List<string> sevenLettersWordList = new List<string>();
    public List<string> eightLettersWordList = new List<string>();
    public List<string> nineLettersWordList = new List<string>();
    public List<string> tenLettersWordList = new List<string>();
    public List<letter> nextLettersList = new List<letter>();

    public int multiplyingFactor = 1;

    public bool isSoundEnabled = true;
    public bool isMenuEnabled = true;
    public double currentTime;

    //Sprite Animation for wave and destruction
    public tk2dSpriteAnimator wavesAnimator;
    public tk2dSpriteAnimationClip wavesClip;

    public tk2dSpriteAnimator destructionAnimator;
    public tk2dSpriteAnimationClip destructionClip;

    public bool isAnimationRunning;





    public bool isBomb;
    public int currentRow;

    public bool isPaused;


    public bool isMovingBrickDestroyed;

    /// <summary>
    /// Both grids are 10×7 and indexed alike, with the first index 0 to 9 and the second 0 to 6.
    /// One [i, j] pair therefore names the same cell in each: gridArray records whether the cell is
    /// filled, and lettersArray records the tile in it.
    /// </summary>
    public bool[,] gridArray = new bool[10, 7];
    public letter[,] lettersArray = new letter[10, 7];
    /// <summary>
    /// 3 is the middle of the column indices 0 to 6.
    /// </summary>
    public int currentColumn = 3;

    public bool isMusicOn = true;

    public bool animationStarted;

    /// <summary>
    /// 9 and 6 equal the highest first and second indices of the 10×7 grids, not their sizes.
    /// </summary>
    public int totalRowsCount = 9;
    public int totalColumnsCount = 6;

    /// <summary>
    /// These are public fields rather than const, so a value saved in the scene or prefab replaces
    /// these initializers. The three codes differ, so a bomb's type can be told apart by its value.
    /// </summary>
    public int BOMB_TYPE_FULL_ROW = 1;
    public int BOMB_TYPE_FULL_COLUMN = 2;
    public int BOMB_TYPE_BLOCK = 3;


    public float jumpDistance = 0.146f;

    public float horizontalJumpDistance = 0.37f;

    public tk2dTextMesh scoreText;
    public tk2dTextMesh scorePopupText;


    public tk2dSprite mapLevelSprite;

    public GameObject scoreObject;

    /// <summary>
    /// Each GridCell pairs a row index with a column index, so these lists name grid positions
    /// rather than holding tiles.
    /// </summary>
    public List<GridCell> lettersToDestroyList = new List<GridCell>();
    public List<GridCell> lettersToResetList = new List<GridCell>();
    public List<GameObject> nextLettersGameObjectList = new List<GameObject>();

    public GameObject letterHorizonatalPill;
    public GameObject letterVerticalPill;
    public GameObject letterBomb;

    public GameObject letterA;
    public GameObject letterB;
    public GameObject letterC;
    public GameObject letterD;
    public GameObject letterE;
    public GameObject letterFF;
    public GameObject letterG;
    public GameObject letterH;
    public GameObject letterI;
    public GameObject letterJ;
    public GameObject letterK;
    public GameObject letterL;
    public GameObject letterM;
    public GameObject letterN;
    public GameObject letterO;
    public GameObject letterP;
    public GameObject letterQ;
    public GameObject letterR;
    public GameObject letterS;
    public GameObject letterT;
    public GameObject letterU;
    public GameObject letterV;
    public GameObject letterW;
    public GameObject letterX;
    public GameObject letterY;
    public GameObject letterZ;
    public GameObject currentLetter;

    public class GridCell
    {
        public int rowIndex;
        public int columnIndex;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The lives count is kept here only as the text shown on screen. The setter writes that string
    /// and the getter reads the same string back, so a caller doing arithmetic on lives must parse
    /// it.
    /// </summary>
    public void setlivesRemainingText(string lives)
    {
        livesRemainingText.text = lives;
    }

    public string getlivesRemainingText()
    {
        return livesRemainingText.text;
    }

    /// <summary>
    /// Replaces the grid with a fresh 10×7 array whose cells are all null. gridArray is left
    /// untouched, so occupancy has to be cleared separately to keep the two grids in step.
    /// </summary>
    public void initLettersArrayList()
    {
        lettersArray = new letter[10, 7];
    }

    /// <summary>
    /// Copies the lazily evaluated query from SortByLength into a new list, so the order is fixed
    /// at this point and later changes to the array do not affect it. For {"AB","ABCD","ABC","CD"}
    /// the result is ABCD, ABC, AB, CD. An empty array gives an empty list, and a null array or a
    /// null element throws while the loop runs.
    /// </summary>
    public static List<string> sort(string[] combinations)
    {
        List<string> words = new List<string>();
        int count = 0;
        foreach (var item in SortByLength(combinations))
        {
            words.Add(item);
            count++;
        }
        return words;
    }


    /// <summary>
    /// Nothing is sorted until the result is enumerated. LINQ's orderby is a stable sort, so
    /// strings of equal length keep their input order.
    /// </summary>
    static IEnumerable<string> SortByLength(IEnumerable<string> e)
    {
        // Use LINQ to sort the array received and return a copy.
        var sorted = from s in e
                     orderby s.Length descending select s;
        return sorted;
    }



}
