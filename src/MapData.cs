using Assets.scripts.GameStatsScripts;
using UnityEngine;
using System.Collections.Generic;
using System;

public class MapData : MonoBehaviour
{
    public tk2dSprite levelOne, levelTwo, levelThree, levelFour, levelFive,
        levelSix, levelSeven, levelEight, levelNine, levelTen,
        levelEleven, levelTwelve, levelThirteen, levelFourteen,
        levelFifteen, levelSixteen, levelSeventeen, levelEighteen,
        levelNineteen, levelTwenty, levelTwentyOne, levelTwentyTwo, levelTwentyThree,
        levelTwentyFour, levelTwentyFive, levelTwentySix, levelTwentySeven,
        levelTwentyEight, levelTwentyNine, levelThirty, levelThirtyOne,
        levelThirtyTwo, levelThirtyThree, levelThirtyFour, levelThirtyFive,
        levelThirtySix, levelThirtySeven, levelThirtyEight, levelThirtyNine, levelFourty;
    
    private GameStatsManager statsManager;
    
    private List<LevelsDto> lvlsDtoList = new List<LevelsDto>();
    private List<HighScoresDto> highScoresList = new List<HighScoresDto>();

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Saves the unlocked level first, then swaps the map icon. An id outside 1 to 40 is still
    /// saved but changes no sprite.
    /// </summary>
    public void unlockLevel(int id)
    {
        updateGameState(id);

        // Each level has its own sprite id in the 2D Toolkit collection, and the ids do not follow
        // level order. A new level needs both a field and a case here.
        switch (id)
        {
            case 1:
                levelOne.SetSprite(12);
                break;
            case 2:
                levelTwo.SetSprite(14);
                break;
            case 3:
                levelThree.SetSprite(8);
                break;
            case 4:
                levelFour.SetSprite(10);
                break;
            case 5:
                levelFive.SetSprite(11);
                break;
            case 6:
                levelSix.SetSprite(7);
                break;
            case 7:
                levelSeven.SetSprite(20);
                break;
            case 8:
                levelEight.SetSprite(4);
                break;
            case 9:
                levelNine.SetSprite(5);
                break;
            case 10:
                levelTen.SetSprite(0);
                break;
            case 11:
                levelEleven.SetSprite(9);
                break;
            case 12:
                levelTwelve.SetSprite(16);
                break;
            case 13:
                levelThirteen.SetSprite(21);
                break;
            case 14:
                levelFourteen.SetSprite(6);
                break;
            case 15:
                levelFifteen.SetSprite(3);
                break;
            case 16:
                levelSixteen.SetSprite(13);
                break;
            case 17:
                levelSeventeen.SetSprite(15);
                break;
            case 18:
                levelEighteen.SetSprite(2);
                break;
            case 19:
                levelNineteen.SetSprite(1);
                break;
            case 20:
                levelTwenty.SetSprite(18);
                break;
            case 21:
                levelTwentyOne.SetSprite(42);
                break;
            case 22:
                levelTwentyTwo.SetSprite(28);
                break;
            case 23:
                levelTwentyThree.SetSprite(36);
                break;
            case 24:
                levelTwentyFour.SetSprite(37);
                break;
            case 25:
                levelTwentyFive.SetSprite(23);
                break;
            case 26:
                levelTwentySix.SetSprite(38);
                break;
            case 27:
                levelTwentySeven.SetSprite(32);
                break;
            case 28:
                levelTwentyEight.SetSprite(34);
                break;
            case 29:
                levelTwentyNine.SetSprite(26);
                break;
            case 30:
                levelThirty.SetSprite(39);
                break;
            case 31:
                levelThirtyOne.SetSprite(27);
                break;
            case 32:
                levelThirtyTwo.SetSprite(41);
                break;
            case 33:
                levelThirtyThree.SetSprite(35);
                break;
            case 34:
                levelThirtyFour.SetSprite(33);
                break;
            case 35:
                levelThirtyFive.SetSprite(25);
                break;
            case 36:
                levelThirtySix.SetSprite(40);
                break;
            case 37:
                levelThirtySeven.SetSprite(24);
                break;
            case 38:
                levelThirtyEight.SetSprite(30);
                break;
            case 39:
                levelThirtyNine.SetSprite(31);
                break;
            case 40:
                levelFourty.SetSprite(29);
                break;
        }
    }

    /// <summary>
    /// updates the game state.
    /// </summary>
    /// <param name="newLevelId"></param>
	private void updateGameState(int newLevelId)
	{
        try
        {
            statsManager = GameStatsManager.getInstance();

            GameStatsDto gameStats = statsManager.fetchGameStats();
            // The level's score is parsed from the on-screen score text. Only IOException is
            // caught below, so text Convert.ToInt32 cannot parse throws out to the caller. Every
            // new level gets the same highScoresList instance, which this class never fills.
            LevelsDto newLevel = new LevelsDto(newLevelId, Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text), false, highScoresList);
            // Entries are appended, never replaced, so unlocking the same id twice stores two
            // entries for it.
            gameStats.Levels.Add(newLevel);

            // The new stats take newLevelId as their first value and empty strings for the next
            // two. Every other value comes from the loaded stats, including the Levels list just
            // extended.
            GameStatsDto newStats = new GameStatsDto(newLevelId, gameStats.PlayerFbId,
                string.Empty, string.Empty, gameStats.IsTutorialShowed, gameStats.IsVerticalTutorialShowed,
                gameStats.IsHorizontalTutorialShowed, gameStats.IsBombTutorialShowed, gameStats.AcStats,
                gameStats.Levels, gameStats.PlayerLives, gameStats.targetDateTime, gameStats.WordsCount, gameStats.ThreeLetterWordCount, gameStats.FourLetterWordCount,
                gameStats.FiveLetterWordCount, gameStats.SixLetterWordCount);
            GameStateManagr.managerInstance.statsManager.saveGameState(newStats);
	    }
        catch (System.IO.IOException e)
        {
            Debug.Log("updateGameState: IO:" + e.ToString());
        }
	}
}
