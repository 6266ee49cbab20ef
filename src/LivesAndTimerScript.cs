/*
 * Shows the player's lives and, while they are below five, counts down to the next returning life
 * once per second. Lives are read from the stats manager at Start and on updateGameStats. Update
 * derives how many lives have returned from gameStats.targetDateTime and the current time of day,
 * saves any gain and refreshes the three timer labels.
 */
using UnityEngine;

public class LivesAndTimerScript : MonoBehaviour
{
    public tk2dTextMesh livesText, livesBoardTimerText, livesTimerText, livesBoardOnMapTimerText;

    private int totalLives = 5;
    private int currentLives;

    private float timeInterval = 1.0f;
    private float initialTime;

    private GameStatsDto gameStats;

    public void updateGameStats()
    {
        gameStats = GameStateManagr.managerInstance.statsManager.fetchGameStats();
        showLives();
    }

    void showLives()
    {
        currentLives = gameStats.PlayerLives;
        livesText.text = currentLives.ToString();
    }

    // Use this for initialization
    void Start()
    {
        initialTime = Time.time + timeInterval;

        gameStats = GameStateManagr.managerInstance.statsManager.fetchGameStats();
        showLives();
    }

    // Update is called once per frame
    void Update()
    {
        // initialTime advances by a fixed step rather than being reset from Time.time. After a
        // long frame, the checks therefore run on the following frames until it catches up.
        if (Time.time < initialTime)
        {
            return;
        }
        initialTime += timeInterval;
        if (currentLives >= totalLives)
        {
            return;
        }
        // targetDateTime is the second of the day at which every life is back, one life each
        // lifeTimerTime before it; past midnight the clock starts again at 0.
        double nowTime = System.DateTime.Now.Hour * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second;
        double timeLeft = gameStats.targetDateTime - nowTime;
        if (timeLeft > totalLives * GameStateManagr.managerInstance.gameDataRef.lifeTimerTime)
        {
            timeLeft -= 24 * 3600;
        }
        // Example with lifeTimerTime 1800: timeLeft 4000 gives missingLives = ceil(2.22) = 3 and
        // livesBack 2. secondsLeft is 4000 - 2*1800 = 400, shown as 6:40. Any negative timeLeft
        // gives livesBack 5.
        int missingLives = Mathf.CeilToInt((float)(timeLeft / GameStateManagr.managerInstance.gameDataRef.lifeTimerTime));
        int livesBack = System.Math.Min(totalLives, totalLives - missingLives);
        // Lives only ever rise here; a lower computed count leaves the stored value unchanged.
        if (livesBack > currentLives)
        {
            gameStats.PlayerLives = livesBack;
            GameStateManagr.managerInstance.statsManager.saveLives(gameStats);
            showLives();
        }
        if (currentLives >= totalLives)
        {
            return;
        }
        int secondsLeft = (int)(timeLeft - (missingLives - 1) * GameStateManagr.managerInstance.gameDataRef.lifeTimerTime);
        string nextLife = (secondsLeft / 60) + ":" + (secondsLeft % 60).ToString("00");
        livesBoardTimerText.text = nextLife;
        livesTimerText.text = nextLife;
        livesBoardOnMapTimerText.text = nextLife;
    }

    void onLivesClicked()
    {
        if (livesText.text.Equals("0"))
        {
            Debug.Log("purchasing lives");
            IABAndroid.purchaseProduct("test_lives_unmanaged");
        }
    }
}
