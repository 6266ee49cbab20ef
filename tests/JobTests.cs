/*
 * Plays each feature of the word-dropping game through the scene that the GameTest base drives.
 * Prepare seeds a save, Start boots the scene, and Choose or Play enter a level. Wait, Click,
 * Swipe, Lay and Drop then act on the game, and the assertions read back game, data, Stats and the
 * saved state. Several tests chain steps inside one scene, so the order of calls matters: a later
 * Start reloads whatever the earlier steps saved. Rows run from 0 at the spawn cell to 9 at the
 * bottom, seven columns wide.
 */
using System;
using System.IO;
using System.Linq;
using Assets.scripts.GameStatsScripts;
using Assets.scripts.States;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, played through the example's scene.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartCreatesTheSaveOnAFirstRunAndRestoresItLater()
    {
        // With no save, Start is expected to create one at level 1 with five lives, unlock only
        // the first map button, load both word lists and start the music.
        Start();
        Assert.Equal(1, Saved().PlayerLevelId);
        Assert.Equal(5, Saved().PlayerLives);
        Assert.Equal(SpriteConst.levelOneSpriteId, Button(1).GetComponent<tk2dSprite>().spriteId);
        Assert.Equal(SpriteConst.levelLockedSpriteId, Button(2).GetComponent<tk2dSprite>().spriteId);
        Assert.Equal("1500", game.objectiveText.text);
        Assert.Contains("cat", data.threeLettersWordList);
        Assert.Contains("carts", data.fiveLettersWordList);
        Assert.True(game.au_bgMusic.isPlaying);
        Assert.Contains("PlayHaven content request: launch", log.ToString());

        // Prepare(3) seeds a save at level 3, so the second Start restores it instead of creating
        // a new one, and the cart marker sits on button 3.
        Prepare(3);
        Start();
        Assert.Equal(3, game.levelsRef.getLevelId());
        Assert.Equal(SpriteConst.levelThreeSpriteId, Button(3).GetComponent<tk2dSprite>().spriteId);
        Assert.Equal(SpriteConst.levelLockedSpriteId, Button(4).GetComponent<tk2dSprite>().spriteId);
        Assert.Equal(Button(3).transform.position.x, data.cartSprite.transform.position.x);
        Assert.Equal("5", data.livesRemainingText.text);
    }

    [Fact]
    public void ChoosingALevelOpensTheBoardWithItsGoal()
    {
        Prepare(2);
        Start();
        // Level five lies beyond the saved level 2, so clicking it opens no board: the goal stays
        // empty and map dragging stays free.
        Click("levelFive", "onLevelClicked");
        Wait(1f);
        Assert.Equal(string.Empty, game.targetScore.text);
        Assert.False(storyDragScript.isDragLocked);

        // An open score board locks map dragging until it is closed.
        Click("levelTwo", "onLevelClicked");
        Wait(1f);
        Assert.Equal("Reach a score of 2000", game.targetScore.text);
        Assert.True(storyDragScript.isDragLocked);
        Click("scoreBoardClose", "onCloseClicked");
        Wait(2f);
        Assert.False(storyDragScript.isDragLocked);
        Click("playObject", "onPlayClicked");
        Wait(3f);
        // Play on the map alone enters no state; only Choose reaches GuidingState.
        Assert.Null(State);

        Choose(2);
        Assert.Equal("GuidingState", State);
        Assert.Equal(2, game.levelsRef.getLevelId());
    }

    [Fact]
    public void StartingALevelQueuesItsLettersAndShowsTheGuidingBoardFirst()
    {
        Prepare(2);
        Start();
        Choose(2);
        // 83 * 6 + 16 + 56 gives 570 queued letters for level 2, which has no power-ups; RuleTests
        // shows how power-up levels add to this base.
        Assert.Equal(83 * 6 + 16 + 56, data.nextLettersList.Count);
        Assert.Equal(0f, game.mainCamera.transform.position.x);
        Wait(1f);
        // Within a second the guiding board slides down to at most y 0.88 and repeats the level
        // goal. After 3.5 s in all, the first letter is at the spawn cell [0, 3].
        Assert.True(game.guidingKingSprite.transform.position.y <= 0.88f);
        Assert.Equal(game.targetScore.text, game.guidingKingText.text);
        Wait(2.5f);
        Assert.Equal("LetterMovementState", State);
        Assert.NotNull(data.lettersArray[0, 3]);
    }

    [Fact]
    public void TheFallingLetterDropsARowASecondAndFollowsSwipes()
    {
        Play(2);
        // Four queued letter objects are expected beside the falling one. Column 3 is the start
        // column: one left swipe gives 2, then two right swipes give 4.
        Assert.Equal(4, data.nextLettersGameObjectList.Count);
        int row = data.currentRow;
        Wait(1f);
        Assert.Equal(row + 1, data.currentRow);
        Swipe("left");
        Assert.Equal(2, data.currentColumn);
        Swipe("right");
        Swipe("right");
        Assert.Equal(4, data.currentColumn);
        // A down swipe lands the letter on the bottom row within half a second, and the next
        // letter starts again at row 0.
        Swipe("down");
        Wait(0.5f);
        Assert.NotNull(data.lettersArray[9, 4]);
        Assert.Equal(0, data.currentRow);
    }

    [Fact]
    public void ALandedLetterMakesAWordThatIsClearedAndScored()
    {
        Play(2);
        // Lay's first string fills row 9 and the next the row above, so "ca" sits at the bottom
        // with "d" over the "c". Dropping "t" in column 2 completes "cat", which scores 180 and
        // lets the "d" fall into row 9.
        Lay("ca", "d");
        Drop("t", 2);
        Assert.Equal("d..", Row(9).Substring(0, 3));
        Assert.Equal("180", data.scoreText.text);
        Assert.Equal("cat, +180pts", data.scorePopupText.text);
        Assert.Equal(1, Stats.ThreeLetterWordCount);
        Assert.Equal(1, Stats.WordsCount);
    }

    [Fact]
    public void AMetGoalEndsTheLevel()
    {
        // Level 19 starts with one letter left on its counter; the dropped "x" brings it to 0 and
        // the goal is met.
        Play(19);
        Assert.Equal("1", game.TextLetterCount.text);
        Lay(".orq");
        Drop("x", 0);
        Assert.Equal("0", game.TextLetterCount.text);
        Assert.Equal("LevelCompleteState", State);
    }

    [Fact]
    public void ACompletedLevelUnlocksTheNextOnTheMapAndIsSaved()
    {
        Play(1);
        // Seeding 1400 points means the 180 for "cat" gives 1580, which is stored for level 1 with
        // the level marked completed.
        data.scoreText.text = "1400";
        Lay("ca");
        Drop("t", 2);
        Wait(1f);
        Assert.Equal(2, Saved().PlayerLevelId);
        Assert.Contains(Saved().Levels, l => l.LevelId == 1 && l.LevelScore == 1580 && l.IsLevelCompleted);
        Assert.Equal(SpriteConst.levelTwoSpriteId, Button(2).GetComponent<tk2dSprite>().spriteId);
        Assert.True(data.shareBoardSprite.transform.position.y <= 0.88f);
        Assert.Equal("Level 1", data.textShareLevelId.text);
        Assert.Contains("Social.ReportScore", log.ToString());

        // Restarting reads the save back, so level 2 stays unlocked on the map.
        Start();
        Assert.Equal(SpriteConst.levelTwoSpriteId, Button(2).GetComponent<tk2dSprite>().spriteId);
    }

    [Fact]
    public void ABlockedSpawnCellEndsTheLevelAndTakesALife()
    {
        Play(2);
        // Filling column 3 from just under the falling letter to the bottom leaves no room below
        // the spawn cell, so the level is expected to end.
        for (int row = data.currentRow + 1; row <= 9; row++)
        {
            Put(row, 3, "q");
        }
        // Losing takes one of five lives, stores a refill target time and shows one clone of each
        // of the three achievement texts.
        Wait(4f);
        Assert.Equal("GameOverState", State);
        Assert.Equal("4", data.livesRemainingText.text);
        Assert.Equal(4, Saved().PlayerLives);
        Assert.True(Saved().targetDateTime > 0);
        Assert.True(game.gameOverScreen.transform.position.y <= 0.88f);
        Assert.Single(Engine.SceneObjects, o => o.name == "acheiveText(Clone)");
        Assert.Single(Engine.SceneObjects, o => o.name == "acheiveLetter(Clone)");
        Assert.Single(Engine.SceneObjects, o => o.name == "acheiveWords(Clone)");

        // Going back to the map destroys those clones.
        Click("playGame", "onPlayClicked");
        Wait(2f);
        Assert.DoesNotContain(Engine.SceneObjects, o => o.name.StartsWith("acheive") && o.name.EndsWith("(Clone)"));
    }

    [Fact]
    public void TheMenuPlayClearsTheBoardAndGoesBackToTheMap()
    {
        Play(2);
        // With the timer set to 90 s, one landed letter is expected to end the level.
        data.currentTimerTime = 90f;
        Swipe("down");
        Wait(1f);
        Assert.Equal("GameOverState", State);
        // Tiles laid on the game-over board must be gone after Play, and the camera, boards and
        // markers return to their map places for level 2.
        Lay("ab");
        Click("playGame", "onPlayClicked");
        Wait(2f);
        Assert.Null(data.lettersArray[9, 0]);
        Assert.Equal(-6.79f, game.mainCamera.transform.position.x);
        Assert.Equal(3.44f, game.gameOverScreen.transform.position.y);
        Assert.Equal(3.44f, data.shareBoardSprite.transform.position.y);
        Assert.Equal(Button(2).transform.position.x, data.cartSprite.transform.position.x);
        Assert.Equal(Button(2).transform.position.x, data.currentlevelSprite.transform.position.x);
        Assert.False(game.livesSprite.GetComponent<heartMovementScript>().enabled);
        Assert.False(storyDragScript.isDragLocked);
    }

    [Fact]
    public void ATappedPillClearsItsColumnAndPlayGoesOn()
    {
        Play(7);
        // Column 0 holds "^", "c" and "d" from the bottom up. Tapping the pill at [9, 0] clears
        // that column alone and leaves "t" at [8, 1]. A run with nothing to report returns an
        // empty string.
        Lay("^ab", "ct", "d");
        Assert.Equal(string.Empty, Program.Run(game, new[] { "tap", "9", "0" }));
        Wait(1f);
        Assert.Equal(".ab....", Row(9));
        Assert.Equal("t", data.lettersArray[8, 1].name);
        Assert.Equal("LetterMovementState", State);
        // After the clear, [9, 1] holds "a", which is not a pill, so the tap is refused with a
        // message.
        Assert.Equal("nothing to tap there\n", Program.Run(game, new[] { "tap", "9", "1" }));
    }

    [Fact]
    public void APillTutorialRunsOnceAndIsSavedAsShown()
    {
        // With tutorials unseen, level 7 opens the pill tutorial. It puts a "^" at [5, 3] and
        // draws column 3 at y 1.45 - row * 0.146, so row 2 sits at 1.158 and row 9 at 0.136.
        Prepare(7, tutorialsShown: false);
        Start();
        Choose(7);
        Assert.Equal("tutorialManagerState", State);
        Assert.Equal("^", data.lettersArray[5, 3].name);
        Assert.All(Enumerable.Range(2, 8), row => Assert.Equal(1.45f - row * 0.146f, data.lettersArray[row, 3].letterGameObject.transform.position.y, 0.01f));
        Wait(1f);
        // Tapping the tutorial pill clears column 3, records the tutorial as shown and moves on to
        // the guiding board.
        Program.Run(game, new[] { "tap", "5", "3" });
        Wait(1f);
        Assert.True(Stats.IsVerticalTutorialShowed);
        Assert.Equal("GuidingState", State);
        Assert.Equal("..........", Column(3));

        Wait(5f);
        Click("playGame", "onPlayClicked");
        Wait(2f);
        // A second choice of level 7 skips the tutorial because the flag is now saved.
        Choose(7);
        Assert.Equal("GuidingState", State);

        Prepare(16, tutorialsShown: false);
        Start();
        // Level 16's tutorial lays a 3 by 3 block drawn at x 0.36 + column * 0.37, from 1.10 in
        // column 2 to 1.84 in column 4. Each tile is level with its row's column-3 tile.
        Choose(16);
        for (int row = 0; row < 3; row++)
        {
            for (int column = 2; column < 5; column++)
            {
                Vector3 drawn = data.lettersArray[row, column].letterGameObject.transform.position;
                Assert.Equal(0.36f + column * 0.37f, drawn.x, 0.01f);
                Assert.Equal(data.lettersArray[row, 3].letterGameObject.transform.position.y, drawn.y, 0.01f);
            }
        }
    }

    [Fact]
    public void ATimedLevelCountsWhileNoBoardIsOverTheGame()
    {
        Play(7);
        Wait(5f);
        // The timer text is "0:0" plus the seconds, which only fits while they stay a single
        // digit, as the 4 to 9 range checks.
        Assert.Equal("0:0" + data.currentTimerTime, game.timerText.text);
        Assert.InRange(data.currentTimerTime, 4f, 9f);
        float counted = data.currentTimerTime;
        // Moving the game-over board onto the screen pauses the count.
        game.gameOverScreen.transform.position = new Vector3(0f, 1f, 0f);
        Wait(2f);
        Assert.Equal(counted, data.currentTimerTime);
    }

    [Fact]
    public void ALostLifeComesBackAfterHalfAnHour()
    {
        DateTime now = DateTime.Now;
        // Seconds since midnight, the unit the refill target is given in here.
        double seconds = now.Hour * 3600 + now.Minute * 60 + now.Second;
        // Three lives with a refill due 1200 s ahead. Within 1.5 s one life is restored and saved,
        // and the lives timer reads 20:00, or 19:59 or 19:58 if the clock ticked meanwhile.
        Prepare(2, lives: 3, targetDateTime: seconds + 1200);
        Start();
        Assert.Equal("3", data.livesRemainingText.text);
        Wait(1.5f);
        Assert.Equal("4", data.livesRemainingText.text);
        Assert.Equal(4, Saved().PlayerLives);
        Assert.Matches("^(20:00|19:5[89])$", game.livesSprite.GetComponent<LivesAndTimerScript>().livesTimerText.text);
    }

    [Fact]
    public void PauseTogglesTheTimeScale()
    {
        Start();
        // Pause sets Time.timeScale to 0, which freezes Time.time across a one-second wait; a
        // second click restores 1.
        Click("pauseButton", "onPause");
        Assert.Equal(0f, Time.timeScale);
        float time = Time.time;
        Wait(1f);
        Assert.Equal(time, Time.time);
        Click("pauseButton", "onPause");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheStoryScreensMoveTheCameraAndFollowTouches()
    {
        Start();
        Click("storyNext", "onNextClick");
        // Next moves the camera to 7.49 for the story screen. A touch at (160, 160) shows the
        // particles at x 8.49 while it lasts and hides them on release.
        Assert.Equal(7.49f, game.mainCamera.transform.position.x);
        Assert.True(Engine.SceneObjects.First(o => o.name == "gameLogo").activeSelf);
        Input.touches = new[] { new Touch { position = new Vector2(160f, 160f), phase = TouchPhase.Began } };
        Wait(0.1f);
        GameObject particles = Engine.SceneObjects.First(o => o.name == "particles");
        Assert.True(particles.activeSelf);
        Assert.Equal(8.49f, particles.transform.position.x, 3);
        Input.touches = new[] { new Touch { position = new Vector2(160f, 160f), phase = TouchPhase.Ended } };
        Wait(0.1f);
        Assert.False(particles.activeSelf);

        GameObject story = Engine.SceneObjects.First(o => o.name == "storyScreen");
        float y = story.transform.position.y;
        // An upward drag of the story screen raises it; once a level is clicked, the screen stays
        // put.
        Assert.Equal(string.Empty, Program.Run(game, new[] { "drag", "storyScreen", "300", "200" }));
        Wait(0.2f);
        Assert.True(story.transform.position.y > y);
        Click("levelOne", "onLevelClicked");
        y = story.transform.position.y;
        Wait(0.5f);
        Assert.Equal(y, story.transform.position.y);
    }

    [Fact]
    public void TheAnimationsMoveTheirObjects()
    {
        Start();
        // A full Horizontal axis sets the arrow hints moving. The later waits check slower
        // animations: the scale pulse within 2 s, the unlock power-up hidden by 32 s, and the
        // tutorial message grown to at least 2.42563 with its left arrow shown.
        Input.axes["Horizontal"] = 1f;
        Transform arrow = game.downArrow.transform;
        Transform right = game.rightArrow.transform;
        float arrowY = arrow.position.y, rightX = right.position.x;
        Wait(0.2f);
        Assert.NotEqual(arrowY, arrow.position.y);
        Assert.NotEqual(rightX, right.position.x);
        Assert.NotEqual(0f, Engine.SceneObjects.First(o => o.name == "sphere").transform.rotation.z);
        Wait(2f);
        Assert.NotEqual(1f, Engine.SceneObjects.First(o => o.name == "scaleAnimation").transform.localScale.x);
        Wait(30f);
        Assert.False(Engine.SceneObjects.First(o => o.name == "unlockPowerUp").activeSelf);

        game.tutorialMessageUp.gameObject.SetActive(true);
        Wait(20f);
        Assert.True(game.tutorialMessageUp.scale.x >= 2.42563f);
        Assert.True(game.leftArrow.gameObject.activeSelf);
        Assert.False(game.tutorialMessageUp.GetComponent<messagepopUpScript>().isAnimationRunning);
    }

    [Fact]
    public void GameServicesActivateAndAchievementCountsAreStored()
    {
        Start();
        Assert.Contains("g+ game service Activated", log.ToString());
        // The sixth count passed to AchievementStats is stored as HexaMasterCount.
        game.statsManager.updateAchievements(new AchievementStats(1, 2, 3, 4, 5, 6));
        Assert.Equal(6, Saved().AcStats.HexaMasterCount);
    }

    [Fact]
    public void TheHelpersSortWordsAndGiveLevelHints()
    {
        // Longer words sort first; "cat" and "dog", of equal length, keep their input order.
        Assert.Equal(new[] { "three", "cat", "dog", "at" }, GameData.sort(new[] { "cat", "at", "three", "dog" }));
        Assert.Equal("Try to make words with Letters having high points", new GuidingTextScript(21).GuidingText);
        // Level 41 has no hint text.
        Assert.Null(new GuidingTextScript(41).GuidingText);
    }

    [Fact]
    public void TheSmallGridSpawnsOneLetterAndEndsWhenItsEntryCellIsFull()
    {
        Start();
        // The small grid's static GameInitializer spawns one clone named A to F, then blocks
        // further spawns until canBeInstantiated is set again.
        Assert.Single(Engine.SceneObjects, o => o.name.EndsWith("(Clone)") && "ABCDEF".Contains(GameInitializer.currentLetter.name));
        Assert.False(GameInitializer.canBeInstantiated);
        // Marking cell [0, 2] taken and allowing a spawn fills the entry cell, which logs "Game
        // Over!".
        GameInitializer.gridArray[0, 2] = true;
        GameInitializer.canBeInstantiated = true;
        Wait(0.1f);
        Assert.Contains("Game Over!", log.ToString());
    }
}
