// Stand-in for SpriteManager 2's animated sprites (AutoSpriteBase, PackedSprite, UVAnimation, TextureAnim, CSpriteFrame): the current animation index is kept, nothing is drawn.
using System;
using UnityEngine;

// One animation of a sprite; its length in seconds is what the prefab sets.
[Serializable]
public class UVAnimation {
	public string name = "";
	public float length;

	public float GetLength() {
		return length;
	}
}

// An animation as packed from source textures (named only by src's ISpritePackable).
[Serializable]
public class TextureAnim {
	public string name = "";
}

// One frame of a packed atlas (named only by src's ISpriteAggregator).
public class CSpriteFrame {
}

public class AutoSpriteBase : SpriteRoot {
	public UVAnimation[] animations = new UVAnimation[0];
	// The index of the animation PlayAnim started last (-1: none).
	public int curAnimIndex = -1;

	public void PlayAnim(int index) {
		curAnimIndex = index;
	}
}

public class PackedSprite : AutoSpriteBase {
}
