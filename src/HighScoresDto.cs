/*
 * Serializable record of one high score for a level: level id, scorer name, score, and two strings
 * for a social id and a profile picture, each stored in a private field and reached through a
 * matching property. LevelsDto keeps a list of these. GameStatsManager only ever passes an empty
 * list into each LevelsDto it builds, so no instance is created on the saving path.
 */
using System;
using UnityEngine;

[Serializable]
public class HighScoresDto 
{
    private int levelId;
    private string highScorerName;
    private int highScore;
    private string highScorerFbId;
    private string highScorerProfilePic;


    public HighScoresDto(int levelId,string highScorerName,int highScore,string highScorerFbId,string highScorerProfilePic)
    {
        this.levelId = levelId;
        this.highScorerName = highScorerName;
        this.highScore = highScore;
        this.highScorerFbId = highScorerFbId;
        this.highScorerProfilePic = highScorerProfilePic;
    }
    /// <summary>
    /// Leaves both ints at zero and all three strings null until the properties are set.
    /// </summary>
    public HighScoresDto()
    {
        
    }

    void Start()
    {
        
    }
    void Update()
    {
        
    }
    public int HighScore
    {
        get
        {
            return highScore;
        }
        set
        {
            highScore = value;
        }
    }
    public string HighScorerFbId
    {
        get
        {
            return highScorerFbId;
        }
        set
        {
            highScorerFbId = value;
        }
    }
    public string HighScorerName
    {
        get
        {
            return highScorerName;
        }
        set
        {
            highScorerName = value;
        }
    }
    public string HighScorerProfilePic
    {
        get
        {
            return highScorerProfilePic;
        }
        set
        {
            highScorerProfilePic = value;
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
}
