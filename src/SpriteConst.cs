/*
 * Names the integer sprite ids the game uses, together with the strings for a share post. The ids
 * cover unlock and objective sprites, one sprite for each of levels 1 to 40 plus a locked-level
 * sprite, word-length badges, one sprite per letter A to Z and a wood tile. fbDescription is the
 * only member that is static rather than const.
 */
using UnityEngine;

public class SpriteConst {

    /// <summary>
    /// Values repeat across groups: verticalUnlockSprite, objectiveMenu and levelNineteenSpriteId
    /// are all 1. Because of this, a name cannot be recovered from an id value.
    /// </summary>
    public const int verticalUnlockSprite = 1;
    public const int horizontalUnlockSprite = 3;
    public const int bombUnlockSprite = 2;
    public const int objectiveMenu = 1;
    public const int disabledObjective = 5;
    /// <summary>
    /// The level ids do not follow level order: level 1 is 12, level 2 is 14 and level 10 is 0. A
    /// level's sprite must therefore be taken from its own constant rather than computed from the
    /// level number. All 40 values differ, and none equals levelLockedSpriteId (17).
    /// </summary>
    public const int levelOneSpriteId = 12;
    public const int levelTwoSpriteId = 14;
    public const int levelThreeSpriteId = 8;
    public const int levelFourSpriteId = 10;
    public const int levelFiveSpriteId = 11;
    public const int levelSixSpriteId = 7;
    public const int levelSevenSpriteId = 20;
    public const int levelEightSpriteId = 4;
    public const int levelNineSpriteId = 5;
    public const int levelTenSpriteId = 0;
    public const int levelElevenSpriteId = 9;
    public const int levelTwelveSpriteId = 16;
    public const int levelThirteenSpriteId = 21;
    public const int levelFourteenSpriteId = 6;
    public const int levelFifteenSpriteId = 3;
    public const int levelSixteenSpriteId = 13;
    public const int levelSeventeenSpriteId = 15;
    public const int levelEighteenSpriteId = 2;
    public const int levelNineteenSpriteId = 1;
    public const int levelTwentySpriteId = 18;
    public const int levelTwentyOneSpriteId = 42;
    public const int levelTwentyTwoSpriteId = 28;
    public const int levelTwentyThreeSpriteId = 36;
    public const int levelTwentyFourSpriteId = 37;
    public const int levelTwentyFiveSpriteId = 23;
    public const int levelTwentySixSpriteId = 38;
    public const int levelTwentySevenSpriteId = 32;
    public const int levelTwentyEightSpriteId = 34;
    public const int levelTwentyNineSpriteId = 26;
    public const int levelThirtySpriteId = 39;
    public const int levelThirtyOneSpriteId = 27;
    public const int levelThirtyTwoSpriteId = 41;
    public const int levelThirtyThreeSpriteId = 35;
    public const int levelThirtyFourSpriteId = 33;
    public const int levelThirtyFiveSpriteId = 25;
    public const int levelThirtySixSpriteId = 40;
    public const int levelThirtySevenSpriteId = 24;
    public const int levelThirtyEightSpriteId = 30;
    public const int levelThirtyNineSpriteId = 31;
    public const int levelFourtySpriteId = 29;
    public const int levelLockedSpriteId = 17;

    //FOR PLIST
    public const int threeLetterWord = 28;
    /// <summary>
    /// Together with threeLetterWord above, the five word-length ids, the 26 letter ids and
    /// woodSpriteId are 32 different values that cover 7 to 38 exactly once. No two of these
    /// sprites share an id.
    /// </summary>
    public const int fourLetterWord = 32;
    public const int fiveLetterWord = 20;
    public const int sixLetterWord = 15;
    public const int sevenLetterWord = 9;
    public const int aSprite = 10;
    public const int bSprite = 24;
    public const int cSprite = 14;
    public const int dSprite = 18;
    public const int eSprite = 23;
    public const int fSprite = 13;
    public const int gSprite = 16;
    public const int hSprite = 37;
    public const int iSprite = 35;
    public const int jSprite = 26;
    public const int kSprite = 22;
    public const int lSprite = 7;
    public const int mSprite = 30;
    public const int nSprite = 12;
    public const int oSprite = 17;
    public const int pSprite = 27;
    public const int qSprite = 33;
    public const int rSprite = 21;
    public const int sSprite = 19;
    public const int tSprite = 31;
    public const int uSprite = 11;
    public const int vSprite = 25;
    public const int wSprite = 36;
    public const int xSprite = 34;
    public const int ySprite = 8;
    public const int zSprite = 29;
    public const int woodSpriteId = 38;

    //FB_CONST
    public const string fbShareLink = @"http://www.studio.example/";
    public const string fbLinkName = @"Skitrix - The Land of Imagination";
    public const string fbLinkCaption = @"by studio.example";
    /// <summary>
    /// Unlike the other share strings this one is static rather than const, so it can be reassigned
    /// while the game runs.
    /// </summary>
    public static string fbDescription = @"yay, I have Completed Level this in Skitrix, the land Of Imagination";
    public const string fbSharePhotoUrl = @"https://images.studio.example/skitrix.png";

}
