/*
 * Holds the saved state as private fields behind public get/set properties, which XmlSerializer
 * writes and reads. FileManager builds the object on a read through the parameterless constructor,
 * while new stats come from the full constructor.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The saved player state: level, tutorials shown, achievements, levels, lives and word counters.
/// </summary>
[Serializable]
public class GameStatsDto
{
    /// <summary>
    /// Its value, as a string, is the tag Pathing looks for to find the current level's button.
    /// </summary>
    private int playerLevelId;
    /// <summary>
    /// No property exposes these three, and XmlSerializer only writes public fields and read/write
    /// properties, so they are left out of the save.
    /// </summary>
    private string playerFbId;
    private string playerName;
    private string playerProfilePic;
    private bool isTutorialShowed;
    private bool isVerticalTutorialShowed;
    private bool isHorizontalTutorialShowed;
    private bool isBombTutorialShowed;
    /// <summary>
    /// These start out non-null, so a save without these elements reads back with an empty
    /// AchievementStats and an empty list.
    /// </summary>
    private AchievementStats acStats = new AchievementStats();
    private List<LevelsDto> levels = new List<LevelsDto>();
    private int playerLives;
    private int wordsCount;
    private int threeLetterWordCount;
    private int fourLetterWordCount;
    private int fiveLetterWordCount;
    private int sixLetterWordCount;

    /// <summary>
    /// Seconds since local midnight at which every lost life is back.
    /// </summary>
    public double targetDateTime;

    /// <summary>
    /// The parameter order differs from the field order: targetDateTime comes after playerLives and
    /// before the word counts, so check it when adding arguments.
    /// </summary>
    public GameStatsDto(int playerLevelId, string playerFbId, string playerName, string playerProfilePic,
        bool isTutorialShowed, bool isVerticalTutorialShowed, bool isHorizontalTutorialShowed, bool isBombTutorialShowed,
        AchievementStats acStats, List<LevelsDto> levels, int playerLives, double targetDateTime, int wordsCount,
        int threeLetterWordCount, int fourLetterWordCount, int fiveLetterWordCount, int sixLetterWordCount)
    {
        this.playerLevelId = playerLevelId;
        this.playerFbId = playerFbId;
        this.playerName = playerName;
        this.playerProfilePic = playerProfilePic;
        this.isTutorialShowed = isTutorialShowed;
        this.isVerticalTutorialShowed = isVerticalTutorialShowed;
        this.isHorizontalTutorialShowed = isHorizontalTutorialShowed;
        this.isBombTutorialShowed = isBombTutorialShowed;
        // Taken as given, so a null passed here stays null and overrides the defaults above.
        this.acStats = acStats;
        this.levels = levels;
        this.playerLives = playerLives;
        this.targetDateTime = targetDateTime;
        this.wordsCount = wordsCount;
        this.threeLetterWordCount = threeLetterWordCount;
        this.fourLetterWordCount = fourLetterWordCount;
        this.fiveLetterWordCount = fiveLetterWordCount;
        this.sixLetterWordCount = sixLetterWordCount;
    }

    /// <summary>
    /// For reading a save back.
    /// </summary>
    public GameStatsDto()
    {

    }
    /// <summary>
    /// Also the tag of the map button that Pathing drives the cart to.
    /// </summary>
    public int PlayerLevelId
    {
        get
        {
            return playerLevelId;
        }
        set
        {
            playerLevelId = value;
        }
    }
    public string PlayerFbId
    {
        get
        {
            return playerFbId;
        }
        set
        {
            playerFbId = value;
        }
    }
    /// <summary>
    /// The four tutorial flags are saved, so each tutorial's state carries over to the next run.
    /// </summary>
    public bool IsTutorialShowed
    {
        get
        {
            return isTutorialShowed;
        }
        set
        {
            isTutorialShowed = value;
        }
    }
    public bool IsVerticalTutorialShowed
    {
        get
        {
            return isVerticalTutorialShowed;
        }
        set
        {
            isVerticalTutorialShowed = value;
        }
    }
    public bool IsHorizontalTutorialShowed
    {
        get
        {
            return isHorizontalTutorialShowed;
        }
        set
        {
            isHorizontalTutorialShowed = value;
        }
    }
    public bool IsBombTutorialShowed
    {
        get
        {
            return isBombTutorialShowed;
        }
        set
        {
            isBombTutorialShowed = value;
        }
    }
    public AchievementStats AcStats
    {
        get
        {
            return acStats;
        }
        set
        {
            acStats = value;
        }
    }
    /// <summary>
    /// The list object itself is returned, so a change made through it also changes this DTO.
    /// </summary>
    public List<LevelsDto> Levels
    {
        get
        {
            return levels;
        }
        set
        {
            levels = value;
        }
    }
    /// <summary>
    /// Read back with targetDateTime, the public field above, which is saved with the rest.
    /// </summary>
    public int PlayerLives
    {
        get
        {
            return playerLives;
        }
        set
        {
            playerLives = value;
        }
    }
    /// <summary>
    /// The total and the per-length counters below are stored separately, and none is derived from
    /// another here.
    /// </summary>
    public int WordsCount
    {
        get
        {
            return wordsCount;
        }
        set
        {
            wordsCount = value;
        }
    }
    public int ThreeLetterWordCount
    {
        get
        {
            return threeLetterWordCount;
        }
        set
        {
            threeLetterWordCount = value;
        }
    }
    public int FourLetterWordCount
    {
        get
        {
            return fourLetterWordCount;
        }
        set
        {
            fourLetterWordCount = value;
        }
    }
    public int FiveLetterWordCount
    {
        get
        {
            return fiveLetterWordCount;
        }
        set
        {
            fiveLetterWordCount = value;
        }
    }
    public int SixLetterWordCount
    {
        get
        {
            return sixLetterWordCount;
        }
        set
        {
            sixLetterWordCount = value;
        }
    }
}
