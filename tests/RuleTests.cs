/*
 * Checks the rules beneath the gameplay: where words are found and how they score, and what each
 * goal kind counts. It also covers how the save merges, how the letter queue is built and wraps,
 * where moves stop, what power-ups clear and when purchases are asked for. Most tests drive the
 * scene through GameTest's helpers, and Lay's first string fills row 9 with each later string the
 * row above. EachKindOfGoalCountsToItsTarget instead calls LevelsAndRulesScript directly,
 * resetting it before each word list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.scripts.GameStatsScripts;
using Assets.scripts.States;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void WordsAreFoundInTheLandedRowAndColumnLongestFirstAndStopAtPowerUps()
    {
        Play(2);
        Clear();
        // "dog" on the bottom row is found from the landed cell [9, 2] and cleared.
        Lay("dog");
        Land(9, 2);
        Assert.Equal(".......", Row(9));

        // Stacked from row 9 up, column 0 reads "cat" from top to bottom, and landing on its top
        // cell clears it.
        Lay("t", "a", "c");
        Land(7, 0);
        Assert.Equal("..........", Column(0));

        // The "^" splits the row into "cat" and "dog"; both are cleared while the pill stays.
        Lay("cat^dog");
        Land(9, 6);
        Assert.Equal("...^...", Row(9));

        Clear();
        // Only the longest word in "carts" counts, for 400 points.
        Lay("carts");
        Land(9, 4);
        Assert.Equal(".......", Row(9));
        Assert.Equal("400", data.scoreText.text);

        Clear();
        // Landing at [7, 0] finds "tab" along row 7 and "toe" down column 0, clearing both for 240
        // and leaving the "q" tiles.
        Lay("eqq", "oqq", "tab");
        Land(7, 0);
        Assert.Equal("...", Row(7).Substring(0, 3));
        Assert.Equal("qq", Row(9).Substring(1, 2));
        Assert.Equal("240", data.scoreText.text);

        Clear();
        // "dox" is not a word, so nothing clears or scores.
        Lay("dox");
        Land(9, 2);
        Assert.Equal("dox....", Row(9));
        Assert.Equal("0", data.scoreText.text);

        Clear();
        // With "*" at the bottom, clearing "cat" above it leaves a "()" tile in the bottom cell.
        Lay("*", "t", "a", "c");
        Land(6, 0);
        Assert.Equal(".........()", Column(0));
    }

    [Fact]
    public void AClearedWordScoresAndTheTilesAboveDropIntoASecondWord()
    {
        Play(2);
        Clear();
        // Clearing "dog" on row 9 drops "cat" into it, which clears in turn, and "q" ends at the
        // bottom. The score is (2 + 1 + 3) * 3 * 10 + (4 + 1 + 1) = 186 over two three-letter
        // words.
        Lay("dog", "cat", "q");
        Land(9, 2);
        Assert.Equal("q......", Row(9));
        Assert.Equal(".......", Row(8));
        Assert.Equal((2 + 1 + 3) * 3 * 10 + (4 + 1 + 1) + "", data.scoreText.text);
        Assert.Equal(2, Stats.ThreeLetterWordCount);
        Assert.Equal(2, Stats.WordsCount);
    }

    [Fact]
    public void EachKindOfGoalCountsToItsTarget()
    {
        Start();
        LevelsAndRulesScript rules = game.levelsRef;
        // Resets the rules to the given level and feeds the words one by one; the result is the
        // completion check after the last word.
        Func<int, string[], bool> play = (level, words) =>
        {
            rules.setIsCompleted(false);
            rules.setLevelId(level);
            rules.initPlayerStateInfo();
            bool done = false;
            foreach (string word in words)
            {
                rules.setCurrentWord(word);
                done = rules.isLevelCompleted();
            }
            return done;
        };

        // Level 2 needs a score of 2000: 1999 fails, while 2000 passes and moves the level id to
        // 3.
        data.scoreText.text = "1999";
        Assert.False(play(2, new[] { "x" }));
        data.scoreText.text = "2000";
        Assert.True(play(2, new[] { "x" }));
        Assert.Equal(3, rules.getLevelId());

        // Level 4 needs 15 three-letter words, level 9 six words, level 15 ten words each of three
        // and four letters, and level 16 eight each of three, four and five letters. One word
        // short fails each level.
        Assert.False(play(4, Enumerable.Repeat("cat", 14).ToArray()));
        Assert.True(play(4, Enumerable.Repeat("cat", 15).ToArray()));
        Assert.Equal("0", game.TextLetterCount1.text);

        Assert.False(play(9, new[] { "tea", "ten", "dog", "toe", "tab" }));
        Assert.True(play(9, new[] { "tea", "ten", "dog", "toe", "tab", "tar" }));

        string[] threes = Enumerable.Repeat("cat", 10).ToArray(), fours = Enumerable.Repeat("cart", 10).ToArray();
        Assert.False(play(15, threes.Concat(fours.Skip(1)).ToArray()));
        Assert.True(play(15, threes.Concat(fours).ToArray()));
        Assert.Equal("0", game.TextLetterCount2.text);

        string[] all = threes.Take(8).Concat(fours.Take(8)).ToArray();
        Assert.False(play(16, all.Concat(Enumerable.Repeat("carts", 7)).ToArray()));
        Assert.True(play(16, all.Concat(Enumerable.Repeat("carts", 8)).ToArray()));

        // Level 7 is a timed score level; 1500 meets it, and the timer then shows 0:00.
        data.scoreText.text = "1500";
        Assert.True(play(7, new[] { "x" }));
        Assert.True(game.TimerTargetObject.activeSelf);
        Assert.Equal("0:00", game.timerText.text);

        // Level 40 needs two seven-letter words, and completing it sets the level id back to 1.
        Assert.False(play(40, new[] { "pasting" }));
        Assert.True(play(40, new[] { "pasting", "leaning" }));
        Assert.Equal(1, rules.getLevelId());
    }

    [Fact]
    public void TheSaveMergesHigherLevelsAndKeepsLivesForTheSavedLevelOnly()
    {
        Start();
        GameStatsManager stats = game.statsManager;
        Func<int, int, GameStatsDto> dto = (level, lives) => new GameStatsDto(level, "", "", "", true, false, false, false, new AchievementStats(),
            new List<LevelsDto> { new LevelsDto(level, 0, false, new List<HighScoresDto>()) }, lives, 0d, 0, 0, 0, 0, 0);

        data.scoreText.text = "700";
        // The score of 700 is saved to level 1 as completed while the save moves on to level 3.
        stats.saveGameState(dto(3, 5));
        Assert.Equal(3, Saved().PlayerLevelId);
        Assert.True(Saved().IsTutorialShowed);
        Assert.Contains(Saved().Levels, l => l.LevelId == 1 && l.LevelScore == 700 && l.IsLevelCompleted);
        int levels = Saved().Levels.Count;

        // A save for a lower level neither lowers the player's level nor adds level entries.
        stats.saveGameState(dto(2, 5));
        Assert.Equal(3, Saved().PlayerLevelId);
        Assert.Equal(levels, Saved().Levels.Count);

        // Lives are stored only from a save for the player's current level, 3, so level 2's one
        // life is ignored and level 3's two are kept.
        stats.saveLives(dto(2, 1));
        Assert.Equal(5, Saved().PlayerLives);
        stats.saveLives(dto(3, 2));
        Assert.Equal(2, Saved().PlayerLives);

        Start();
        Assert.Equal(3, game.levelsRef.getLevelId());
        Assert.Equal("2", data.livesRemainingText.text);

        // 100 words and 10 six-letter words earn the first-100 and six-letter achievements, but
        // not the 250-word or five-letter ones.
        Stats.WordsCount = 100;
        Stats.SixLetterWordCount = 10;
        game.statsManager.checkAchievements();
        Assert.Contains("FIRST_100_WORDS", log.ToString());
        Assert.Contains("SIX_LETTER_WORD_MASTER", log.ToString());
        Assert.DoesNotContain("FIRST_250_WORDS", log.ToString());
        Assert.DoesNotContain("FIVE_LETTER_WORD_MASTER", log.ToString());
    }

    [Fact]
    public void TheLetterQueueGrowsWithPowerUpsAndItsWindowWraps()
    {
        // Each entry holds a level id, then three extra counts added to the 570 base; level 16
        // gives 570 + 15 = 585. "^" and "()" may each appear up to four times more than their
        // count.
        foreach (int[] level in new[] { new[] { 6, 0, 0, 0 }, new[] { 7, 5, 0, 0 }, new[] { 10, 5, 5, 0 }, new[] { 16, 5, 5, 5 } })
        {
            Prepare(level[0]);
            Start();
            game.OnLevelSelected(Button(level[0]));
            List<GameData.letter> queue = data.nextLettersList;
            Assert.Equal(83 * 6 + 16 + 56 + level[1] + level[2] + level[3], queue.Count);
            Assert.InRange(queue.Count(l => l.name == "^"), level[1], level[1] + 4);
            Assert.InRange(queue.Count(l => l.name == "()"), level[3], level[3] + 4);
            // The last four letters repeat the first four, so the preview window can wrap.
            Assert.Equal(queue.Take(4), queue.Skip(queue.Count - 4));
        }

        // Starting the window at the last four letters wraps it back to indexes 0 to 4.
        InstantiateState.startIndex = data.nextLettersList.Count - 4;
        InstantiateState.getInstance(game);
        Assert.Equal(0, InstantiateState.startIndex);
        Assert.Equal(4, InstantiateState.endIndex);
    }

    [Fact]
    public void SidewaysMovesStopAtEdgesAndNeighboursAndHighSwipesAreIgnored()
    {
        Play(2);
        // Tiles in column 2, beside the falling letter and one row below it, block a left move
        // from column 3; four right swipes stop at the edge, column 6.
        Put(data.currentRow, 2, "q");
        Put(data.currentRow + 1, 2, "q");
        Swipe("left");
        Assert.Equal(3, data.currentColumn);
        for (int i = 0; i < 4; i++)
        {
            Swipe("right");
        }
        Assert.Equal(6, data.currentColumn);

        // A swipe from x 240 to 140 made at y 400 leaves the column unchanged.
        Input.touches = new[] { new Touch { position = new Vector2(240f, 400f), phase = TouchPhase.Began } };
        Engine.Step(Program.FrameStep);
        Input.touches = new[] { new Touch { position = new Vector2(140f, 400f), phase = TouchPhase.Ended } };
        Engine.Step(Program.FrameStep);
        Assert.Equal(6, data.currentColumn);
    }

    [Fact]
    public void PowerUpsClearTheirRowColumnOrBlockAroundTheFallingLetter()
    {
        Play(10);
        int row = data.currentRow;
        // Tapping the "=" at [9, 1] clears row 9, the "q" above falls into it, and the falling
        // letter stays in column 3.
        Lay("a=bc", "q");
        Program.Run(game, new[] { "tap", "9", "1" });
        Wait(0.6f);
        Assert.Equal("q......", Row(9));
        Assert.Equal("LetterMovementState", State);
        Assert.Equal(3, data.currentColumn);

        // The "*" at [8, 2] clears the 3 by 3 block of rows 7 to 9 and columns 1 to 3, while
        // column 4 keeps its "q" tiles.
        Lay(".qqqq", ".q*qq", ".qqqq");
        Program.Run(game, new[] { "tap", "8", "2" });
        Wait(0.6f);
        Assert.Equal("q...q", Row(9).Substring(0, 5));
        Assert.Equal("....q", Row(8).Substring(0, 5));
        Assert.Equal("....q", Row(7).Substring(0, 5));

        Clear();
        Switch(InstantiateState.getInstance(game));
        // A "^" below the falling letter clears column 3 with that letter in it. The destroyed
        // object then compares equal to null through Unity's overload, and a new letter is
        // spawned.
        Lay("...^", "...q");
        Engine.Step(Program.FrameStep);
        GameObject falling = data.currentLetter;
        Program.Run(game, new[] { "tap", "9", "3" });
        Wait(0.6f);
        Assert.True(falling == null);
        Assert.Equal("..", Column(3).Substring(8));
        Assert.NotSame(falling, data.currentLetter);

        Clear();
        Switch(InstantiateState.getInstance(game));
        falling = data.currentLetter;
        row = data.currentRow;
        // The new falling letter starts in column 3 between "ca" and "t"; clearing column 6 below
        // it leaves the letter and its row untouched.
        Put(row, 1, "c");
        Put(row, 2, "a");
        Put(row, 4, "t");
        for (int below = row; below < 9; below++)
        {
            Put(below, 6, "q");
        }
        Put(9, 6, "^");
        Program.Run(game, new[] { "tap", "9", "6" });
        Wait(0.6f);
        Assert.Same(falling, data.currentLetter);
        Assert.Equal("ca", Row(row).Substring(1, 2));
    }

    [Fact]
    public void PurchasesStayUnpaidAndOnlyZeroLivesAskForThePack()
    {
        List<string> refused = new List<string>();
        Action<string> refuse = product => refused.Add(product);
        // getInstance is expected to report one failed purchase of "test_lives_unmanaged". The
        // handler is removed in finally because the event is static and would otherwise catch
        // later tests' failures.
        IABAndroid.purchaseFailedEvent += refuse;
        try
        {
            IAPurchaseManager.getInstance();
            Assert.Equal(new[] { "test_lives_unmanaged" }, refused);

            Prepare(2, lives: 1);
            Start();
            // With one life left, the lives button asks for nothing; at "0" it asks for the pack
            // again, which fails a second time.
            Click("livesSprite", "onLivesClicked");
            Assert.Single(refused);
            data.livesRemainingText.text = "0";
            Click("livesSprite", "onLivesClicked");
            Assert.Equal(2, refused.Count);
        }
        finally
        {
            IABAndroid.purchaseFailedEvent -= refuse;
        }
    }
}
