/*
 * Holds six achievement counters (shares, words, and the tri, tetra, penta and hexa master counts)
 * as one serializable record. GameStatsManager.updateAchievements stores a whole instance into the
 * saved game stats, replacing the previous one. Each public field is also reached through a
 * matching property, and both routes read and write the same storage.
 */
using System;


[Serializable]
public class AchievementStats {
    public int facebookShareCount;
    public int wordsCount;
    public int triMasterCount;
    public int tetraMasterCount;
    public int pentaMasterCount;
    public int hexaMasterCount;

    /// <summary>
    /// Leaves every counter at zero; the first-run save in GameStatsManager uses this constructor
    /// for its empty record.
    /// </summary>
    public AchievementStats() {

    }

    public AchievementStats(int facebookShareCount, int wordsCount, int triMasterCount, int tetraMasterCount, int pentaMasterCount, int hexaMasterCount) {
        this.facebookShareCount = facebookShareCount;
        this.wordsCount = wordsCount;
        this.triMasterCount = triMasterCount;
        this.tetraMasterCount = tetraMasterCount;
        this.pentaMasterCount = pentaMasterCount;
        this.hexaMasterCount = hexaMasterCount;
    }
      
    public int FacebookShareCount {
      get { return this.facebookShareCount; }
      set { facebookShareCount = value; }
    }

    public int HexaMasterCount {
      get { return this.hexaMasterCount; }
      set { hexaMasterCount = value; }
    }

    public int PentaMasterCount {
      get { return this.pentaMasterCount; }
      set { pentaMasterCount = value; }
    }
    public int TetraMasterCount {
      get { return this.tetraMasterCount; }
      set { tetraMasterCount = value; }
    }
    public int TriMasterCount {
      get { return this.triMasterCount; }
      set { triMasterCount = value; }
    }
    public int WordsCount {
      get { return this.wordsCount; }
      set { wordsCount = value; }
    }

}
