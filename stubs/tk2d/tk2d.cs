// Stand-in for the 2D Toolkit sprite library: sprites with an id, a colour and the names of their
// collection, animated sprites and text meshes. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;
	public Color color = new Color(1, 1, 1, 1);
	/// <summary>The sprite names of this sprite's collection, in id order, as the scene gives them.</summary>
	public List<string> spriteNames = new List<string>();

	public int GetSpriteIdByName(string name) { return spriteNames.IndexOf(name); }
}

public class tk2dAnimatedSprite : tk2dSprite
{
	public bool isPlaying { get; private set; }

	public void Play() { isPlaying = true; }
	public void Stop() { isPlaying = false; }
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;

	public void Commit() { }
}
