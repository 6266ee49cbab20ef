/*
 * Serializable record of one level's progress: its id, score, completion flag and a list of high
 * scores. GameStatsManager builds these when saving and sums LevelScore across all entries for the
 * leaderboard total. The constructor keeps the reference it is given instead of copying, so
 * entries built from the same list share it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LevelsDto
{
    private int levelId;
    private int levelScore;
    private bool isLevelCompleted;
    private List<HighScoresDto> highScoresList = new List<HighScoresDto>();

    public LevelsDto(int levelId, int levelScore, bool isLevelCompleted, List<HighScoresDto> highScoresList)
    {
        this.levelId = levelId;
        this.levelScore = levelScore;
        this.isLevelCompleted = isLevelCompleted;
        this.highScoresList = highScoresList;

    }


    /// <summary>
    /// Keeps the field's default empty list; the four-argument constructor instead stores the
    /// caller's list, even a null one.
    /// </summary>
    public LevelsDto()
    {

    }
    void Start()
    {

    }
    void Update()
    {

    }
    public bool IsLevelCompleted
    {
        get
        {
            return isLevelCompleted;
        }
        set
        {
            isLevelCompleted = value;
        }
    }
    public int LevelId
    {
        get
        {
            return levelId;
        }
        set
        {
            levelId = value;
        }
    }
    public int LevelScore
    {
        get
        {
            return levelScore;
        }
        set
        {
            levelScore = value;
        }
    }
    public List<HighScoresDto> HighScoresList
    {
        get
        {
            return highScoresList;
        }
        set
        {
            highScoresList = value;
        }
    }


}
