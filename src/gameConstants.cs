/*
 * Holds achievement and leaderboard id strings and the score and word-count thresholds that match
 * them by tier name. They are const on a component class, so they are read through the type name
 * and need no instance in a scene.
 */
using UnityEngine;

public class gameConstants : MonoBehaviour
{
    public const string leaderBoardId = "YOUR_LEADERBOARD_ID";
    public const string wordWizardBronze = "YOUR_ACHIEVEMENT_ID_WORD_WIZARD_BRONZE";
    public const string wordWizardSilver = "YOUR_ACHIEVEMENT_ID_WORD_WIZARD_SILVER";
    public const string wordWizardGold = "YOUR_ACHIEVEMENT_ID_WORD_WIZARD_GOLD";
    public const string wordWizardPlatinum = "YOUR_ACHIEVEMENT_ID_WORD_WIZARD_PLATINUM";

    public const string theTriMaster = "YOUR_ACHIEVEMENT_ID_TRI_MASTER";
    public const string theTetraMaster = "YOUR_ACHIEVEMENT_ID_TETRA_MASTER";
    public const string thePentaMaster = "YOUR_ACHIEVEMENT_ID_PENTA_MASTER";
    public const string theHexaMaster = "YOUR_ACHIEVEMENT_ID_HEXA_MASTER";

    public const string theBronzeScoreKnight = "YOUR_ACHIEVEMENT_ID_BRONZE_SCORE_KNIGHT";
    public const string theSilverScoreKnight = "YOUR_ACHIEVEMENT_ID_SILVER_SCORE_KNIGHT";
    public const string theGoldScoreKnight = "YOUR_ACHIEVEMENT_ID_GOLD_SCORE_KNIGHT";
    public const string thePlatinumScoreKnight = "YOUR_ACHIEVEMENT_ID_PLATINUM_SCORE_KNIGHT";


    public const string theBronzeShareShield = "YOUR_ACHIEVEMENT_ID_BRONZE_SHARE_SHIELD";
    public const string theSilverShareShield = "YOUR_ACHIEVEMENT_ID_SILVER_SHARE_SHIELD";
    public const string theGoldShareShield = "YOUR_ACHIEVEMENT_ID_GOLD_SHARE_SHIELD";
    public const string theMagicShop = "YOUR_ACHIEVEMENT_ID_MAGIC_SHOP";



    /// <summary>
    /// Score thresholds rise from bronze 5000 through silver 10000 and gold 15000 to platinum
    /// 25000, matching the four ScoreKnight ids by tier.
    /// </summary>
    public const int bronzeScore = 5000;
    public const int silverScore = 10000;
    public const int goldScore = 15000;
    public const int platinumScore = 25000;

    /// <summary>
    /// Word-count thresholds for the four wordWizard tiers, rising 100, 250, 500 and 1000.
    /// </summary>
    public const int bronzeWordCount = 100;
    public const int silverWordCount = 250;
    public const int goldWordCount = 500;
    public const int platinumWordCount = 1000;

    /// <summary>
    /// Unlike the tier thresholds, these counts fall from triMaster to hexaMaster (100, 100, 50,
    /// 10), and each matches the Master id with the same prefix.
    /// </summary>
    public const int triMasterWordCount = 100;
    public const int tetraMasterWordCount = 100;
    public const int pentaMasterWordCount = 50;
    public const int hexaMasterWordCount = 10;
}
