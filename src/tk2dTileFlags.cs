using UnityEngine;
/// <summary>
/// Flags sit in the top byte, leaving the low 24 bits clear, and can be combined, e.g. FlipX |
/// Rot90 = 0x05000000.
/// </summary>
[System.Flags]
/// <summary>
/// Tile flags
/// </summary>
public enum tk2dTileFlags
{
	/// <summary>
	/// No flags
	/// </summary>
    None = 0x0,
    /// <summary>
    /// Flip tile in the X axis (left to right) baking scaling of -1 in X
    /// </summary>
    FlipX = 0x01000000,
    /// <summary>
    /// Flip tile in the Y axis (top to bottom) baking scaling of -1 in Y
    /// </summary>
    FlipY = 0x02000000,
    /// <summary>
    /// Rotate the geometry a tile by 90 degrees. This can be used with other flip tags to completely transform the tile.
    /// </summary>
    Rot90 = 0x04000000,
}
