/*
 * Records level unlocks and swaps the map's level icons. unlockLevel first saves the new level
 * into the stored game stats, then picks the sprite field for ids 1 to 40 and gives it its
 * SpriteConst sprite. Any other id is still saved but changes no sprite. The save builds a fresh
 * GameStatsDto that carries over the fetched stats, except that the level id is replaced and two
 * fields become empty strings.
 */
using Assets.scripts.GameStatsScripts;
using UnityEngine;
using System.Collections.Generic;
using System;

public class MapData : MonoBehaviour
{
    /// <summary>
    /// One sprite per map level. These are public and set from outside this class, and unlockLevel
    /// addresses them by id, from 1 (levelOne) through 40 (levelFourty).
    /// </summary>
    public tk2dSprite levelOne, levelTwo, levelThree, levelFour, levelFive,
        levelSix, levelSeven, levelEight, levelNine, levelTen,
        levelEleven, levelTwelve, levelThirteen, levelFourteen,
        levelFifteen, levelSixteen, levelSeventeen, levelEighteen,
        levelNineteen, levelTwenty, levelTwentyOne, levelTwentyTwo, levelTwentyThree,
        levelTwentyFour, levelTwentyFive, levelTwentySix, levelTwentySeven,
        levelTwentyEight, levelTwentyNine, levelThirty, levelThirtyOne,
        levelThirtyTwo, levelThirtyThree, levelThirtyFour, levelThirtyFive,
        levelThirtySix, levelThirtySeven, levelThirtyEight, levelThirtyNine, levelFourty;
    
    /// <summary>
    /// Assigned from GameStatsManager.getInstance() on each updateGameState call and not read
    /// before that.
    /// </summary>
    private GameStatsManager statsManager;
    
    private List<LevelsDto> lvlsDtoList = new List<LevelsDto>();
    /// <summary>
    /// Nothing in this class adds to this list, so every LevelsDto created here receives it empty.
    /// </summary>
    private List<HighScoresDto> highScoresList = new List<HighScoresDto>();

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void unlockLevel(int id)
    {
        // The save runs before the sprite change. A save failing with IOException is only logged
        // and the sprite still changes, while any other exception leaves the sprite unchanged.
        updateGameState(id);

        // Each case pairs one id with its field and the matching SpriteConst id; ids outside 1 to
        // 40 match no case.
        switch (id)
        {
            case 1:
                levelOne.SetSprite(SpriteConst.levelOneSpriteId);
                break;
            case 2:
                levelTwo.SetSprite(SpriteConst.levelTwoSpriteId);
                break;
            case 3:
                levelThree.SetSprite(SpriteConst.levelThreeSpriteId);
                break;
            case 4:
                levelFour.SetSprite(SpriteConst.levelFourSpriteId);
                break;
            case 5:
                levelFive.SetSprite(SpriteConst.levelFiveSpriteId);
                break;
            case 6:
                levelSix.SetSprite(SpriteConst.levelSixSpriteId);
                break;
            case 7:
                levelSeven.SetSprite(SpriteConst.levelSevenSpriteId);
                break;
            case 8:
                levelEight.SetSprite(SpriteConst.levelEightSpriteId);
                break;
            case 9:
                levelNine.SetSprite(SpriteConst.levelNineSpriteId);
                break;
            case 10:
                levelTen.SetSprite(SpriteConst.levelTenSpriteId);
                break;
            case 11:
                levelEleven.SetSprite(SpriteConst.levelElevenSpriteId);
                break;
            case 12:
                levelTwelve.SetSprite(SpriteConst.levelTwelveSpriteId);
                break;
            case 13:
                levelThirteen.SetSprite(SpriteConst.levelThirteenSpriteId);
                break;
            case 14:
                levelFourteen.SetSprite(SpriteConst.levelFourteenSpriteId);
                break;
            case 15:
                levelFifteen.SetSprite(SpriteConst.levelFifteenSpriteId);
                break;
            case 16:
                levelSixteen.SetSprite(SpriteConst.levelSixteenSpriteId);
                break;
            case 17:
                levelSeventeen.SetSprite(SpriteConst.levelSeventeenSpriteId);
                break;
            case 18:
                levelEighteen.SetSprite(SpriteConst.levelEighteenSpriteId);
                break;
            case 19:
                levelNineteen.SetSprite(SpriteConst.levelNineteenSpriteId);
                break;
            case 20:
                levelTwenty.SetSprite(SpriteConst.levelTwentySpriteId);
                break;
            case 21:
                levelTwentyOne.SetSprite(SpriteConst.levelTwentyOneSpriteId);
                break;
            case 22:
                levelTwentyTwo.SetSprite(SpriteConst.levelTwentyTwoSpriteId);
                break;
            case 23:
                levelTwentyThree.SetSprite(SpriteConst.levelTwentyThreeSpriteId);
                break;
            case 24:
                levelTwentyFour.SetSprite(SpriteConst.levelTwentyFourSpriteId);
                break;
            case 25:
                levelTwentyFive.SetSprite(SpriteConst.levelTwentyFiveSpriteId);
                break;
            case 26:
                levelTwentySix.SetSprite(SpriteConst.levelTwentySixSpriteId);
                break;
            case 27:
                levelTwentySeven.SetSprite(SpriteConst.levelTwentySevenSpriteId);
                break;
            case 28:
                levelTwentyEight.SetSprite(SpriteConst.levelTwentyEightSpriteId);
                break;
            case 29:
                levelTwentyNine.SetSprite(SpriteConst.levelTwentyNineSpriteId);
                break;
            case 30:
                levelThirty.SetSprite(SpriteConst.levelThirtySpriteId);
                break;
            case 31:
                levelThirtyOne.SetSprite(SpriteConst.levelThirtyOneSpriteId);
                break;
            case 32:
                levelThirtyTwo.SetSprite(SpriteConst.levelThirtyTwoSpriteId);
                break;
            case 33:
                levelThirtyThree.SetSprite(SpriteConst.levelThirtyThreeSpriteId);
                break;
            case 34:
                levelThirtyFour.SetSprite(SpriteConst.levelThirtyFourSpriteId);
                break;
            case 35:
                levelThirtyFive.SetSprite(SpriteConst.levelThirtyFiveSpriteId);
                break;
            case 36:
                levelThirtySix.SetSprite(SpriteConst.levelThirtySixSpriteId);
                break;
            case 37:
                levelThirtySeven.SetSprite(SpriteConst.levelThirtySevenSpriteId);
                break;
            case 38:
                levelThirtyEight.SetSprite(SpriteConst.levelThirtyEightSpriteId);
                break;
            case 39:
                levelThirtyNine.SetSprite(SpriteConst.levelThirtyNineSpriteId);
                break;
            case 40:
                levelFourty.SetSprite(SpriteConst.levelFourtySpriteId);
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
            // Stats are fetched through this instance, but the save below goes through
            // GameStateManagr.managerInstance.statsManager.
            statsManager = GameStatsManager.getInstance();

            GameStatsDto gameStats = statsManager.fetchGameStats();
            // The score is parsed from the on-screen score label. Convert.ToInt32 throws
            // FormatException for non-numeric text and returns 0 for null, and only IOException is
            // caught below.
            LevelsDto newLevel = new LevelsDto(newLevelId, Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text), false, highScoresList);
            // Appended without looking for an existing entry with the same id, so unlocking one id
            // twice stores it twice.
            gameStats.Levels.Add(newLevel);

            // The first argument becomes newLevelId and the third and fourth become empty strings;
            // every other value is copied from the fetched stats.
            GameStatsDto newStats = new GameStatsDto(newLevelId, gameStats.PlayerFbId,
                string.Empty, string.Empty, gameStats.IsTutorialShowed, gameStats.IsVerticalTutorialShowed,
                gameStats.IsHorizontalTutorialShowed, gameStats.IsBombTutorialShowed, gameStats.AcStats,
                gameStats.Levels, gameStats.PlayerLives, gameStats.targetDateTime, gameStats.WordsCount, gameStats.ThreeLetterWordCount, gameStats.FourLetterWordCount,
                gameStats.FiveLetterWordCount, gameStats.SixLetterWordCount);
            GameStateManagr.managerInstance.statsManager.saveGameState(newStats);
	    }
        catch (System.IO.IOException e)
        {
            // IO failures are only logged, and unlockLevel goes on to set the sprite.
            Debug.Log("updateGameState: IO:" + e.ToString());
        }
	}
}
