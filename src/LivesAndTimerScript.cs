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
    }

    // Use this for initialization
    void Start()
    {
        initialTime = Time.time + timeInterval;

        gameStats = GameStateManagr.managerInstance.statsManager.fetchGameStats();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void onLivesClicked()
    {
        // Buying is offered only when the lives label reads exactly "0". The shown text decides,
        // not currentLives, so zero lives written any other way never starts a purchase.
        if (livesText.text.Equals("0"))
        {
            Debug.Log("purchasing lives");
            IABAndroid.purchaseProduct("test_lives_unmanaged");
        }
    }
}
