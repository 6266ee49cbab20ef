// Stand-in for the 2D sprite plug-in (tk2d), a renderer: its components only hold what the game's
// scripts set and read. Nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public int spriteId;
    public Color color = Color.white;
    public Vector3 scale = new Vector3(1f, 1f, 1f);

    public void SetSprite(int newSpriteId)
    {
        spriteId = newSpriteId;
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = string.Empty;
    public TextAnchor anchor;
    public bool formatting;
    public int wordWrapWidth;
    public Vector3 scale = new Vector3(1f, 1f, 1f);
    public Color color = Color.white;
}

public class tk2dCamera : MonoBehaviour
{
}

public class tk2dSpriteAnimationClip
{
    public string name;
}

public class tk2dSpriteAnimation
{
    public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
}

/// <summary>
/// Keeps the clip that plays until Stop.
/// </summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
    public tk2dSpriteAnimation Library;
    public tk2dSpriteAnimationClip CurrentClip;

    public void Play(tk2dSpriteAnimationClip clip)
    {
        CurrentClip = clip;
    }

    public void Stop()
    {
        CurrentClip = null;
    }
}

/// <summary>
/// The tap target: a tap sends SendMessageOnClickMethodName to sendMessageTarget.
/// </summary>
public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName;
}

public class tk2dSpriteCollectionData
{
}
