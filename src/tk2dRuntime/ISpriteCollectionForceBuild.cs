namespace tk2dRuntime
{
	/// <summary>
	/// Allows for deterministic builds on demand
	/// Included for completeness
	/// </summary>
	public interface ISpriteCollectionForceBuild
    {
		/// <summary>
		/// Whether the specified sprite collection is in use
		/// </summary>
        bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
		/// <summary>
		/// Forces the build.
		/// </summary>
        void ForceBuild();
        
    }
}
