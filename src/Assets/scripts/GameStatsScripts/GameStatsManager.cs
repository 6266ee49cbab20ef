/*
 * Loads, updates and saves the player's progress through FileManager, and pushes the derived total
 * score and threshold achievements to the leaderboard and achievement unlocker. getInstance must
 * run before any other member, because it also captures the FileManager used for every read and
 * write. initGameState restores the level and unlocked map at start-up and writes a level-1 record
 * on first run. saveGameState and saveLives then merge later results, and saveGameState runs
 * checkAchievements after each newly cleared level. Most IOExceptions are caught and logged, so a
 * failed read shows up as a null result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using Assets.scripts.GameStatsScripts;

namespace Assets.scripts.GameStatsScripts
{
    public class GameStatsManager
    {
        private static GameStatsManager instance = null;

        private static FileManager fileInstance;
        /// <summary>
        /// Scratch list used to build the first-run level list; saveGameState and saveLives clear
        /// it before merging.
        /// </summary>
        private List<LevelsDto> levelsList = new List<LevelsDto>();
        /// <summary>
        /// Nothing in this class adds to it; the same list instance is handed to every LevelsDto
        /// created here.
        /// </summary>
        private List<HighScoresDto> highScoresList = new List<HighScoresDto>();
            
        public static GameStatsManager getInstance()
		{
			if (instance==null)
            {

                instance = new GameStatsManager();
                fileInstance = FileManager.getInstance(); 			
            }
                return instance;
        }
        public void initGameState()
        {
            GameStatsDto newStats = null;
            try
            {
                // A null result means no saved stats exist yet and selects the first-run branch
                // below.
                newStats = fileInstance.fetchStats();

                if (newStats != null)
                {
                    Debug.Log("Loading Stats from file not For the First Time");
                    GameStateManagr.managerInstance.levelsRef.setLevelId(newStats.PlayerLevelId);
                    unlockPreviousLevels(newStats.PlayerLevelId);
                    GameStateManagr.managerInstance.gameDataRef.cartSprite.GetComponent<Pathing>().setCartPosition();
                }
                else
                {
                    Debug.Log("Loading Stats from file for the First Time");
                    // Writes a level-1 record, then reads it back so both branches work from the
                    // file's contents.
                    saveInitialGameState();
                    newStats = fileInstance.fetchStats();
                    GameStateManagr.managerInstance.levelsRef.setLevelId(newStats.PlayerLevelId);
                    unlockPreviousLevels(newStats.PlayerLevelId);
                }
            }
            catch (IOException ioEx)
            {
                // Only IOException is handled; other exceptions from the level, map or cart
                // references propagate to the caller.
                Debug.Log("ioEx: " + ioEx.ToString());
            }
        }

        public void saveGameState(GameStatsDto newStats)
        {
         
            try
            {              
                // Level 1 overwrites the file with the incoming stats as they are, without
                // comparing them to what is stored.
                if ( newStats.PlayerLevelId == 1)
                {
                        fileInstance.InserToFile(newStats);
                }
                else
                {
                        levelsList.Clear();
                        // Re-reads the stored stats so the merge below starts from the file, not
                        // from the caller's object.
                        GameStatsDto currentgameData = fetchGameStats();
                        if (currentgameData != null)
                        {
                            // Only a higher level id counts as progress; replaying a cleared level
                            // (stored 4, incoming 3 or 4) writes nothing.
                            if (currentgameData.PlayerLevelId < newStats.PlayerLevelId)
                            {
                                // Records the level being left as completed, with its score parsed
                                // from the on-screen score text, which must therefore hold an
                                // integer.
                                LevelsDto prevLevelData = new LevelsDto(currentgameData.PlayerLevelId, Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text), true, highScoresList);
                                // Inserts ahead of the last entry, so Levels must hold at least
                                // one item; with two entries the new one lands at index 1 and the
                                // former last entry stays at the end.
                                currentgameData.Levels.Insert(currentgameData.Levels.Count - 1, prevLevelData);
                                currentgameData.PlayerLevelId = newStats.PlayerLevelId;
                                // Only the incoming stats' first level entry and the four tutorial
                                // flags below are merged into the stored record.
                                currentgameData.Levels.Add(newStats.Levels[0]);
                                currentgameData.IsVerticalTutorialShowed = newStats.IsVerticalTutorialShowed;
                                currentgameData.IsHorizontalTutorialShowed = newStats.IsHorizontalTutorialShowed;
                                currentgameData.IsBombTutorialShowed = newStats.IsBombTutorialShowed;
                                currentgameData.IsTutorialShowed = newStats.IsTutorialShowed;

                                fileInstance.InserToFile(currentgameData);
                                // Reached only after the write succeeds; an IOException skips this
                                // and the achievement check.
                                Pathing.isCartMoveable = true;
                                checkAchievements();
                            }
                            else
                            {
                                Debug.Log("level is already cleared no need to update data in file");
                            }
                        }
                        else
                        {
                            Debug.Log("previous stats is null which is not possible");
                        }
                        
                }
            }
            catch (IOException ioEx)
            {
                Debug.Log("ioEx: " + ioEx.ToString());
            }
        }

        public void checkAchievements()
        {
            int score = 0;
            // Requires readable stats: fetchGameStats returns null after an IOException, and the
            // loop below uses the result directly.
            GameStatsDto gameStats = fetchGameStats();
            // The total is the sum of LevelScore over non-null entries, e.g. entries scoring 120,
            // 0 and 300 give 420.
            for (int i = 0; i < gameStats.Levels.Count; i++)
            {
                if (gameStats.Levels[i]!=null)
                {
                    score = score + gameStats.Levels[i].LevelScore;
                }
                
            }


            // The total is submitted on every check, whether or not it changed.
            leaderBoardScript.getInstance().submitScoreToLeaderBoard(score);

            // Tiers are tested independently, so a total at or above the bronze and silver
            // thresholds but below gold requests both bronze and silver unlocks, and lower tiers
            // are requested again on every later check.
            if (score >= gameConstants.bronzeScore)
            {
                // high_scorer_Bronz_id
                achievementUnlocker.getInstance().unlockAchievement("YOUR_ACHIEVEMENT_ID_HIGH_SCORER_BRONZE");

            }
            if (score >= gameConstants.silverScore)
            {
                // high_scorer_Silver_id              
                achievementUnlocker.getInstance().unlockAchievement("YOUR_ACHIEVEMENT_ID_HIGH_SCORER_SILVER");
            }
            if (score >= gameConstants.goldScore)
            {
                // high_scorer_Gold_id
                achievementUnlocker.getInstance().unlockAchievement("YOUR_ACHIEVEMENT_ID_HIGH_SCORER_GOLD");

            }
            if (score >= gameConstants.platinumScore)
            {
                // high_scorer_Platinum_id
                achievementUnlocker.getInstance().unlockAchievement("YOUR_ACHIEVEMENT_ID_HIGH_SCORER_PLATINUM");

            }
            
            if (gameStats.WordsCount >= gameConstants.bronzeWordCount)
            {
                //first_100_words_id
               achievementUnlocker.getInstance().unlockAchievement("YOUR_ACHIEVEMENT_ID_FIRST_100_WORDS");
            }
            if (gameStats.WordsCount >= gameConstants.silverWordCount)
            {
                //first_250_words_id
                achievementUnlocker.getInstance().unlockAchievement("YOUR_ACHIEVEMENT_ID_FIRST_250_WORDS");
            }
            if (gameStats.WordsCount >= gameConstants.goldWordCount)
            {
                //first_500_words_id
                achievementUnlocker.getInstance().unlockAchievement("YOUR_ACHIEVEMENT_ID_FIRST_500_WORDS");
            }
            if (gameStats.WordsCount >= gameConstants.platinumWordCount)
            {
                //first_1000_words_id
                achievementUnlocker.getInstance().unlockAchievement("YOUR_ACHIEVEMENT_ID_FIRST_1000_WORDS");
            }

            // Each word-length master achievement compares its own per-length count from the stats
            // with its own threshold.
            if (gameStats.ThreeLetterWordCount >= gameConstants.triMasterWordCount)
            {
                achievementUnlocker.getInstance().unlockAchievement("YOUR_ACHIEVEMENT_ID_THREE_LETTER_WORD_MASTER");
            }
            if (gameStats.FourLetterWordCount >= gameConstants.tetraMasterWordCount)
            {
                achievementUnlocker.getInstance().unlockAchievement("YOUR_ACHIEVEMENT_ID_FOUR_LETTER_WORD_MASTER");
            }
            if (gameStats.FiveLetterWordCount >= gameConstants.pentaMasterWordCount)
            {
                achievementUnlocker.getInstance().unlockAchievement("YOUR_ACHIEVEMENT_ID_FIVE_LETTER_WORD_MASTER");
            }
            if (gameStats.SixLetterWordCount >= gameConstants.hexaMasterWordCount)
            {
                achievementUnlocker.getInstance().unlockAchievement("YOUR_ACHIEVEMENT_ID_SIX_LETTER_WORD_MASTER");
            }
        }


        public void saveLives(GameStatsDto newStats)
        {
            try
            {
                // As in saveGameState, level 1 saves the incoming stats unconditionally.
                if (newStats.PlayerLevelId == 1)
                {
                        fileInstance.InserToFile(newStats);
                }
                else
                {
                        levelsList.Clear();
                        GameStatsDto currentgameData = fetchGameStats();
                        if (currentgameData != null)
                        {
                            // Writes the whole incoming object only while the player is still on
                            // the stored level; any other id is logged and dropped.
                            if (currentgameData.PlayerLevelId == newStats.PlayerLevelId)
                            {
                                fileInstance.InserToFile(newStats);
                            }
                            else
                            {
                                Debug.Log("level is already cleared need to update data in file");
                            }
                        }
                        else
                        {
                            Debug.Log("previous stats is null which is not possible");
                        }
                        
                }
            }
            catch (IOException ioEx)
            {
                Debug.Log("ioEx: " + ioEx.ToString());
            }
        }
        public GameStatsDto fetchGameStats()
        {
            GameStatsDto gameStats = null;
            try
            {
                gameStats = fileInstance.fetchStats();
            }
            catch (IOException ioEx)
            {
                Debug.Log("ioEx: " + ioEx.ToString());
            }
            // Returns whatever fetchStats yields, or null after a logged IOException, so callers
            // must check for null.
            return gameStats;
        }

        private void unlockPreviousLevels(int currentLevelId)
        {

            // Inclusive range from 1: an id of 3 unlocks levels 1, 2 and 3, and an id below 1
            // unlocks none.
            for (int i = 1; i <= currentLevelId; i++)
            {
                GameStateManagr.managerInstance.mapDataRef.unlockLevel(i);
            }
        }
        public void updateAchievements(AchievementStats acStats)
        {
            GameStatsDto gameStats = fetchGameStats();
            // Replaces the whole achievement record, so callers pass the full set of counters;
            // IOExceptions here are not caught.
            gameStats.AcStats = acStats;
            fileInstance.InserToFile(gameStats);
        }
        private void saveInitialGameState()
        {
            try
            {                
                // The first level starts with score 0, not completed, and shares highScoresList.
                LevelsDto levelsObj = new LevelsDto(1, 0, false, highScoresList);
                levelsList.Add(levelsObj);
                // The saved level list is a copy, so it does not share the scratch list that the
                // save methods clear.
                GameStatsDto gameData = new GameStatsDto(1, string.Empty, string.Empty, string.Empty, false, false, false, false, new AchievementStats(), new List<LevelsDto>(levelsList), 5, 0d, 0, 0, 0, 0, 0);
                fileInstance.InserToFile(gameData);
            }
            catch (IOException ioEx)
            {
                Debug.Log("ioEx: " + ioEx.ToString());
            }
        }
    }
}
