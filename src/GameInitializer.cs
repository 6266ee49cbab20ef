/*
 * Spawns random letter tiles from six prefabs, A to F, into a 10×6 grid held in static fields.
 * Start clears the occupancy grid and sets the spawn point. While the static canBeInstantiated
 * flag is true and cell [0, 2] is empty, Update creates one tile at that point and records it as
 * currentLetter. It then clears the flag, so no further tile appears until the flag is set true
 * again. When [0, 2] is filled, Update prints "Game Over!" instead.
 */
using UnityEngine;


public class GameInitializer : MonoBehaviour
{

    public class letter
    {
        public string name;
        public int score;
        public GameObject letterGameObject;
    }

    /// <summary>
    /// These fields are static, so the grids and currentLetter are shared by every GameInitializer
    /// and outlive any one scene object. They are 10×6, unlike the 10×7 grids in GameData.
    /// </summary>
    public static bool[,] gridArray = new bool[10, 6];

    public static letter[,] lettersArray = new letter[10, 6];

    /// <summary>
    /// Every entry uses only the letters A to F, which are the only letters instantiateLetter can
    /// produce.
    /// </summary>
    public static string[] wordsArray = new string[]
        {
            "BEAD",
            "CADE",
            "CAFE",
            "DEAF",
            "FACE",
            "FADE",
            "ACE",
            "BAD",
            "BED",
            "CAB",
            "FED",
            "AD",
            "ABC",
            "DDEF",
            "ACFF",
            "ACF",
            "DF"
        };

    public static bool canBeInstantiated = true;
    public GameObject letterClone;

    public GameObject letterA;
    public GameObject letterB;
    public GameObject letterC;
    public GameObject letterD;
    public GameObject letterE;
    public GameObject letterF;

    Vector3 letterOrigin;
    public static letter currentLetter = null;

    void Start()
    {
        initGrid();
    }

    void Update()
    {
        if (canBeInstantiated)
        {

            // While [0, 2] is filled the flag stays true, so the message repeats every frame until
            // the cell is freed or the flag changes.
            if (!gridArray[0, 2])
            {
                // Unity's integer Random.Range excludes its upper bound, so the argument is 1 to 6
                // and always lands on one of the lettered cases.
                letterClone = instantiateLetter(Random.Range(1, 7));
                currentLetter.letterGameObject = letterClone;
                canBeInstantiated = false;
            }
            else
            {
                print("Game Over!");
            }
        }
    }

    void initGrid()
    {
        letterOrigin = new Vector3(0.85f, 15.6f, 0);
        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                gridArray[i, j] = false;
            }
        }
    }

    GameObject instantiateLetter(int randomNumber)
    {
        // Clearing first means the default case leaves currentLetter null to match its null
        // return.
        currentLetter = null;

        switch (randomNumber)
        {
            case 1:
               currentLetter =  new letter { name = "A", score = 1 };
               return Instantiate(letterA, letterOrigin, Quaternion.identity) as GameObject;

            case 2:
               currentLetter =  new letter { name = "B", score = 1 };
               return Instantiate(letterB, letterOrigin, Quaternion.identity) as GameObject;

            case 3:
               currentLetter =  new letter { name = "C", score = 1 };
               return Instantiate(letterC, letterOrigin, Quaternion.identity) as GameObject;

            case 4:
               currentLetter =  new letter { name = "D", score = 1 };
                return Instantiate(letterD, letterOrigin, Quaternion.identity) as GameObject;

            case 5:
               currentLetter =  new letter { name = "E", score = 1 };
                return Instantiate(letterE, letterOrigin, Quaternion.identity) as GameObject;

            case 6:
               currentLetter =  new letter { name = "F", score = 1 };
               return Instantiate(letterF, letterOrigin, Quaternion.identity) as GameObject;

            default:
                return null;
        }

    }
}
