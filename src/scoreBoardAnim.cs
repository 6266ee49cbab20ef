/*
 * Runs the score board's exit. After a play click the play object grows for ten frames and shrinks
 * for ten. The pieces then slide one at a time: the play object right, the target-score text left,
 * then the board up. At the end they are reset, and the code either opens the selected level or
 * unlocks dragging. A close click skips the grow and shrink and starts sliding at once. The final
 * reset is gated by the static animationStopped flag, which this code sets false after one reset.
 */
using UnityEngine;

public class scoreBoardAnim : MonoBehaviour
{

    public GameObject playObject;
    Transform playObjectTransform;

    bool playClicked = false;
    bool hideScoreBoard = false;
    bool reverseScale = false;
    public static bool animationStopped = true;
    /// <summary>
    /// Counts the frames of the current grow or shrink step, from 0 up to 10.
    /// </summary>
    int turns = 0;

    public tk2dTextMesh targetScore;
    Transform targetScoreTransform;

    public tk2dSprite scoreBoardSprite;
    Transform scoreBoardSpriteTransform;

    // Use this for initialization
    void Start()
    {
        playObjectTransform = playObject.transform;
        targetScoreTransform = targetScore.gameObject.transform;
        scoreBoardSpriteTransform = scoreBoardSprite.gameObject.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Ten steps of 0.0185 grow each axis by 0.185 in total. Once turns reaches 10, the next
        // frame flips reverseScale and resets turns, and ten more steps shrink the object back.
        if (playClicked && turns < 10)
        {
            if (!reverseScale)
            {
                float x = playObjectTransform.localScale.x + 0.0185f;
                float y = playObjectTransform.localScale.y + 0.0185f;
                playObjectTransform.localScale = new Vector3(x, y, playObjectTransform.localScale.z);
                turns++;
            }
            else
            {
                float x = playObjectTransform.localScale.x - 0.0185f;
                float y = playObjectTransform.localScale.y - 0.0185f;
                playObjectTransform.localScale = new Vector3(x, y, playObjectTransform.localScale.z);
                turns++;
            }
        }
        else if (turns == 10 && !reverseScale)
        {
            reverseScale = true;
            turns = 0;
        }
        else if (turns == 10 && reverseScale)
        {
            hideScoreBoard = true;
        }

        if (hideScoreBoard)
        {
            // The else-if chain moves only one object per frame. The play object moves right by 1
            // until its x reaches -2.042477, then the text moves left by 1 to -9.93, then the
            // board rises by 0.125 to 3.24. Translate uses local axes by default, while these
            // tests read world positions.
            if (playObjectTransform.position.x < -2.042477f)
            {
                playObjectTransform.Translate(new Vector3(1, 0, 0));
            }
            else if (targetScoreTransform.position.x > -9.93f)
            {
                targetScoreTransform.Translate(new Vector3(-1, 0, 0));
            }
            else if (scoreBoardSpriteTransform.position.y < 3.24f)
            {
                scoreBoardSpriteTransform.Translate(new Vector3(0, 0.125f, 0));
            }
            else if (animationStopped)
            {
                initViews();
                animationStopped = false;
                MapLevelsScript.animationStarted = false;
                // Play and close both end here, but only a play click reaches OnLevelSelected. Its
                // state is cleared first so that the next click starts a fresh grow and shrink.
                if (playClicked)
                {
                    playClicked = false;
                    hideScoreBoard = false;
                    turns = 0;
                    reverseScale = false;
                    GameStateManagr.managerInstance.OnLevelSelected(GameStateManagr.managerInstance.gameDataRef.mapLevelSprite.gameObject);
                }
                else
                {
                    storyDragScript.isDragLocked = false;
                }

            }
        }
    }

    void onPlayClicked()
    {
        playClicked = true;
        // Points the shared timer at the scene's timerScript on every play click.
        GameStateManagr.managerInstance.gameDataRef.timer = GameStateManagr.managerInstance.TimerTargetObject.GetComponent<timerScript>();
    }

    void onCloseClicked()
    {
        Debug.Log("onClose clicked");
        hideScoreBoard = true;
        playClicked = false;
        // Clearing turns and reverseScale stops any grow or shrink in progress, so sliding starts
        // from the current scale.
        turns = 0;
        reverseScale = false;
    }

    void initViews()
    {
        // These positions meet or pass the slide limits, so a later slide finds its conditions
        // already met unless the objects have been moved in the meantime.
        scoreBoardSpriteTransform.position = new Vector3(-5.286045f, 3.44f, -3f);
        targetScoreTransform.position = new Vector3(-9.93f, 1.091176f, -4f);
        playObjectTransform.position = new Vector3(-2.042477f, 0.6112283f, 4f);
        scoreBoardSprite.gameObject.SetActive(false);
        hideScoreBoard = false;
        tk2dSpriteAnimator SA = playObject.GetComponentInChildren<tk2dSpriteAnimator>();
        SA.Stop();
    }

}
