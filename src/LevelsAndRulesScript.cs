/*
 * Tracks which of 40 word-game levels the player is on, shows that level's target on the HUD held
 * by GameStateManagr.managerInstance, and decides after each submitted word whether the target is
 * met. initPlayerStateInfo turns playerLevelId into a check name, resets and fills the target
 * widgets, and empties every word tally. setCurrentWord then stores the latest word, and
 * isLevelCompleted uses the check name to run one per-level check. That check reads either the
 * displayed score text or currentWord, updates a tally and a remaining-count label, and sets
 * isCompleted. When isCompleted is true, isLevelCompleted also moves playerLevelId to the next
 * level, wrapping from 40 back to 1; getLevelTarget gives the target sentence for a level sprite,
 * and onPause toggles the global time scale.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity component whose level, tallies and completion flag are instance fields, so they belong to
/// the scene object this script is attached to.
/// </summary>
public class LevelsAndRulesScript : MonoBehaviour {

	/// <summary>
	/// Result of the latest completion check, read and returned by isLevelCompleted and also
	/// settable through setIsCompleted. initPlayerStateInfo does not change it, so it keeps its
	/// value when a new level is set up.
	/// </summary>
	bool isCompleted;
	/// <summary>
	/// Returned by isGameOver; no method in this class assigns it.
	/// </summary>
	bool gameOver;

	/// <summary>
	/// Per-level word tallies: each check appends the qualifying word and compares Count with the
	/// level target. The lists are shared across levels (threeLetterWords serves levels 4, 15, 16,
	/// 24, 35 and 36), which is why initPlayerStateInfo clears them all on every level setup. Words
	/// are not checked for duplicates, so the same word submitted twice counts twice.
	/// </summary>
	private List<string> fourLetterWords = new List<string>();
	private List<string> wordsInAMinute = new List<string>();
	private List<string> fiveLetterWords = new List<string>();
	private List<string> sixLetterWords = new List<string>();
	private List<string> sevenLetterWords = new List<string>();
	private List<string> threeLetterWords = new List<string>();
	/// <summary>
	/// Tallies for words starting with one lowercase letter, filled by the letter levels: t for 9,
	/// b for 10, o for 11, m for 20, a for 29, f for 30, s for 31 and r for 38.
	/// </summary>
	private List<string> tLetterWords = new List<string>();
	private List<string> bLetterWords = new List<string>();
	private List<string> oLetterWords = new List<string>();
	private List<string> mLetterWords = new List<string>();
	private List<string> aLetterWords = new List<string>();
	private List<string> fLetterWords = new List<string>();
	private List<string> sLetterWords = new List<string>();
	private List<string> rLetterWords = new List<string>();
	/// <summary>
	/// Public and emptied by initPlayerStateInfo along with the word tallies; no check in this
	/// class adds to it.
	/// </summary>
	public List<string> woodPlanks = new List<string>();



	//This is to keep track of the player's level and its completion so it can load the next level.
	private int playerLevelId = -1;
	
	/// <summary>
	/// Chooses which completion check isLevelCompleted runs. The initial "nil" matches none of the
	/// names, so until initPlayerStateInfo has run with a level id from 1 to 40, isLevelCompleted
	/// runs no check and only reports the existing isCompleted.
	/// </summary>
	private string levelCompletionState = "nil";
	
	/// <summary>
	/// Latest word, set through setCurrentWord before isLevelCompleted is called. It starts empty,
	/// so both the StartsWith letter tests and the length tests fail on it and add nothing.
	/// </summary>
	private string currentWord = string.Empty;
	
	/// <summary>
	/// Runs the check for the current level and, on success, advances the level id. The chain
	/// compares levelCompletionState with each name set in initPlayerStateInfo; the strings must
	/// match exactly, including the spelling "levelFourtyCompletion" for level 40, or no check
	/// runs. Most checks leave isCompleted unchanged when the word does not qualify, so the
	/// returned value can come from an earlier word.
	/// </summary>
	public bool isLevelCompleted(){
		// Guards the chain, though "nil" and every level name assigned in this class are
		// non-empty, so it passes for all of them.
		if(levelCompletionState.Length>0)
		{
			if(levelCompletionState.Equals("levelOneCompletion"))	
			{
				levelOneCompletion();
			}

			else if(levelCompletionState.Equals("levelTwoCompletion"))	
			{
				levelTwoCompletion();
			}
			else if(levelCompletionState.Equals("levelThreeCompletion"))	
			{
				levelThreeCompletion();
			}
			else if(levelCompletionState.Equals("levelFourCompletion"))	
			{
				levelFourCompletion();
			}
			else if(levelCompletionState.Equals("levelFiveCompletion"))	
			{
				levelFiveCompletion();
			}
			else if(levelCompletionState.Equals("levelSixCompletion"))	
			{
				levelSixCompletion();
			}

			else if(levelCompletionState.Equals("levelSevenCompletion"))	
			{
				levelSevenCompletion();
			}
			
			else if(levelCompletionState.Equals("levelEightCompletion"))	
			{
				levelEightCompletion();
			}
			else if(levelCompletionState.Equals("levelNineCompletion"))	
			{
				levelNineCompletion();
			}
			else if(levelCompletionState.Equals("levelTenCompletion"))	
			{
				levelTenCompletion();
			}
			else if(levelCompletionState.Equals("levelElevenCompletion"))	
			{
				levelElevenCompletion();
			}
			else if(levelCompletionState.Equals("levelTwelveCompletion"))	
			{
				levelTwelveCompletion();
			}

			else if(levelCompletionState.Equals("levelThirteenCompletion"))	
			{
				levelThirteenCompletion();
			}
			
			else if(levelCompletionState.Equals("levelFourteenCompletion"))	
			{
				levelFourteenCompletion();
			}
			else if(levelCompletionState.Equals("levelFifteenCompletion"))	
			{
				levelFifteenCompletion();
			}
			else if(levelCompletionState.Equals("levelSixteenCompletion"))	
			{
				levelSixteenCompletion();
			}
			else if(levelCompletionState.Equals("levelSeventeenCompletion"))	
			{
				levelSeventeenCompletion();
			}
			else if(levelCompletionState.Equals("levelEighteenCompletion"))	
			{
				levelEighteenCompletion();
			}

			else if(levelCompletionState.Equals("levelNineteenCompletion"))	
			{
				levelNineteenCompletion();
			}
			
			else if(levelCompletionState.Equals("levelTwentyCompletion"))	
			{
				levelTwentyCompletion();
			}
			else if(levelCompletionState.Equals("levelTwentyOneCompletion"))	
			{
				levelTwentyOneCompletion();
			}
			else if(levelCompletionState.Equals("levelTwentyTwoCompletion"))	
			{
				levelTwentyTwoCompletion();
			}
			else if(levelCompletionState.Equals("levelTwentyThreeCompletion"))	
			{
				levelTwentyThreeCompletion();
			}
			else if(levelCompletionState.Equals("levelTwentyFourCompletion"))	
			{
				levelTwentyFourCompletion();
			}

			else if(levelCompletionState.Equals("levelTwentyFiveCompletion"))	
			{
				levelTwentyFiveCompletion();
			}
			
			else if(levelCompletionState.Equals("levelTwentySixCompletion"))	
			{
				levelTwentySixCompletion();
			}
			else if(levelCompletionState.Equals("levelTwentySevenCompletion"))	
			{
				levelTwentySevenCompletion();
			}
			else if(levelCompletionState.Equals("levelTwentyEightCompletion"))	
			{
				levelTwentyEightCompletion();
			}
			else if(levelCompletionState.Equals("levelTwentyNineCompletion"))	
			{
				levelTwentyNineCompletion();
			}

			else if(levelCompletionState.Equals("levelThirtyCompletion"))	
			{
				levelThirtyCompletion();
			}
			
			else if(levelCompletionState.Equals("levelThirtyOneCompletion"))	
			{
				levelThirtyOneCompletion();
			}
			else if(levelCompletionState.Equals("levelThirtyTwoCompletion"))	
			{
				levelThirtyTwoCompletion();
			}
			else if(levelCompletionState.Equals("levelThirtyThreeCompletion"))	
			{
				levelThirtyThreeCompletion();
			}
			else if(levelCompletionState.Equals("levelThirtyFourCompletion"))	
			{
				levelThirtyFourCompletion();
			}

			else if(levelCompletionState.Equals("levelThirtyFiveCompletion"))	
			{
				levelThirtyFiveCompletion();
			}
			
			else if(levelCompletionState.Equals("levelThirtySixCompletion"))	
			{
				levelThirtySixCompletion();
			}
			else if(levelCompletionState.Equals("levelThirtySevenCompletion"))	
			{
				levelThirtySevenCompletion();
			}
			else if(levelCompletionState.Equals("levelThirtyEightCompletion"))	
			{
				levelThirtyEightCompletion();
			}
			else if(levelCompletionState.Equals("levelThirtyNineCompletion"))	
			{
				levelThirtyNineCompletion();
			}

			else if(levelCompletionState.Equals("levelFourtyCompletion"))	
			{
				levelFourtyCompletion();
			}

		}

		// The id advances on every call that finds isCompleted true. Calling this twice without
		// isCompleted being reset moves the id forward twice: id 12 completes and becomes 13, and
		// a second call with the flag still true makes it 14.
		if(isCompleted) 
		{
			Debug.Log("isCompleted is true. and id is "+ playerLevelId);
	        // Ids 1 to 39 move up by one and 40 wraps back to 1. An id below 1, such as the
	        // initial -1, also takes the +1 branch and becomes 0, which initPlayerStateInfo does
	        // not map to any level.
	        if (playerLevelId<40) 
	        {	
				playerLevelId = playerLevelId+1;
				Debug.Log("moving to level #"+ playerLevelId);
	        }
	        else
	        {	
	        	Debug.Log("gameCompleted, restarting fromlevel 1");
				// Only the id changes here; the check name, widgets and tallies follow it once
				// initPlayerStateInfo is run for the new id.
				playerLevelId = 1 ;
	        }
		}
		else
		{	
			Debug.Log("isCompleted is false.");
			Debug.Log("Level Not Completed yet...!!");
		}
		// Returns the flag as it stood after the check, while the id may already point at the next
		// level.
		return isCompleted;
	}

	/// <summary>
	/// Lets callers clear or force the flag directly, for example to false before a new level,
	/// since initPlayerStateInfo leaves it as it is.
	/// </summary>
	public void setIsCompleted(bool completed)
	{
		isCompleted = completed;
	}

	public bool getIsCompleted()
	{
		return isCompleted;
	}

	/// <summary>
	/// Sets up the level stored in playerLevelId: it picks the matching check name, resets all
	/// target widgets, shows the widget set for that level with its starting target, and finally
	/// empties every tally. Ids outside 1 to 40 match no branch, so levelCompletionState and the
	/// widgets stay as they were while the tallies are still cleared.
	/// </summary>
	public void initPlayerStateInfo(){
		// Each branch calls resetTargetViews before a show method, because reset turns
		// objectiveText on and hides everything else. The show method then hides objectiveText
		// again and turns on only its own widgets, while score-only levels skip the show call and
		// write the target score into objectiveText.
		if(playerLevelId == 38){
			levelCompletionState = "levelThirtyEightCompletion";	
			resetTargetViews();
			// Letter levels pass the required count as text plus the sprite for the letter; the
			// matching check later counts down from this number in TextLetterCount.
			showLetterCountView("3", SpriteConst.rSprite);
		}else if(playerLevelId == 39){
			levelCompletionState = "levelThirtyNineCompletion";	
			resetTargetViews();
			showLetterCountView("1", SpriteConst.zSprite);
		}else if(playerLevelId == 40){
			levelCompletionState = "levelFourtyCompletion";	
			resetTargetViews();
			// Start values here must match the targets in the checks: level 40 starts at "2", and
			// levelFourtyCompletion counts down from 2.
			showOneWordView("2", SpriteConst.sevenLetterWord);
		}
		else if(playerLevelId == 37){
			levelCompletionState = "levelThirtySevenCompletion";	
			resetTargetViews();
			showOneWordView("5", SpriteConst.sixLetterWord);
		}else if(playerLevelId == 36){
			levelCompletionState = "levelThirtySixCompletion";	
			resetTargetViews();
			// Three counters start at 10 each, matching the caps of 10 in
			// levelThirtySixCompletion. Slot 1 tracks three-letter words, slot 2 four-letter words
			// and slot 3 five-letter words.
			showThreeWordView("10", "10", "10", SpriteConst.threeLetterWord, SpriteConst.fourLetterWord, SpriteConst.fiveLetterWord);
		}else if(playerLevelId == 35){
			levelCompletionState = "levelThirtyFiveCompletion";	
			resetTargetViews();
			showTwoWordView("15", "15", SpriteConst.threeLetterWord , SpriteConst.fourLetterWord);
		}else if(playerLevelId == 34){
			levelCompletionState = "levelThirtyFourCompletion";
			resetTargetViews();
			// Score levels show their target in objectiveText; levelThirtyFourCompletion checks
			// the same 6000.
			GameStateManagr.managerInstance.objectiveText.text = "6000";
		}else if(playerLevelId == 33){
			levelCompletionState = "levelThirtyThreeCompletion";	
			resetTargetViews();
			showOneWordView("15", SpriteConst.fiveLetterWord);
		}else if(playerLevelId == 32){
			levelCompletionState = "levelThirtyTwoCompletion";
			resetTargetViews();
			GameStateManagr.managerInstance.objectiveText.text = "5000";
		}else if(playerLevelId == 31){
			levelCompletionState = "levelThirtyOneCompletion";	
			resetTargetViews();
			showLetterCountView("5", SpriteConst.sSprite);
		}else if(playerLevelId == 30){
			levelCompletionState = "levelThirtyCompletion";	
			resetTargetViews();
			showLetterCountView("5", SpriteConst.fSprite);
		}else if(playerLevelId == 29){
			levelCompletionState = "levelTwentyNineCompletion";	
			resetTargetViews();
			showLetterCountView("5", SpriteConst.aSprite);
		}else if(playerLevelId == 28){
			levelCompletionState = "levelTwentyEightCompletion";	
			resetTargetViews();
			// Timer levels show the timer widget set to "0:00" and keep objectiveText visible for
			// the target score, here 1500.
			showTimerTargetView("0:00");
			GameStateManagr.managerInstance.objectiveText.text = "1500";
		}else if(playerLevelId == 27){
			levelCompletionState = "levelTwentySevenCompletion";
			resetTargetViews();
			showTimerTargetView("0:00");
			GameStateManagr.managerInstance.objectiveText.text = "1000";
		}else if(playerLevelId == 26){
			levelCompletionState = "levelTwentySixCompletion";	
			resetTargetViews();
			showOneWordView("15", SpriteConst.fiveLetterWord);
		}else if(playerLevelId == 25){
			levelCompletionState = "levelTwentyFiveCompletion";	
			resetTargetViews();
			showOneWordView("20", SpriteConst.fourLetterWord);
		}else if(playerLevelId == 24){
			levelCompletionState = "levelTwentyFourCompletion";	
			resetTargetViews();
			showOneWordView("20", SpriteConst.threeLetterWord);
		}else if(playerLevelId == 23){
			levelCompletionState = "levelTwentyThreeCompletion";	
			resetTargetViews();
			GameStateManagr.managerInstance.objectiveText.text = "4000";
		}else if(playerLevelId == 22){
			levelCompletionState = "levelTwentyTwoCompletion";
			resetTargetViews();
			GameStateManagr.managerInstance.objectiveText.text = "3500";
		}else if(playerLevelId == 21){
			levelCompletionState = "levelTwentyOneCompletion";	
			resetTargetViews();
			GameStateManagr.managerInstance.objectiveText.text = "3000";
		}else if(playerLevelId == 20){
			levelCompletionState = "levelTwentyCompletion";	
			resetTargetViews();
			showLetterCountView("3", SpriteConst.mSprite);
		}else if(playerLevelId == 19){
			levelCompletionState = "levelNineteenCompletion";	
			resetTargetViews();
			showLetterCountView("1", SpriteConst.xSprite);
		}else if(playerLevelId == 18){
			levelCompletionState = "levelEighteenCompletion";	
			resetTargetViews();
			showOneWordView("1", SpriteConst.sevenLetterWord);
		}else if(playerLevelId == 17){
			levelCompletionState = "levelSeventeenCompletion";
			resetTargetViews();
			showOneWordView("3", SpriteConst.sixLetterWord);
		}else if(playerLevelId == 16){
			levelCompletionState = "levelSixteenCompletion";	
			resetTargetViews();
			showThreeWordView("8", "8", "8", SpriteConst.threeLetterWord, SpriteConst.fourLetterWord, SpriteConst.fiveLetterWord);
		}else if(playerLevelId == 15){
			levelCompletionState = "levelFifteenCompletion";	
			resetTargetViews();
			showTwoWordView("10", "10", SpriteConst.threeLetterWord , SpriteConst.fourLetterWord);
		}else if(playerLevelId == 14){
			levelCompletionState = "levelFourteenCompletion";	
			resetTargetViews();
			GameStateManagr.managerInstance.objectiveText.text = "5000";
		}else if(playerLevelId == 13){
			levelCompletionState = "levelThirteenCompletion";	
			resetTargetViews();
			showOneWordView("10", SpriteConst.fiveLetterWord);
		}else if(playerLevelId == 12){
			levelCompletionState = "levelTwelveCompletion";
			resetTargetViews();
			GameStateManagr.managerInstance.objectiveText.text = "4000";
		}else if(playerLevelId == 11){
			levelCompletionState = "levelElevenCompletion";	
			resetTargetViews();
			showLetterCountView("5", SpriteConst.oSprite);
		}else if(playerLevelId == 10){
			levelCompletionState = "levelTenCompletion";	
			resetTargetViews();
			showLetterCountView("5", SpriteConst.bSprite);
		}else if(playerLevelId == 9){
			levelCompletionState = "levelNineCompletion";	
			resetTargetViews();
			showLetterCountView("5", SpriteConst.tSprite);
		}else if(playerLevelId == 8){
			levelCompletionState = "levelEightCompletion";	
			resetTargetViews();
			showTimerTargetView("0:00");
			GameStateManagr.managerInstance.objectiveText.text = "2000";
		}else if(playerLevelId == 7){
			levelCompletionState = "levelSevenCompletion";	
			resetTargetViews();
			showTimerTargetView("0:00");
			GameStateManagr.managerInstance.objectiveText.text = "1500";
		}else if(playerLevelId == 6){
			levelCompletionState = "levelSixCompletion";	
			resetTargetViews();
			showOneWordView("15", SpriteConst.fourLetterWord);
		}else if(playerLevelId == 5){
			levelCompletionState = "levelFiveCompletion";	
			resetTargetViews();
			showOneWordView("10", SpriteConst.fourLetterWord);
		}else if(playerLevelId == 4){
			levelCompletionState = "levelFourCompletion";	
			resetTargetViews();
			showOneWordView("15", SpriteConst.threeLetterWord);
		}else if(playerLevelId == 3){
			levelCompletionState = "levelThreeCompletion";
			resetTargetViews();
			GameStateManagr.managerInstance.objectiveText.text = "2500";
		}else if(playerLevelId == 2){
			levelCompletionState = "levelTwoCompletion";
			resetTargetViews();
			GameStateManagr.managerInstance.objectiveText.text = "2000";
		}else if(playerLevelId == 1){
	        levelCompletionState = "levelOneCompletion";	
			resetTargetViews();
			GameStateManagr.managerInstance.objectiveText.text = "1500";
		}
		// Clearing after the view setup means every level starts its tallies at zero, even when
		// the previous level left a list partly filled.
		threeLetterWords.Clear();
		fourLetterWords.Clear();
		wordsInAMinute.Clear();
		fiveLetterWords.Clear();
		sixLetterWords.Clear();
		sevenLetterWords.Clear();
		tLetterWords.Clear();
		bLetterWords.Clear();
		oLetterWords.Clear();
		mLetterWords.Clear();
		aLetterWords.Clear();
		fLetterWords.Clear();
		sLetterWords.Clear();
		rLetterWords.Clear();
		woodPlanks.Clear();
	}
	
	/// <summary>
	/// Score levels parse the on-screen score text with Convert.ToInt32. A null text gives 0, and
	/// any non-numeric text, including an empty string, throws FormatException. The comparison is
	/// &gt;=, so a score of exactly 1500 already passes.
	/// </summary>
	public void levelOneCompletion() {
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		Debug.Log("levelOneCompletion" + score);
		if(score >= 1500)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}
	
	/// <summary>
	/// Score check with a threshold of 2000. Unlike the word levels it sets isCompleted on every
	/// call, true or false, from the current score alone.
	/// </summary>
	public void levelTwoCompletion() {
		Debug.Log("levelTwoCompletion");
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		if(score >= 2000)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}

	/// <summary>
	/// Threshold 2500, matching the "2500" written by initPlayerStateInfo for level 3.
	/// </summary>
	public void levelThreeCompletion() {
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		if(score >= 2500)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}
	
	/// <summary>
	/// Word-length levels count only words of exactly the target length; other words leave both the
	/// tally and isCompleted untouched. Completion uses ==, so it is true only while Count equals
	/// 15, and a sixteenth three-letter word sets it back to false.
	/// </summary>
	public void levelFourCompletion() {
		if(currentWord.Length == 3)
		{
			threeLetterWords.Add(currentWord);
			Debug.Log("threeLetterWords Count = " + threeLetterWords.Count);
			if(threeLetterWords.Count == 15)
			{
				Debug.Log("threeLetterWords Count is 15");
				isCompleted = true;
			}else{
				Debug.Log("threeLetterWords Count is not 15");
				isCompleted = false;
			}
			// Keeps the label from going negative: at Count 15 it shows 0, and at Count 16 the
			// difference is -1, so the label is left at 0.
			if((15 - threeLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount1.text = (15 - threeLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Four-letter words with a target of 10. For example, after 7 words the label reads 3 and
	/// isCompleted is false.
	/// </summary>
	public void levelFiveCompletion() {
		if(currentWord.Length == 4)
		{
			fourLetterWords.Add(currentWord);
			Debug.Log("fourLetterWords Count = " + fourLetterWords.Count);
			if(fourLetterWords.Count == 10)
			{
				Debug.Log("fourLetterWords Count is 10");
				isCompleted = true;
			}else{
				Debug.Log("fourLetterWords Count is not 10");
				isCompleted = false;
			}
			if((10 - fourLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount1.text = (10 - fourLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Four-letter words with a target of 15. It shares fourLetterWords with level 5 and relies on
	/// initPlayerStateInfo emptying that list between levels.
	/// </summary>
	public void levelSixCompletion() {
		if(currentWord.Length == 4)
		{
			fourLetterWords.Add(currentWord);
			Debug.Log("fiveLetterWords Count = " + fourLetterWords.Count);
			if(fourLetterWords.Count == 15)
			{
				Debug.Log("fourLetterWords Count is 15");
				isCompleted = true;
			}else{
				Debug.Log("fourLetterWords Count is not 15");
				isCompleted = false;
			}
			if((15 - fourLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount1.text = (15 - fourLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Timer level: only the score is checked here, against 1500, while initPlayerStateInfo sets up
	/// the timer widget.
	/// </summary>
	public void levelSevenCompletion() {
		Debug.Log("levelOneCompletion");
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		if(score >= 1500)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}
	
	/// <summary>
	/// Timer level with a score threshold of 2000.
	/// </summary>
	public void levelEightCompletion() {
		Debug.Log("levelOneCompletion");
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		if(score >= 2000)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}

	/// <summary>
	/// Letter levels use string.StartsWith with a lowercase letter, which is case-sensitive, so a
	/// word beginning with "T" is not counted. Each matching word adds one; at 5 the flag becomes
	/// true and TextLetterCount, the label shown by showLetterCountView, reaches 0.
	/// </summary>
	public void levelNineCompletion() {
		Debug.Log("levelNineCompletion");
		if(currentWord.StartsWith("t")){
			tLetterWords.Add(currentWord);
			Debug.Log("tLetterWords Count = " + tLetterWords.Count);
			if(tLetterWords.Count == 5)
			{
				Debug.Log("tLetterWords Count is 5");
				isCompleted = true;
			}else{
				Debug.Log("tLetterWords Count is not 5");
				isCompleted = false;
			}
			if((5 - tLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount.text = (5 - tLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Same rule as level 9 for words starting with "b".
	/// </summary>
	public void levelTenCompletion() {
		Debug.Log("levelTenCompletion");
		if(currentWord.StartsWith("b")){
			bLetterWords.Add(currentWord);
			Debug.Log("bLetterWords Count = " + bLetterWords.Count);
			if(bLetterWords.Count == 5)
			{
				Debug.Log("bLetterWords Count is 5");
				isCompleted = true;
			}else{
				Debug.Log("bLetterWords Count is not 5");
				isCompleted = false;
			}
			if((5 - bLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount.text = (5 - bLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Words starting with "o", target 5.
	/// </summary>
	public void levelElevenCompletion() {
		Debug.Log("levelElevenCompletion");
		if(currentWord.StartsWith("o")){
			oLetterWords.Add(currentWord);
			Debug.Log("oLetterWords Count = " + oLetterWords.Count);
			if(oLetterWords.Count == 5)
			{
				Debug.Log("oLetterWords Count is 5");
				isCompleted = true;
			}else{
				Debug.Log("oLetterWords Count is not 5");
				isCompleted = false;
			}
			if((5 - oLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount.text = (5 - oLetterWords.Count).ToString();
			}
		} 
	}

	/// <summary>
	/// Score threshold 4000.
	/// </summary>
	public void levelTwelveCompletion() {
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		if(score >= 4000)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}
	
	/// <summary>
	/// Five-letter words, target 10, counted down in TextLetterCount1.
	/// </summary>
	public void levelThirteenCompletion() {
		if(currentWord.Length == 5)
		{
			fiveLetterWords.Add(currentWord);
			Debug.Log("fiveLetterWords Count = " + fiveLetterWords.Count);
			if(fiveLetterWords.Count == 10)
			{
				Debug.Log("fiveLetterWords Count is 10");
				isCompleted = true;
			}else{
				Debug.Log("fiveLetterWords Count is not 10");
				isCompleted = false;
			}
			if((10 - fiveLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount1.text = (10 - fiveLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Score threshold 5000.
	/// </summary>
	public void levelFourteenCompletion() {
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		if(score >= 5000)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}
	
	/// <summary>
	/// Two-category level: three-letter and four-letter words each need 10. Each tally is capped by
	/// the (10 - Count) &gt; 0 test, so extra words of a full category are dropped and its label
	/// stops at 0, and completion uses &gt;= on both counts. For example, 10 three-letter and 9
	/// four-letter words give false, and the next four-letter word makes both 10 and sets
	/// isCompleted to true.
	/// </summary>
	public void levelFifteenCompletion() {

		// One- and two-letter words pass this test but match neither branch, so they add nothing
		// yet still recompute isCompleted from the current counts. Words of five or more letters
		// skip the whole block.
		if(currentWord.Length <= 4)
		{
			// With 10 three-letter words already counted, (10 - 10) > 0 fails, so an eleventh
			// three-letter word falls through both branches and changes no count.
			if(currentWord.Length == 3 && (10 - threeLetterWords.Count) > 0){
				threeLetterWords.Add(currentWord);
				GameStateManagr.managerInstance.TextLetterCount1.text = (10 - threeLetterWords.Count).ToString();
			}else if(currentWord.Length == 4 && (10 - fourLetterWords.Count) > 0){
				fourLetterWords.Add(currentWord);
				GameStateManagr.managerInstance.TextLetterCount2.text = (10 - fourLetterWords.Count).ToString();
			} 
			Debug.Log("fourLetterWords Count = " + fourLetterWords.Count);
			Debug.Log("threeLetterWords Count = " + threeLetterWords.Count);
			
			if((threeLetterWords.Count >= 10) && (fourLetterWords.Count >= 10))
			{
				Debug.Log("threeLetterWords Count is 10 , fourLetterWords Count is 10 ");
				isCompleted = true;
			}else{
				Debug.Log("threeLetterWords Count is not 10 && fourLetterWords Count is not 10");
				isCompleted = false;
			}
		}
		
	}
	
	/// <summary>
	/// Three categories of eight words each, with TextLetterCount1 to 3 tracking three-, four- and
	/// five-letter words in the slot order set by showThreeWordView. Completion needs all three
	/// counts at 8 or more.
	/// </summary>
	public void levelSixteenCompletion() {
		if(currentWord.Length <= 5)
		{
			if(currentWord.Length == 3 && (8 - threeLetterWords.Count) > 0){
				threeLetterWords.Add(currentWord);
				GameStateManagr.managerInstance.TextLetterCount1.text = (8 - threeLetterWords.Count).ToString();
			}else if(currentWord.Length == 4 && (8 - fourLetterWords.Count) > 0){
				fourLetterWords.Add(currentWord);
				GameStateManagr.managerInstance.TextLetterCount2.text = (8 - fourLetterWords.Count).ToString();
			} else if(currentWord.Length == 5 && (8 - fiveLetterWords.Count) > 0){
				fiveLetterWords.Add(currentWord);
				GameStateManagr.managerInstance.TextLetterCount3.text = (8 - fiveLetterWords.Count).ToString();
			} 
			Debug.Log("fourLetterWords Count = " + fourLetterWords.Count);
			Debug.Log("threeLetterWords Count = " + threeLetterWords.Count);
			Debug.Log("fiveLetterWords Count = " + fiveLetterWords.Count);
			
			if((threeLetterWords.Count >= 8) && (fourLetterWords.Count >= 8 ) && (fiveLetterWords.Count >= 8 ))
			{
				Debug.Log("threeLetterWords Count is 8 , fourLetterWords Count is 8, fiveLetterWords Count is 8 ");
				isCompleted = true;
			}else{
				Debug.Log("threeLetterWords Count is not 8 && fourLetterWords Count is not 8 && fiveLetterWords Count is not 8");
				isCompleted = false;
			}
		}
		
	}

	/// <summary>
	/// Six-letter words with a target of 3, counting down from the "3" set in initPlayerStateInfo.
	/// </summary>
	public void levelSeventeenCompletion() {
		if(currentWord.Length == 6)
		{
			sixLetterWords.Add(currentWord);
			Debug.Log("sixLetterWords Count = " + sixLetterWords.Count);
			if(sixLetterWords.Count == 3)
			{
				Debug.Log("sixLetterWords Count is 10");
				isCompleted = true;
			}else{
				Debug.Log("sixLetterWords Count is not 10");
				isCompleted = false;
			}
			if((3 - sixLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount1.text = (3 - sixLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// A single seven-letter word completes the level, and the label is set straight to 0. No tally
	/// is kept, and nothing here sets isCompleted to false.
	/// </summary>
	public void levelEighteenCompletion() {
		if(currentWord.Length == 7)
		{
			isCompleted = true;
			GameStateManagr.managerInstance.TextLetterCount1.text = 0.ToString();
		} 
	}
	
	/// <summary>
	/// One word starting with lowercase "x" completes the level; other words leave the flag as it
	/// is.
	/// </summary>
	public void levelNineteenCompletion() {
		Debug.Log("levelNineteenCompletion");
		if(currentWord.StartsWith("x")){
			isCompleted = true;
			GameStateManagr.managerInstance.TextLetterCount.text = 0.ToString();
		} 
	}
	
	/// <summary>
	/// Words starting with "m", target 3, shown in TextLetterCount.
	/// </summary>
	public void levelTwentyCompletion() {
		Debug.Log("levelTwentyCompletion");
		if(currentWord.StartsWith("m")){
			mLetterWords.Add(currentWord);
			Debug.Log("mLetterWords Count = " + mLetterWords.Count);
			if(mLetterWords.Count == 3)
			{
				Debug.Log("mLetterWords Count is 3");
				isCompleted = true;
			}else{
				Debug.Log("mLetterWords Count is not 3");
				isCompleted = false;
			}
			if((3 - mLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount.text = (3 - mLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Score threshold 3000; logs the parsed score before comparing.
	/// </summary>
	public void levelTwentyOneCompletion() {
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		Debug.Log("levelTwentyOneCompletion "+ score);
		if(score >= 3000)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}
	
	/// <summary>
	/// Score threshold 3500.
	/// </summary>
	public void levelTwentyTwoCompletion() {
		Debug.Log("levelTwoCompletion");
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		if(score >= 3500)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}
	
	/// <summary>
	/// Score threshold 4000, the same as level 12.
	/// </summary>
	public void levelTwentyThreeCompletion() {
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		if(score >= 4000)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}
	
	/// <summary>
	/// Three-letter words, target 20.
	/// </summary>
	public void levelTwentyFourCompletion() {
		if(currentWord.Length == 3)
		{
			threeLetterWords.Add(currentWord);
			Debug.Log("threeLetterWords Count = " + threeLetterWords.Count);
			if(threeLetterWords.Count == 20)
			{
				Debug.Log("threeLetterWords Count is 20");
				isCompleted = true;
			}else{
				Debug.Log("threeLetterWords Count is not 20");
				isCompleted = false;
			}
			if((20 - threeLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount1.text = (20 - threeLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Four-letter words, target 20.
	/// </summary>
	public void levelTwentyFiveCompletion() {
		if(currentWord.Length == 4)
		{
			fourLetterWords.Add(currentWord);
			Debug.Log("fourLetterWords Count = " + fourLetterWords.Count);
			if(fourLetterWords.Count == 20)
			{
				Debug.Log("fourLetterWords Count is 20");
				isCompleted = true;
			}else{
				Debug.Log("fourLetterWords Count is not 20");
				isCompleted = false;
			}
			if((20 - fourLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount1.text = (20 - fourLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Five-letter words, target 15.
	/// </summary>
	public void levelTwentySixCompletion() {
		if(currentWord.Length == 5)
		{
			fiveLetterWords.Add(currentWord);
			Debug.Log("fiveLetterWords Count = " + fiveLetterWords.Count);
			if(fiveLetterWords.Count == 15)
			{
				Debug.Log("fiveLetterWords Count is 15");
				isCompleted = true;
			}else{
				Debug.Log("fiveLetterWords Count is not 15");
				isCompleted = false;
			}
			if((15 - fiveLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount1.text = (15 - fiveLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Timer level with a score threshold of 1000, the lowest score target in the table.
	/// </summary>
	public void levelTwentySevenCompletion() {
		Debug.Log("levelOneCompletion");
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		if(score >= 1000)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}
	
	/// <summary>
	/// Timer level with a score threshold of 1500.
	/// </summary>
	public void levelTwentyEightCompletion() {
		Debug.Log("levelOneCompletion");
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		if(score >= 1500)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}
	
	/// <summary>
	/// Words starting with "a", target 5.
	/// </summary>
	public void levelTwentyNineCompletion() {
		Debug.Log("levelNineCompletion");
		if(currentWord.StartsWith("a")){
			aLetterWords.Add(currentWord);
			Debug.Log("aLetterWords Count = " + aLetterWords.Count);
			if(aLetterWords.Count == 5)
			{
				Debug.Log("aLetterWords Count is 5");
				isCompleted = true;
			}else{
				Debug.Log("aLetterWords Count is not 5");
				isCompleted = false;
			}
			if((5 - aLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount.text = (5 - aLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Words starting with "f", target 5.
	/// </summary>
	public void levelThirtyCompletion() {
		Debug.Log("levelTenCompletion");
		if(currentWord.StartsWith("f")){
			fLetterWords.Add(currentWord);
			Debug.Log("fLetterWords Count = " + fLetterWords.Count);
			if(fLetterWords.Count == 5)
			{
				Debug.Log("fLetterWords Count is 5");
				isCompleted = true;
			}else{
				Debug.Log("fLetterWords Count is not 5");
				isCompleted = false;
			}
			if((5 - fLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount.text = (5 - fLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Words starting with "s", target 5.
	/// </summary>
	public void levelThirtyOneCompletion() {
		Debug.Log("levelElevenCompletion");
		if(currentWord.StartsWith("s")){
			sLetterWords.Add(currentWord);
			Debug.Log("sLetterWords Count = " + sLetterWords.Count);
			if(sLetterWords.Count == 5)
			{
				Debug.Log("sLetterWords Count is 5");
				isCompleted = true;
			}else{
				Debug.Log("sLetterWords Count is not 5");
				isCompleted = false;
			}
			if((5 - sLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount.text = (5 - sLetterWords.Count).ToString();
			}
		} 
	}

	/// <summary>
	/// Score threshold 5000.
	/// </summary>
	public void levelThirtyTwoCompletion() {
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		if(score >= 5000)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}
	
	/// <summary>
	/// Five-letter words, target 15, the same rule as level 26.
	/// </summary>
	public void levelThirtyThreeCompletion() {
		if(currentWord.Length == 5)
		{
			fiveLetterWords.Add(currentWord);
			Debug.Log("fiveLetterWords Count = " + fiveLetterWords.Count);
			if(fiveLetterWords.Count == 15)
			{
				Debug.Log("fiveLetterWords Count is 15");
				isCompleted = true;
			}else{
				Debug.Log("fiveLetterWords Count is not 15");
				isCompleted = false;
			}
			if((15 - fiveLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount1.text = (15 - fiveLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Score threshold 6000, the highest score target in the table.
	/// </summary>
	public void levelThirtyFourCompletion() {
		int score = System.Convert.ToInt32(GameStateManagr.managerInstance.gameDataRef.scoreText.text);
		if(score >= 6000)
		{
			isCompleted = true;
		}
		else{
			Debug.Log("score = " + score);
			isCompleted = false;
		}
	}
	
	/// <summary>
	/// Same capped two-category rule as level 15, with 15 three-letter and 15 four-letter words.
	/// </summary>
	public void levelThirtyFiveCompletion() {

		if(currentWord.Length <= 4)
		{
			if(currentWord.Length == 3 && (15 - threeLetterWords.Count) > 0){
				threeLetterWords.Add(currentWord);
				GameStateManagr.managerInstance.TextLetterCount1.text = (15 - threeLetterWords.Count).ToString();
			}else if(currentWord.Length == 4 && (15 - fourLetterWords.Count) > 0){
				fourLetterWords.Add(currentWord);
				GameStateManagr.managerInstance.TextLetterCount2.text = (15 - fourLetterWords.Count).ToString();
			} 
			Debug.Log("fourLetterWords Count = " + fourLetterWords.Count);
			Debug.Log("threeLetterWords Count = " + threeLetterWords.Count);
			
			if((threeLetterWords.Count >= 15) && (fourLetterWords.Count >= 15))
			{
				Debug.Log("threeLetterWords Count is 15 , fourLetterWords Count is 15 ");
				isCompleted = true;
			}else{
				Debug.Log("threeLetterWords Count is not 15 && fourLetterWords Count is not 15");
				isCompleted = false;
			}
		}
		
	}
	
	/// <summary>
	/// Same capped three-category rule as level 16, with 10 words in each of the three lengths.
	/// </summary>
	public void levelThirtySixCompletion() {
		if(currentWord.Length <= 5)
		{
			if(currentWord.Length == 3 && (10 - threeLetterWords.Count) > 0){
				threeLetterWords.Add(currentWord);
				GameStateManagr.managerInstance.TextLetterCount1.text = (10 - threeLetterWords.Count).ToString();
			}else if(currentWord.Length == 4 && (10 - fourLetterWords.Count) > 0){
				fourLetterWords.Add(currentWord);
				GameStateManagr.managerInstance.TextLetterCount2.text = (10 - fourLetterWords.Count).ToString();
			} else if(currentWord.Length == 5 && (10 - fiveLetterWords.Count) > 0){
				fiveLetterWords.Add(currentWord);
				GameStateManagr.managerInstance.TextLetterCount3.text = (10 - fiveLetterWords.Count).ToString();
			} 
			Debug.Log("fourLetterWords Count = " + fourLetterWords.Count);
			Debug.Log("threeLetterWords Count = " + threeLetterWords.Count);
			Debug.Log("fiveLetterWords Count = " + fiveLetterWords.Count);
			
			if((threeLetterWords.Count >= 10) && (fourLetterWords.Count >= 10 ) && (fiveLetterWords.Count >= 10 ))
			{
				Debug.Log("threeLetterWords Count is 10 , fourLetterWords Count is 10, fiveLetterWords Count is 10 ");
				isCompleted = true;
			}else{
				Debug.Log("threeLetterWords Count is not 10 && fourLetterWords Count is not 10 && fiveLetterWords Count is not 10");
				isCompleted = false;
			}
		}
		
	}
	
	/// <summary>
	/// Six-letter words, target 5.
	/// </summary>
	public void levelThirtySevenCompletion() {
		if(currentWord.Length == 6)
		{
			sixLetterWords.Add(currentWord);
			Debug.Log("sixLetterWords Count = " + sixLetterWords.Count);
			if(sixLetterWords.Count == 5)
			{
				Debug.Log("sixLetterWords Count is 5");
				isCompleted = true;
			}else{
				Debug.Log("sixLetterWords Count is not 5");
				isCompleted = false;
			}
			if((5 - sixLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount1.text = (5 - sixLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// Target of 2 seven-letter words. sevenLetterWords is cleared with the other tallies in
	/// initPlayerStateInfo.
	/// </summary>
	public void levelFourtyCompletion() {
		if(currentWord.Length == 7)
		{
			sevenLetterWords.Add(currentWord);
			Debug.Log("sixLetterWords Count = " + sevenLetterWords.Count);
			if(sevenLetterWords.Count == 2)
			{
				Debug.Log("sevenLetterWords Count is 2");
				isCompleted = true;
			}else{
				Debug.Log("sevenLetterWords Count is not 2");
				isCompleted = false;
			}
			// At 2 words the label reads 0. A third seven-letter word makes Count 3, so the flag
			// goes back to false and the label keeps its last value.
			if((2 - sevenLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount1.text = (2 - sevenLetterWords.Count).ToString();
			}
		} 
	}
	
	/// <summary>
	/// One word starting with lowercase "z" completes level 39, like the "x" check for level 19.
	/// </summary>
	public void levelThirtyNineCompletion() {
		Debug.Log("levelNineteenCompletion");
		if(currentWord.StartsWith("z")){
			isCompleted = true;
			GameStateManagr.managerInstance.TextLetterCount.text = 0.ToString();
		} 
	}
	
	/// <summary>
	/// Words starting with "r", target 3, tallied in rLetterWords.
	/// </summary>
	public void levelThirtyEightCompletion() {
		Debug.Log("levelThirtyEightCompletion");
		if(currentWord.StartsWith("r")){
			rLetterWords.Add(currentWord);
			Debug.Log("mLetterWords Count = " + rLetterWords.Count);
			if(rLetterWords.Count == 3)
			{
				Debug.Log("mLetterWords Count is 3");
				isCompleted = true;
			}else{
				Debug.Log("mLetterWords Count is not 3");
				isCompleted = false;
			}
			if((3 - rLetterWords.Count) >= 0){
				GameStateManagr.managerInstance.TextLetterCount.text = (3 - rLetterWords.Count).ToString();
			}
		} 
	}

	public bool isGameOver()
	{
		return gameOver;
	}

	/// <summary>
	/// Returns the id as advanced by isLevelCompleted, so after a completed level it already names
	/// the next one.
	/// </summary>
	public int getLevelId()
	{
		return playerLevelId;
	}

	/// <summary>
	/// Only stores the id; initPlayerStateInfo must run afterwards for the check name, widgets and
	/// tallies to follow it.
	/// </summary>
	public void setLevelId(int levelId)
	{
		playerLevelId = levelId;
	}

	/// <summary>
	/// Maps a level sprite to the sentence describing its target and styles targetText for it. Case
	/// labels must be constants, so the SpriteConst level ids are compile-time constants. An
	/// unmatched id returns "unknown" and leaves targetText unstyled. The sentences are fixed text
	/// and are not derived from the thresholds in the checks, so a changed target must be edited in
	/// both places.
	/// </summary>
	public string getLevelTarget(tk2dSprite sprite, tk2dTextMesh targetText)
	{
		switch (sprite.spriteId) {
			case SpriteConst.levelOneSpriteId:
				formatTargetTextLarge(targetText);
				return "Reach a score of 1500";
			case SpriteConst.levelTwoSpriteId:
				formatTargetTextLarge(targetText);
				return "Reach a score of 2000";
			case SpriteConst.levelThreeSpriteId:
				formatTargetTextLarge(targetText);
				return "Reach a score of 2500";
			case SpriteConst.levelFourSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 15, 3 letter words ";
			case SpriteConst.levelFiveSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 10, 4 letter words";
			case SpriteConst.levelSixSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 15, 4 letter words";
			case SpriteConst.levelSevenSpriteId:
				// Medium styling is used for levels 7, 8, 15, 27, 28 and 35; every other listed
				// level uses Large.
				formatTargetTextMedium(targetText);
				return "Reach a score of 1500 in 1:30 seconds";
			case SpriteConst.levelEightSpriteId:
				formatTargetTextMedium(targetText);
				return "Reach a score of 2000 in 1:30 seconds";
			case SpriteConst.levelNineSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 5 words starting with T";
			case SpriteConst.levelTenSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 5 words starting with B";
			case SpriteConst.levelElevenSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 5 words starting with O";
			case SpriteConst.levelTwelveSpriteId:
				formatTargetTextLarge(targetText);
				return "Reach a score of 4000";
			case SpriteConst.levelThirteenSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 10, 5 letter words";
			case SpriteConst.levelFourteenSpriteId:
				formatTargetTextLarge(targetText);
				return "Reach a score of 5000";
			case SpriteConst.levelFifteenSpriteId:
				formatTargetTextMedium(targetText);
				return "Collect 10, 3 letter and 4 letter words";
			case SpriteConst.levelSixteenSpriteId:
				formatTargetTextLarge(targetText);
				return "Collect 8, 3 letter, 4 letter and 5 letter words";
			case SpriteConst.levelSeventeenSpriteId:
				formatTargetTextLarge(targetText);
				return "Collect 3 six letter words";
			case SpriteConst.levelEighteenSpriteId:
				formatTargetTextLarge(targetText);
				return "Make a seven letter word";
			case SpriteConst.levelNineteenSpriteId:
				formatTargetTextLarge(targetText);
				return "Make a word starting with X";
			case SpriteConst.levelTwentySpriteId:
				formatTargetTextLarge(targetText);
				return "Make 3 words starting with M";
			case SpriteConst.levelTwentyOneSpriteId:
				Debug.Log("SpriteConst.levelTwentyOneSpriteId: "+SpriteConst.levelTwentyOneSpriteId);
				formatTargetTextLarge(targetText);
				return "Reach a score of 3000";
			case SpriteConst.levelTwentyTwoSpriteId:
				formatTargetTextLarge(targetText);
				return "Reach a score of 3500";
			case SpriteConst.levelTwentyThreeSpriteId:
				formatTargetTextLarge(targetText);
				return "Reach a score of 4000";
			case SpriteConst.levelTwentyFourSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 20, 3 letter words ";
			case SpriteConst.levelTwentyFiveSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 20, 4 letter words";
			case SpriteConst.levelTwentySixSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 15, 5 letter words";
			case SpriteConst.levelTwentySevenSpriteId:
				formatTargetTextMedium(targetText);
				return "Reach a score of 1000 in 1:30 seconds";
			case SpriteConst.levelTwentyEightSpriteId:
				formatTargetTextMedium(targetText);
				return "Reach a score of 1500 in 1:30 seconds";
			case SpriteConst.levelTwentyNineSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 5 words starting with A";
			case SpriteConst.levelThirtySpriteId:
				formatTargetTextLarge(targetText);
				return "Make 5 words starting with F";
			case SpriteConst.levelThirtyOneSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 5 words starting with S";
			case SpriteConst.levelThirtyTwoSpriteId:
				formatTargetTextLarge(targetText);
				return "Reach a score of 5000";
			case SpriteConst.levelThirtyThreeSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 15, 5 letter words";
			case SpriteConst.levelThirtyFourSpriteId:
				formatTargetTextLarge(targetText);
				return "Reach a score of 6000";
			case SpriteConst.levelThirtyFiveSpriteId:
				formatTargetTextMedium(targetText);
				return "Collect 15, 3 letter and 4 letter words";
			case SpriteConst.levelThirtySixSpriteId:
				formatTargetTextLarge(targetText);
				return "Collect 10, 3 letter, 4 letter and 5 letter words";
			case SpriteConst.levelThirtySevenSpriteId:
				formatTargetTextLarge(targetText);
				return "Collect 5 six letter words";
			case SpriteConst.levelFourtySpriteId:
				formatTargetTextLarge(targetText);
				return "Make 2 seven letter word";
			case SpriteConst.levelThirtyNineSpriteId:
				formatTargetTextLarge(targetText);
				return "Make a word starting with Z";
			case SpriteConst.levelThirtyEightSpriteId:
				formatTargetTextLarge(targetText);
				return "Make 3 words starting with R";
			default:
				return "unknown";
		}
	}
	
	public string getCurrentWord()
	{
		return currentWord;
	}
	
	/// <summary>
	/// Must be called before isLevelCompleted for each submitted word, because the word checks read
	/// currentWord.
	/// </summary>
	public void setCurrentWord(string word)
	{
		currentWord = word;
	}
	
	/// <summary>
	/// Toggles pause through Unity's global time scale. Exactly 1 becomes 0, which stops scaled
	/// time for every object, and any other value, including 0 or a slowed 0.5, becomes 1.
	/// </summary>
	public void onPause()
	{
		Debug.Log("inside onPause: "+Time.timeScale);
		if(Time.timeScale ==1){
			Time.timeScale = 0.0f;
		}
		else{
			Time.timeScale = 1.0f;
		}
	}
	/// <summary>
	/// Medium style: left-middle anchor and wrapping at 580 units, with a narrower but taller scale
	/// than Large (2.18 by 1.07 against 2.48 by 0.93). The z scale is kept from the passed mesh.
	/// </summary>
	private void formatTargetTextMedium(tk2dTextMesh objectiveText){
		objectiveText.anchor = TextAnchor.MiddleLeft;
		objectiveText.formatting = true;
		objectiveText.wordWrapWidth = 580;
		objectiveText.scale = new Vector3(2.18f, 1.07f, objectiveText.scale.z);
	}
	
	/// <summary>
	/// Small style wraps at 500 with a smaller scale. It and formatTargetTextSpecial set identical
	/// values, and both take z from the manager's objectiveText rather than from the argument.
	/// </summary>
	private void formatTargetTextSmall(tk2dTextMesh objectiveText){
		objectiveText.anchor = TextAnchor.MiddleLeft;
		objectiveText.formatting = true;
		objectiveText.wordWrapWidth = 500;
		objectiveText.scale = new Vector3(1.428905f, 0.8330528f, GameStateManagr.managerInstance.objectiveText.scale.z);
	}
	
	private void formatTargetTextSpecial(tk2dTextMesh objectiveText){
		objectiveText.anchor = TextAnchor.MiddleLeft;
		objectiveText.formatting = true;
		objectiveText.wordWrapWidth = 500;
		objectiveText.scale = new Vector3(1.428905f, 0.8330528f, GameStateManagr.managerInstance.objectiveText.scale.z);
	}
	
	/// <summary>
	/// Large style, used by most levels: the same anchor and wrap width as Medium, wider at 2.48
	/// and shorter at 0.93.
	/// </summary>
	private void formatTargetTextLarge(tk2dTextMesh objectiveText){
		objectiveText.anchor = TextAnchor.MiddleLeft;
		objectiveText.formatting = true;
		objectiveText.wordWrapWidth = 580;
		objectiveText.scale = new Vector3(2.484904f, 0.9252552f, objectiveText.scale.z);
	}
	
	/// <summary>
	/// Puts the HUD into a neutral state before a level's widgets are shown: objectiveText on, and
	/// every letter, word-count and timer widget off. It also sets isLevelCompleted to false on the
	/// timer object's timerScript, so that flag starts false on each level set up through
	/// initPlayerStateInfo.
	/// </summary>
	private void resetTargetViews()
	{
		GameStateManagr.managerInstance.objectiveText.gameObject.SetActive(true);
		GameStateManagr.managerInstance.LetterCountTargetObject.SetActive(false);
		GameStateManagr.managerInstance.WordsByTargetObject.SetActive(false);
		
		GameStateManagr.managerInstance.TextLetterCount.gameObject.SetActive(false);
		GameStateManagr.managerInstance.TextLetterCount1.gameObject.SetActive(false);
		GameStateManagr.managerInstance.SpriteSingleTarget.gameObject.SetActive(false);
		
		GameStateManagr.managerInstance.TextLetterCount2.gameObject.SetActive(false);
		GameStateManagr.managerInstance.SpriteDoubleTarget.gameObject.SetActive(false);
		
		GameStateManagr.managerInstance.TextLetterCount3.gameObject.SetActive(false);
		GameStateManagr.managerInstance.SpriteTrippleTarget.gameObject.SetActive(false);

		GameStateManagr.managerInstance.TimerTargetObject.SetActive(false);
		GameStateManagr.managerInstance.TimerTargetObject.GetComponent<timerScript>().isLevelCompleted = false;
	}
	
	/// <summary>
	/// Turns on the timer widget and its text without hiding objectiveText, so the target score
	/// written by initPlayerStateInfo stays visible beside the timer.
	/// </summary>
	private void showTimerTargetView(string text)
	{
		GameStateManagr.managerInstance.objectiveText.gameObject.SetActive(true);
		GameStateManagr.managerInstance.TimerTargetObject.SetActive(true);
		GameStateManagr.managerInstance.timerText.gameObject.SetActive(true);
		GameStateManagr.managerInstance.timerText.text = text;
	}

	/// <summary>
	/// Layout for letter levels: hides objectiveText and shows the letter sprite and
	/// TextLetterCount, the label the letter checks count down.
	/// </summary>
	private void showLetterCountView(string text, int spriteId){
		GameStateManagr.managerInstance.objectiveText.gameObject.SetActive(false);
		GameStateManagr.managerInstance.LetterCountTargetObject.SetActive(true);
		GameStateManagr.managerInstance.SpriteTargetLetter.gameObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount.gameObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount.text = text;
		GameStateManagr.managerInstance.SpriteTargetLetter.SetSprite(spriteId);

	}

	/// <summary>
	/// Layout for one word-length target: slot 1, TextLetterCount1 with SpriteSingleTarget, is the
	/// label the length checks count down.
	/// </summary>
	private void showOneWordView(string text, int spriteId){
		GameStateManagr.managerInstance.objectiveText.gameObject.SetActive(false);
		GameStateManagr.managerInstance.WordsByTargetObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount1.gameObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount1.text =text;
		GameStateManagr.managerInstance.SpriteSingleTarget.gameObject.SetActive(true);
		GameStateManagr.managerInstance.SpriteSingleTarget.SetSprite(spriteId);
	}

	/// <summary>
	/// Adds slot 2, TextLetterCount2 with SpriteDoubleTarget, to the one-slot layout. Levels 15 and
	/// 35 pass the three-letter sprite first and the four-letter sprite second, matching the labels
	/// their checks update.
	/// </summary>
	private void showTwoWordView(string text1, string text2, int spriteId1, int spriteId2){
		GameStateManagr.managerInstance.objectiveText.gameObject.SetActive(false);
		GameStateManagr.managerInstance.WordsByTargetObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount1.gameObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount1.text =text1;
		GameStateManagr.managerInstance.SpriteSingleTarget.gameObject.SetActive(true);
		GameStateManagr.managerInstance.SpriteSingleTarget.SetSprite(spriteId1);

		GameStateManagr.managerInstance.objectiveText.gameObject.SetActive(false);
		GameStateManagr.managerInstance.WordsByTargetObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount2.gameObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount2.text =text2;
		GameStateManagr.managerInstance.SpriteDoubleTarget.gameObject.SetActive(true);
		GameStateManagr.managerInstance.SpriteDoubleTarget.SetSprite(spriteId2);
	}


	/// <summary>
	/// Three-slot layout in which slot 3 uses TextLetterCount3 and SpriteTrippleTarget; levels 16
	/// and 36 fill that slot with the five-letter counter.
	/// </summary>
	private void showThreeWordView(string text1, string text2, string text3, int spriteId1, int spriteId2, int spriteId3){
		GameStateManagr.managerInstance.objectiveText.gameObject.SetActive(false);
		GameStateManagr.managerInstance.WordsByTargetObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount1.gameObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount1.text =text1;
		GameStateManagr.managerInstance.SpriteSingleTarget.gameObject.SetActive(true);
		GameStateManagr.managerInstance.SpriteSingleTarget.SetSprite(spriteId1);

		GameStateManagr.managerInstance.objectiveText.gameObject.SetActive(false);
		GameStateManagr.managerInstance.WordsByTargetObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount2.gameObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount2.text =text2;
		GameStateManagr.managerInstance.SpriteDoubleTarget.gameObject.SetActive(true);
		GameStateManagr.managerInstance.SpriteDoubleTarget.SetSprite(spriteId2);

		GameStateManagr.managerInstance.objectiveText.gameObject.SetActive(false);
		GameStateManagr.managerInstance.WordsByTargetObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount3.gameObject.SetActive(true);
		GameStateManagr.managerInstance.TextLetterCount3.text =text3;
		GameStateManagr.managerInstance.SpriteTrippleTarget.gameObject.SetActive(true);
		GameStateManagr.managerInstance.SpriteTrippleTarget.SetSprite(spriteId3);
	}
	
}
