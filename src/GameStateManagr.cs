/*
 * Runs the word-grid game scene as a single persistent manager: it loads word lists from a
 * database into GameData, sets up audio, and forwards each frame's update and GUI calls to
 * whichever IStateBase is active. When a level is chosen, it rebuilds and shuffles the queue of
 * upcoming letters, seeds the grid with a fixed layout if a tutorial is due, and then installs a
 * tutorial or guiding state. States receive this manager and can replace themselves through
 * SwitchState. Pressing play runs a short grow-then-shrink pulse on the play button over
 * successive frames, then clears the board, resets the player position and starts the cart moving.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Xml.Serialization;
using Assets.scripts.Interface;


public class GameStateManagr : MonoBehaviour {
	
	public tk2dTextMesh targetScore;
	/// <summary>
	/// Current game state; Update calls its StateUpdate and OnGUI calls its ShowIt each frame, and
	/// a null value makes both do nothing.
	/// </summary>
	IStateBase activeState;
	/// <summary>
	/// Set by the first instance to run Awake; other scripts and this class's own methods reach
	/// shared data through it.
	/// </summary>
	public static GameStateManagr managerInstance;
	
	public GameData gameDataRef;
	public MapData mapDataRef;
	
	
	public tk2dSprite kidSprite;
	public tk2dSprite kidSpriteUp;
	public tk2dSprite downArrow;
	public tk2dSprite downArrowUp;
	public tk2dSprite goodToGoOverlay;
	public tk2dSprite leftArrow;
	public tk2dSprite rightArrow;
	public tk2dSprite tutorialOverlay;
	public tk2dSprite tutorialHollowOverlay;
	public tk2dSprite tutorialMessage;
	public tk2dSprite tutorialMessageUp;
	public tk2dTextMesh tutorialText;
	public tk2dTextMesh tutorialTextUp;
	
	public tk2dSprite gameOverScreen;
	
	public tk2dSprite guidingKingSprite;
	public tk2dTextMesh guidingKingText;
	public tk2dTextMesh gameOverTargetText;
	public tk2dTextMesh gameOverLevelText;
	
	public LevelsAndRulesScript levelsRef;
	
	
	
	public tk2dTextMesh timerText;
	public tk2dTextMesh objectiveText;
	
	public tk2dCamera mainCamera;
	
	
	public tk2dTextMesh timerLabelText;
	
	
	
	public tk2dTextMesh TextLetterCount;
	public tk2dTextMesh TextLetterCount1;
	public tk2dTextMesh TextLetterCount2;
	public tk2dTextMesh TextLetterCount3;
	
	public tk2dSprite SpriteTargetLetter;
	public tk2dSprite SpriteDoubleTarget;
	public tk2dSprite SpriteSingleTarget;
	public tk2dSprite SpriteTrippleTarget;
	
	public GameObject woodPlank;
	
	
	
	public bool isRightPressed = false;
	public bool isLeftPressed = false;
	public bool isDownPressed = false;
	
	public dbAccess db;
	
	public AudioClip bgMusic;
    public AudioSource au_bgMusic;
	
	public AudioClip bombMusic;
    public AudioSource au_bombMusic;
	
	public AudioClip smokeMusic;
    public AudioSource au_dropMusic;
	
	public AudioClip dropMusic;
    public AudioSource au_smokeMusic;
	
	public AudioClip pillMusic;
    public AudioSource au_pillMusic;

	public GameObject playGame;
	/// <summary>
	/// Set by onPlayClicked; while true, Update animates the play button and then starts the level.
	/// </summary>
	bool playClicked = false;
	/// <summary>
	/// False while the play button grows, true while it shrinks back.
	/// </summary>
	bool reverseScale = false;
	/// <summary>
	/// Frames taken in the current grow or shrink phase; each phase lasts 10 frames before Update
	/// switches phase or finishes.
	/// </summary>
	int turns = 0;
	
	public tk2dSprite powerUpSprite;
	
	public Assets.scripts.GameStatsScripts.GameStatsManager statsManager; 
	/// <summary>
	/// Fixed world positions used by the first tutorial to place its letters. Columns sit 0.37
	/// apart in x (0.36 for column 0, 1.10 for column 2), and rows 0.146 apart in y.
	/// </summary>
	Vector3 letterOriginC = new Vector3 (0.360f, 0.135999f, 0.0f);
	Vector3 letterOriginT = new Vector3 (1.10f, 0.135999f, 0.0f);
	Vector3 letterOriginA = new Vector3 (0.360f, 0.427999f, 0.0f);
	Vector3 letterOriginTC = new Vector3 (0.360f, 0.281999f, 0.0f);
	public GameObject LetterCountTargetObject;
	public GameObject WordsByTargetObject;
	public GameObject TimerTargetObject;
	
	/// <summary>
	/// Stats snapshot fetched in OnLevelSelected; its tutorial-shown flags decide which tutorial,
	/// if any, runs for levels 1, 7, 10 and 16.
	/// </summary>
	private GameStatsDto gameStats;
	
	public tk2dSprite livesSprite;
	public tk2dSprite unlockSprite;
	
	public Transform menuquitGameSprite;
	
	
	// Use this for initialization
	
	
	void Awake()
	{
		// Keeps one manager alive across scene loads. Only the first instance initialises billing
		// and survives. Any later copy, for example one created when the scene is loaded again, is
		// destroyed at once, so its Start never runs.
		if(managerInstance == null)
		{
			IABAndroid.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");

			managerInstance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else
		{
			DestroyImmediate(this.gameObject);
		}
	}
		
	/// <summary>
	/// Order matters here. The components are fetched first, and the word lists are loaded before
	/// the stats manager and player state are initialised, so later setup can use the lists.
	/// </summary>
	void Start () {
		
		
		gameDataRef = GetComponent<GameData> ();
		levelsRef = GetComponent<LevelsAndRulesScript> ();
		mapDataRef = GetComponent<MapData> ();
		db = GetComponent<dbAccess> ();
		
		
		
		// Fills the GameData word lists that initializeNextLettersList later reads.
		initDbAndCache ();
		statsManager = Assets.scripts.GameStatsScripts.GameStatsManager.getInstance ();
		statsManager.initGameState ();
		
		
		levelsRef.initPlayerStateInfo();

		// The five audio sources are added only when a background clip is assigned. Only the
		// background track loops; bomb, drop, pill and smoke play once per Play call.
		if (bgMusic != null) {
			au_bgMusic = (AudioSource)this.gameObject.AddComponent("AudioSource");
			au_bgMusic.clip = bgMusic;
			au_bgMusic.loop = true;
			
			au_bombMusic = (AudioSource)this.gameObject.AddComponent("AudioSource");
			au_bombMusic.clip = bombMusic;
			au_bombMusic.loop = false;
			
			au_dropMusic = (AudioSource)this.gameObject.AddComponent("AudioSource");
			au_dropMusic.clip = dropMusic;
			au_dropMusic.loop = false;
			
			au_pillMusic = (AudioSource)this.gameObject.AddComponent("AudioSource");
			au_pillMusic.clip = pillMusic;
			au_pillMusic.loop = false;
			
			au_smokeMusic = (AudioSource)this.gameObject.AddComponent("AudioSource");
			au_smokeMusic.clip = smokeMusic;
			au_smokeMusic.loop = false;
				
		}
		
		// Starts the background music only when the stored setting allows it.
		if(gameDataRef.isMusicOn){
			au_bgMusic.Play();
		}
		
		PlayHaven.PlayHavenManager.instance.ContentRequest("launch", true);
	}
	
	/// <summary>
	/// Opens the bundled database and reads every row of each length table, three to ten
	/// characters, into the matching GameData list. Every call to MultiSelect selects all columns.
	/// </summary>
	void initDbAndCache()
	{
		db.OpenDB("asset_new.db");
		gameDataRef.eightLettersWordList = db.MultiSelect ("eightchars", "*");
		gameDataRef.nineLettersWordList = db.MultiSelect ("ninechars", "*");
		gameDataRef.tenLettersWordList = db.MultiSelect ("tenchars", "*");
		
		gameDataRef.sevenLettersWordList = db.MultiSelect ("sevenchars", "*");
		gameDataRef.sixLettersWordList = db.MultiSelect ("sixchars", "*");
		gameDataRef.fiveLettersWordList = db.MultiSelect ("fivechars", "*");
		gameDataRef.fourLettersWordList = db.MultiSelect ("fourchars", "*");
		
		gameDataRef.threeLettersWordList = db.MultiSelect ("threechars", "*");
	}

	
	// Update is called once per frame
	void Update () {
		// The active state gets first turn each frame, before the play-button animation below.
		if (activeState != null) {
			activeState.StateUpdate();	
		}
		
		// Play-button pulse, driven by frame count and not by time. Ten frames each add 0.0185 to
		// x and y scale, a total of 0.185. One frame then flips reverseScale, ten frames take the
		// same amount back off, and a last frame starts the game, so the sequence takes 22 frames
		// in all.
		if (playClicked == true && turns < 10) {
			if(reverseScale == false){
				playGame.transform.localScale = new Vector3((playGame.transform.localScale.x + 0.0185f), (playGame.transform.localScale.y + 0.0185f), playGame.transform.localScale.z);
				turns += 1;
			}
			else{
				playGame.transform.localScale = new Vector3((playGame.transform.localScale.x - 0.0185f), (playGame.transform.localScale.y - 0.0185f), playGame.transform.localScale.z);
				turns += 1;
			}
			
		} else if (turns == 10 && reverseScale == false) {
			
			reverseScale = true;
			turns = 0;
			
		} else if (turns == 10 && reverseScale == true) {
			// Removes every letter from the previous round before the player state is reset.
			destroyAll();
			
			gameDataRef.currentRow = 0; // Initial row mapping
			gameDataRef.currentColumn = 3; // Initial column mapping
			levelsRef.initPlayerStateInfo();
			// Locks map dragging so the player cannot move the view while the cart travels.
			storyDragScript.isDragLocked = true;
			mainCamera.transform.position = new Vector3(-6.79f, -0.1807375f, mainCamera.transform.position.z);
			gameDataRef.cartSprite.gameObject.GetComponent<Pathing> ().startCartMovement ();

			// Resetting all three fields stops the animation and allows another click to start it
			// again.
			playClicked = false;
			turns = 0;
			reverseScale = false;
		}
		
	
	}
	
	
	/// <summary>
	/// GUI drawing is also handed to the active state, and may run several times per frame as Unity
	/// sends GUI events.
	/// </summary>
	void OnGUI () {
		
		if (activeState != null) {	
			activeState.ShowIt();
		}
		
	}

	
	
	
	
	/// <summary>
	/// Called with the pressed level button, whose tag must hold the level number as digits;
	/// Convert.ToInt32 throws on any other text. The level id is set before the letter queue is
	/// built, because initializeNextLettersList adds power-ups based on it. The tutorial branches
	/// depend on the letter queue being filled first.
	/// </summary>
	public void OnLevelSelected (GameObject levelBtn) {

		
		// Fresh stats are read on each selection so the tutorial flags reflect what has already
		// been shown.
		gameStats = managerInstance.statsManager.fetchGameStats();
		
		
		
		
		
		
		levelsRef.setLevelId ( Convert.ToInt32 (levelBtn.tag ) );
		levelsRef.initPlayerStateInfo ();
		// Restarts the level timer at zero for the new round.
		managerInstance.gameDataRef.currentTimerTime = 0;
		verifyNextLettersList (levelsRef.getLevelId ());
		
		// Must run after the shuffle, since it copies the first four shuffled letters to the end
		// of the queue.
		updateLettersSequence ();
		
		
		
		// Reads the first entry, so the queue must not be empty at this point.
		Debug.Log ("gameDataRef.nextLettersList: " + gameDataRef.nextLettersList[0].name);
		// Moves the camera from the map view to the play grid.
		mainCamera.transform.position = new Vector3(0, -0.1807375f, mainCamera.transform.position.z);
		
		
		
		
		// Each tutorial runs only on its own level and only while its shown flag is still false.
		// Every other case, including replays of those levels, goes to the guiding state.
		if (Convert.ToInt32 (levelBtn.tag) == 1 && gameStats.IsTutorialShowed == false) {
			initiateTutorialSequence ();
		} else if (Convert.ToInt32 (levelBtn.tag) == 7 && gameStats.IsVerticalTutorialShowed == false) {
			initiateVerticalPillSequence ();
		} else if (Convert.ToInt32 (levelBtn.tag) == 10 && gameStats.IsHorizontalTutorialShowed == false) {
			initiateHorizontalPillSequence ();
		} else if (Convert.ToInt32 (levelBtn.tag) == 16 && gameStats.IsBombTutorialShowed == false) {
			initiateBombSequence ();
		} else {
			activeState = new Assets.scripts.States.GuidingState (this);
			
		}
		
	}
	 
	/// <summary>
	/// Copies the first four queue entries over the last four. For example, with 400 entries,
	/// indices 396 to 399 receive the letters at 0 to 3. The list needs at least four entries, or
	/// the indices go negative.
	/// </summary>
	void updateLettersSequence () {
		/*
			Workaround to display the 4th prams as targeted letters practically.
		*/
		
		int count = gameDataRef.nextLettersList.Count;
		
		gameDataRef.nextLettersList [count - 4] = gameDataRef.nextLettersList [0];
		gameDataRef.nextLettersList [count - 3] = gameDataRef.nextLettersList [1];
		gameDataRef.nextLettersList [count - 2] = gameDataRef.nextLettersList [2];
		gameDataRef.nextLettersList [count - 1] = gameDataRef.nextLettersList [3];

		

	}
	
	/// <summary>
	/// Sets up the first tutorial: it turns on tutorial mode and places c, t, a in column 0 (rows
	/// 9, 8, 7) and a t at row 9, column 2. The first two queue entries are overwritten with a and
	/// c after the end-copy in updateLettersSequence has already run, so the end of the queue keeps
	/// the earlier letters.
	/// </summary>
	void initiateTutorialSequence () {
		
		gameDataRef.isTutorialMode = true;
		
		gameDataRef.nextLettersList[0] = initNextLetterList("a");
		gameDataRef.nextLettersList[1] = initNextLetterList("c");
		
		
		GameData.letter one = gameDataRef.nextLettersList[1];
		GameData.letter two = gameDataRef.nextLettersList[0];
		GameData.letter three = initNextLetterList("t");
		
		
		GameObject currentLettersInstance;
		
		//setting letter c at 9,0
		currentLettersInstance = Instantiate (one.letterGameObject, letterOriginC, Quaternion.identity) as GameObject;
		// Each placed tile is a fresh letter record with the score and name of the template and
		// the new scene instance. The matching gridArray cell is set to true so the grid's
		// occupancy stays in step with lettersArray.
		gameDataRef.lettersArray [9, 0] = new GameData.letter {score = one.score, name = one.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[9,0] = true;
		
		//setting letter t at 8,0
		currentLettersInstance = Instantiate (three.letterGameObject, letterOriginTC, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [8, 0] = new GameData.letter {score = three.score, name = three.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray [8, 0] = true;
		
		
		//setting letter a at 7,0
		currentLettersInstance = Instantiate (two.letterGameObject, letterOriginA, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [7, 0] = new GameData.letter {score = two.score, name = two.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray [7, 0] = true;
		
		//setting letter t at 9,2
		currentLettersInstance = Instantiate (three.letterGameObject, letterOriginT, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [9, 2] = new GameData.letter {score = three.score, name = three.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray [9, 2] = true;
	
		// The tutorial state is installed only after the board is seeded, so its first update sees
		// the placed letters.
		activeState = new Assets.scripts.States.tutorialScript.tutorialManagerState (this);
	}
	
	
	/// <summary>
	/// Seeds a vertical stack in column 3 from row 9 up to row 2, with the vertical pill at row 5
	/// between j below and m above. The stack rises 0.146 in y per row, starting at 0.136 for row
	/// 9.
	/// </summary>
	void initiateVerticalPillSequence () {
		
		Debug.Log ("inside initiateVerticalPillSequence");
		
		
		Vector3 letterOriginB = new Vector3(1.470f, 0.1359999f, 0.0f);
		Vector3 letterBelowB = new Vector3(1.470f, 0.2819999f, 0.0f);
		Vector3 letterBelowBelowB = new Vector3(1.470f, 0.4279999f, 0.0f);
		Vector3 letterABelow = new Vector3(1.470f, 0.5739999f, 0.0f);
		// The pill is the only tile here placed at z -2; all the others sit at z 0.
		Vector3 letterACenter = new Vector3(1.470f, 0.7199999f, -2.0f);
		Vector3 letterATop = new Vector3(1.470f, 0.8659999f, 0.0f);
		Vector3 letterAAbove = new Vector3(1.470f, 1.012f, 0.0f);
		Vector3 letterATopTop = new Vector3(1.470f, 1.158f, 0.0f);
		
		// Marks vertical-pill tutorial mode before any tiles are placed; later code can read this
		// flag.
		gameDataRef.isVericalPillTutorialMode = true;
		GameData.letter one = initNextLetterList("b");
		GameData.letter two = initNextLetterList("o");
		GameData.letter three = initNextLetterList("x");
		GameData.letter four = initNextLetterList("j");
		GameData.letter verticalPill = initNextLetterList("^");
		GameData.letter six = initNextLetterList("m");
		GameData.letter seven = initNextLetterList("l");
		GameData.letter eight = initNextLetterList("d");
			
		GameObject currentLettersInstance;
			
			
			
		//setting letter b at 9,3
		currentLettersInstance = Instantiate (one.letterGameObject, letterOriginB, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [9, 3] = new GameData.letter {score = one.score, name = one.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[9,3] = true;
		
		currentLettersInstance = Instantiate (two.letterGameObject, letterBelowB, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [8, 3] = new GameData.letter {score = two.score, name = two.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[8,3] = true;
		
		currentLettersInstance = Instantiate (three.letterGameObject, letterBelowBelowB, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [7, 3] = new GameData.letter {score = three.score, name = three.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[7,3] = true;
		
		currentLettersInstance = Instantiate (four.letterGameObject, letterABelow, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [6, 3] = new GameData.letter {score = four.score, name = four.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[6,3] = true;
		
		currentLettersInstance = Instantiate (verticalPill.letterGameObject, letterACenter, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [5, 3] = new GameData.letter {score = verticalPill.score, name = verticalPill.name, letterGameObject = currentLettersInstance};
		
		gameDataRef.gridArray[5,3] = true;
		
		currentLettersInstance = Instantiate (six.letterGameObject, letterATop, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [4, 3] = new GameData.letter {score = six.score, name = six.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[4,3] = true;
		
		currentLettersInstance = Instantiate (seven.letterGameObject, letterAAbove, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [3, 3] = new GameData.letter {score = seven.score, name = seven.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[3,3] = true;
		
		currentLettersInstance = Instantiate (eight.letterGameObject, letterATopTop, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [2, 3] = new GameData.letter {score = eight.score, name = eight.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[2,3] = true;
		
		
		
		activeState = new Assets.scripts.States.tutorialScript.tutorialManagerState (this);
	}

	/// <summary>
	/// Seeds row 0 from column 0 to column 6 as d, o, x, horizontal pill, j, m, k, with x stepping
	/// 0.37 per column from 0.36.
	/// </summary>
	void initiateHorizontalPillSequence () {
		
		Debug.Log ("inside initiateHorizontalPillSequence");
		
	
		Vector3 letterOriginD = new Vector3(0.360f, 0.1359999f, 0.0f);
		Vector3 letterBesideD = new Vector3(0.730f, 0.1359999f, 0.0f);
		Vector3 letterBesideBesideD = new Vector3(1.10f, 0.1359999f, 0.0f);
		// As in the vertical case, only the pill uses z -2.
		Vector3 horizontalPill = new Vector3(1.47f, 0.1359999f, -2.0f);
		Vector3 letterBesideHP = new Vector3(1.84f, 0.1359999f, 0.0f);
		Vector3 letterBesideBesideHP = new Vector3(2.21f, 0.1359999f, 0.0f);
		Vector3 letterBesidetrice = new Vector3(2.58f, 0.1359999f, 0.0f);
		
		
		
		GameData.letter one = initNextLetterList("k");
		GameData.letter two = initNextLetterList("o");
		GameData.letter three = initNextLetterList("x");
		GameData.letter four = initNextLetterList("j");
		GameData.letter HorizontalPill = initNextLetterList("<>");
		GameData.letter six = initNextLetterList("m");
		GameData.letter seven = initNextLetterList("d");
		
		
		// Turns on horizontal tutorial mode. The vertical tutorial flag is cleared below, so only
		// the horizontal mode stays on.
		gameDataRef.isHorizontalPillTutorialMode = true;
		
		GameObject currentLettersInstance;
		
		
		//setting letter d at 0,0
		currentLettersInstance = Instantiate (seven.letterGameObject, letterOriginD, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [0, 0] = new GameData.letter {score = seven.score, name = seven.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[0,0] = true;
		
		currentLettersInstance = Instantiate (two.letterGameObject, letterBesideD, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [0, 1] = new GameData.letter {score = two.score, name = two.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[0,1] = true;
		
		currentLettersInstance = Instantiate (three.letterGameObject, letterBesideBesideD, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [0, 2] = new GameData.letter {score = three.score, name = three.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[0,2] = true;
		
		currentLettersInstance = Instantiate (HorizontalPill.letterGameObject, horizontalPill, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [0, 3] = new GameData.letter {score = HorizontalPill.score, name = HorizontalPill.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[0,3] = true;
		
		currentLettersInstance = Instantiate (four.letterGameObject, letterBesideHP, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [0, 4] = new GameData.letter {score = four.score, name = four.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[0,4] = true;
		
		currentLettersInstance = Instantiate (six.letterGameObject, letterBesideBesideHP, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [0, 5] = new GameData.letter {score = six.score, name = six.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[0,5] = true;
		
		currentLettersInstance = Instantiate (one.letterGameObject, letterBesidetrice, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [0, 6] = new GameData.letter {score = one.score, name = one.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[0,6] = true;
		gameDataRef.isVericalPillTutorialMode = false;
		Debug.Log ("<><><VerticalPill: "+gameDataRef.isVericalPillTutorialMode);
		
		activeState = new Assets.scripts.States.tutorialScript.tutorialManagerState (this);
	}
	/// <summary>
	/// Seeds a three-by-three block over rows 0 to 2 and columns 2 to 4 with the bomb in its centre
	/// cell at row 1, column 3. Letter k is created but never placed, and tiles are not created in
	/// row or column order.
	/// </summary>
	void initiateBombSequence () {
		
		
		
		Vector3 letterOriginG = new Vector3(1.10f, 0.1359999f, 0.0f);
		
		Vector3 letterBesideG = new Vector3(1.47f, 0.1359999f, 0.0f);
		Vector3 letterBesideBesideG = new Vector3(1.84f, 0.1359999f, 0.0f);
		Vector3 letterBelowG = new Vector3(1.10f, 0.2819999f, 0.0f);
		// Centre cell of the block; the bomb is the only tile here at z -2.
		Vector3 letterBombCentre = new Vector3(1.47f, 0.2819999f, -2.0f);
		Vector3 letterBesideBomb = new Vector3(1.84f, 0.2819999f, 0.0f);
		Vector3 letterBelowBelowG = new Vector3(1.10f, 0.4279999f, 0.0f);
		
		
		Vector3 letterABelowBomb = new Vector3(1.47f, 0.4279999f, 0.0f);
		
		Vector3 letterABelowABelowG = new Vector3(1.84f, 0.4279999f, 0.0f);
		
		
		
		GameData.letter one = initNextLetterList("k");
		GameData.letter two = initNextLetterList("o");
		GameData.letter three = initNextLetterList("x");
		GameData.letter four = initNextLetterList("j");
		GameData.letter bomb = initNextLetterList("()");
		GameData.letter six = initNextLetterList("m");
		GameData.letter seven = initNextLetterList("d");
		GameData.letter eight = initNextLetterList("h");
		GameData.letter nine = initNextLetterList("e");
		
		// Sets bomb tutorial mode; the vertical-pill flag is cleared after the tiles are placed.
		gameDataRef.isBombTutorialMode = true;
		
		GameObject currentLettersInstance;
		
		
		//setting letter x at 0,2
		currentLettersInstance = Instantiate (three.letterGameObject, letterOriginG, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [0, 2] = new GameData.letter {score = three.score, name = three.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[0,2] = true;
		
		currentLettersInstance = Instantiate (bomb.letterGameObject, letterBombCentre, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [1, 3] = new GameData.letter {score = bomb.score, name = bomb.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[1,3] = true;
		
		currentLettersInstance = Instantiate (four.letterGameObject, letterBesideBesideG, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [0, 4] = new GameData.letter {score = four.score, name = four.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[0,4] = true;
		
		currentLettersInstance = Instantiate (seven.letterGameObject, letterBelowG, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [1, 2] = new GameData.letter {score = seven.score, name = seven.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[1,2] = true;
		
		currentLettersInstance = Instantiate (two.letterGameObject, letterBesideG, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [0, 3] = new GameData.letter {score = two.score, name = two.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[0,3] = true;
		
		currentLettersInstance = Instantiate (six.letterGameObject, letterBesideBomb, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [1, 4] = new GameData.letter {score = six.score, name = six.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[1,4] = true;
		
		currentLettersInstance = Instantiate (one.letterGameObject, letterBelowBelowG, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [2, 2] = new GameData.letter {score = one.score, name = one.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[2,2] = true;
		
		currentLettersInstance = Instantiate (eight.letterGameObject, letterABelowBomb, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [2, 3] = new GameData.letter {score = eight.score, name = eight.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[2,3] = true;
		
		currentLettersInstance = Instantiate (nine.letterGameObject, letterABelowABelowG, Quaternion.identity) as GameObject;
		gameDataRef.lettersArray [2, 4] = new GameData.letter {score = nine.score, name = nine.name, letterGameObject = currentLettersInstance};
		gameDataRef.gridArray[2,4] = true;
		
		gameDataRef.isVericalPillTutorialMode = false;
		Debug.Log ("<><><VerticalPill: "+gameDataRef.isVericalPillTutorialMode);
		
		activeState = new Assets.scripts.States.tutorialScript.tutorialManagerState (this);
	}
	
	/// <summary>
	/// Just passes the level id on to initializeNextLettersList; nothing is checked here.
	/// </summary>
	void verifyNextLettersList (int levelId) {
		initializeNextLettersList(levelId);
	}
	
	/// <summary>
	/// Rebuilds the letter queue from scratch. It adds the characters of the first 83 six-letter
	/// words, then power-ups by level, then a fixed run of letters, and shuffles the whole list.
	/// Level thresholds add up: level 12, for example, gets five vertical pills and five horizontal
	/// pills, and level 16 or above also gets five bombs.
	/// </summary>
	void initializeNextLettersList (int lvlId) {
		
		gameDataRef.nextLettersList.Clear();
		
		// The fixed bound of 83 requires sixLettersWordList to hold at least 83 entries.
		for (int i = 0; i < 83; i++) {
			
			
			char[] chars = gameDataRef.sixLettersWordList[i].ToCharArray();
			
			
			// Any character without a case in initNextLetterList, such as an uppercase letter,
			// adds a null entry.
			for (int j = 0; j < chars.Length; j++)
				gameDataRef.nextLettersList.Add(initNextLetterList(chars[j].ToString ()));
		}
		
		
		
		// Levels 7 and up get five vertical pills; both branches of the inner test add two more,
		// so the count is five either way.
		if (lvlId >= 7) {
			
			//--- BEGIN: PRAMAS ---
			gameDataRef.nextLettersList.Add (initNextLetterList("^"));
			gameDataRef.nextLettersList.Add (initNextLetterList("^"));
			gameDataRef.nextLettersList.Add (initNextLetterList("^"));
			
			if (lvlId < 10) {
				gameDataRef.nextLettersList.Add (initNextLetterList("^"));
				gameDataRef.nextLettersList.Add (initNextLetterList("^"));
			} else {
				gameDataRef.nextLettersList.Add (initNextLetterList("^"));
				gameDataRef.nextLettersList.Add (initNextLetterList("^"));
			}
			
			//--- END: PRAMAS ---
			
		}
		
		// Levels 10 and up get five horizontal pills; again both inner branches add the same two.
		if (lvlId >= 10) {
			//--- BEGIN: PRAMAS ---
			gameDataRef.nextLettersList.Add(initNextLetterList("<>"));
			gameDataRef.nextLettersList.Add(initNextLetterList("<>"));
			gameDataRef.nextLettersList.Add(initNextLetterList("<>"));
			
			if (lvlId < 16) {
				gameDataRef.nextLettersList.Add(initNextLetterList("<>"));
				gameDataRef.nextLettersList.Add(initNextLetterList("<>"));
			} else {
				
				gameDataRef.nextLettersList.Add(initNextLetterList("<>"));
				gameDataRef.nextLettersList.Add(initNextLetterList("<>"));
			}
			
			//--- END: PRAMAS ---
		}
		
		// Levels 16 and up get five bombs.
		if(lvlId>=16) {
			
			gameDataRef.nextLettersList.Add(initNextLetterList("()"));
			gameDataRef.nextLettersList.Add(initNextLetterList("()"));
			gameDataRef.nextLettersList.Add(initNextLetterList("()"));
			gameDataRef.nextLettersList.Add(initNextLetterList("()"));
			gameDataRef.nextLettersList.Add(initNextLetterList("()"));
		}
		
		gameDataRef.nextLettersList.Add(initNextLetterList("f"));
		gameDataRef.nextLettersList.Add(initNextLetterList("i"));
		gameDataRef.nextLettersList.Add(initNextLetterList("a"));
		gameDataRef.nextLettersList.Add(initNextLetterList("h"));
		gameDataRef.nextLettersList.Add(initNextLetterList("d"));
		gameDataRef.nextLettersList.Add(initNextLetterList("f"));
		gameDataRef.nextLettersList.Add(initNextLetterList("u"));
		gameDataRef.nextLettersList.Add(initNextLetterList("r"));
		gameDataRef.nextLettersList.Add(initNextLetterList("i"));
		gameDataRef.nextLettersList.Add(initNextLetterList("y"));
		gameDataRef.nextLettersList.Add(initNextLetterList("e"));
		gameDataRef.nextLettersList.Add(initNextLetterList("y"));
		
		
		gameDataRef.nextLettersList.Add(initNextLetterList("x"));
		gameDataRef.nextLettersList.Add(initNextLetterList("z"));
		gameDataRef.nextLettersList.Add(initNextLetterList("z"));
		gameDataRef.nextLettersList.Add(initNextLetterList("x"));
		
		
		
		
		// Each character of this literal becomes one more queued letter before the shuffle.
		char[] charsinner = "oekneixdlraojypzecovoknbewlragtgomzcvsfhbewxodugtmypqsfh".ToCharArray();
		
		
			for (int i = 0; i < charsinner.Length; i++)
				gameDataRef.nextLettersList.Add(initNextLetterList(charsinner[i].ToString ()));
		
		// Shuffling is done last, so the word letters, power-ups and fixed letters all end up
		// mixed together.
		randomizeNextLetters ();
	}
	
	/// <summary>
	/// In-place swap shuffle: each position i swaps with a random position from i to the end.
	/// Unity's integer Random.Range leaves out the upper bound, so the index never passes Count -
	/// 1, and i may swap with itself.
	/// </summary>
	void randomizeNextLetters () {
		for (int i = 0; i < gameDataRef.nextLettersList.Count; i++) {
			GameData.letter temp = gameDataRef.nextLettersList[i];
			
			int randomIndex = UnityEngine.Random.Range(i,gameDataRef.nextLettersList.Count);
				
			gameDataRef.nextLettersList[i] = gameDataRef.nextLettersList[randomIndex];
			gameDataRef.nextLettersList[randomIndex] = temp;
		}
	}

	/// <summary>
	/// Starts the play sequence only when the quit menu sprite sits exactly at y 3.44. This is an
	/// exact float comparison, so any other position, however close, ignores the click.
	/// </summary>
	void onPlayClicked(){
		
		Debug.Log ("onPlayClicked()");
		if (menuquitGameSprite.position.y != 3.44f) {
			return;
		}
		
		GameStatsDto gameStats = statsManager.fetchGameStats();
		// Finds the level button whose tag equals the stored player level number and moves the
		// current-level marker onto it, keeping the marker's own z.
		GameObject currentLevel = GameObject.FindGameObjectWithTag( gameStats.PlayerLevelId.ToString() );
		Debug.Log ("currentLevel: " + currentLevel.tag);
		gameDataRef.currentlevelSprite.transform.position = new Vector3(currentLevel.transform.position.x, currentLevel.transform.position.y, gameDataRef.currentlevelSprite.transform.position.z);
		
		// Sets the flag that makes Update run the button pulse and then launch the level.
		playClicked = true;
		livesSprite.GetComponent<heartMovementScript> ().enabled=true;
		// Moves the share board and the game-over screen to y 3.44, the same height the menu check
		// above uses.
		managerInstance.gameDataRef.shareBoardSprite.transform.position = new Vector3 (1.495079f, 3.44f, managerInstance.gameDataRef.shareBoardSprite.transform.position.z);
		gameOverScreen.transform.position = new Vector3 (gameOverScreen.transform.position.x, 3.44f, gameOverScreen.transform.position.z);
	}

	
	
	
	
	
	/// <summary>
	/// Lets states hand control to another state; the new state takes effect from the next Update
	/// or OnGUI call.
	/// </summary>
	public void SwitchState (IStateBase newState) {
		activeState = newState;
	}
	
	
	/// <summary>
	/// Maps a one-letter string, or one of the three power-up tokens, to a new letter record
	/// holding its score and its prefab from GameData. Pills score 80 and bombs 60, while plain
	/// letters score from 1 to 10. Only lowercase a to z and the three tokens are matched; anything
	/// else returns null.
	/// </summary>
	public GameData.letter initNextLetterList (string letter) {
		switch (letter) {
		case "<>":
			return new GameData.letter {score = 80, name = "<>", letterGameObject = gameDataRef.letterHorizonatalPill};
		case "^":
			return new GameData.letter {score = 80, name = "^", letterGameObject = gameDataRef.letterVerticalPill};
		case "()":
			return new GameData.letter {score = 60, name = "()", letterGameObject = gameDataRef.letterBomb};
		case "a":
			return new GameData.letter {score = 1, name = "a", letterGameObject = gameDataRef.letterA};
		case "b":
			return new GameData.letter {score = 4, name = "b", letterGameObject = gameDataRef.letterB};
		case "c":
			return new GameData.letter {score = 4, name = "c", letterGameObject = gameDataRef.letterC};
		case "d":
			return new GameData.letter {score = 2, name = "d", letterGameObject = gameDataRef.letterD};
		case "e":
			return new GameData.letter {score = 1, name = "e", letterGameObject = gameDataRef.letterE};
		case "f":
			return new GameData.letter {score = 4, name = "f", letterGameObject = gameDataRef.letterFF};
		case "g":
			return new GameData.letter {score = 3, name = "g", letterGameObject = gameDataRef.letterG};
		case "h":
			return new GameData.letter {score = 3, name = "h", letterGameObject = gameDataRef.letterH};
		case "i":
			return new GameData.letter {score = 1, name = "i", letterGameObject = gameDataRef.letterI};
		case "j":
			return new GameData.letter {score = 10, name = "j", letterGameObject = gameDataRef.letterJ};
		case "k":
			return new GameData.letter {score = 5, name = "k", letterGameObject = gameDataRef.letterK};
		case "l":
			return new GameData.letter {score = 2, name = "l", letterGameObject = gameDataRef.letterL};
		case "m":
			return new GameData.letter {score = 4, name = "m", letterGameObject = gameDataRef.letterM};
		case "n":
			return new GameData.letter {score = 2, name = "n", letterGameObject = gameDataRef.letterN};
		case "o":
			return new GameData.letter {score = 1, name = "o", letterGameObject = gameDataRef.letterO};
		case "p":
			return new GameData.letter {score = 4, name = "p", letterGameObject = gameDataRef.letterP};
		case "q":
			return new GameData.letter {score = 10, name = "q", letterGameObject = gameDataRef.letterQ};
		case "r":
			return new GameData.letter {score = 1, name = "r", letterGameObject = gameDataRef.letterR};
		case "s":
			return new GameData.letter {score = 1, name = "s", letterGameObject = gameDataRef.letterS};
		case "t":
			return new GameData.letter {score = 1, name = "t", letterGameObject = gameDataRef.letterT};
		case "u":
			return new GameData.letter {score = 2, name = "u", letterGameObject = gameDataRef.letterU};
		case "v":
			return new GameData.letter {score = 5, name = "v", letterGameObject = gameDataRef.letterV};
		case "w":
			return new GameData.letter {score = 4, name = "w", letterGameObject = gameDataRef.letterW};
		case "x":
			return new GameData.letter {score = 8, name = "x", letterGameObject = gameDataRef.letterX};
		case "y":
			return new GameData.letter {score = 3, name = "y", letterGameObject = gameDataRef.letterY};
		case "z":
			return new GameData.letter {score = 10, name = "z", letterGameObject = gameDataRef.letterZ};
		default:
			return null;
		}
		
	}
	
	
	
	
	/// <summary>
	/// Clears the board: it resets the timer and score text to "0", marks every cell empty and
	/// destroys every placed letter object. The loops use &lt;=, so both grid arrays must have at
	/// least totalRowsCount + 1 rows and totalColumnsCount + 1 columns.
	/// </summary>
	public void destroyAll()
	{
		Debug.Log ("Destroying Al bricks");
		timerText.text = "0";
		gameDataRef.scoreText.text = "0";
		
		for (int i = 0; i <= gameDataRef.totalRowsCount; i++) {
			for (int j = 0; j <= gameDataRef.totalColumnsCount; j++) {
				
				
				if (gameDataRef.gridArray [i,j] == true) {
					gameDataRef.gridArray [i,j] = false;
					
				}
				
				// Destroying the scene object and nulling the cell both matter here: a cell left
				// pointing at a destroyed object would still count as a letter.
				if (gameDataRef.lettersArray [i,j] != null) {
					
					
					Destroy(gameDataRef.lettersArray[i,j].letterGameObject);
					gameDataRef.lettersArray [i, j] = null;
				}
				
				
			}
		}
		
	}
}
