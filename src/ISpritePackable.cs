using UnityEngine;

public interface ISpritePackable {
	// Hrmz... this is a bit messy, but it's the easiest way for SpriteBatchManager
	// to reference an instance regardless of whether is use an EZMesh subclass directly
	GameObject gameObject { get; }
	
	/// <summary>
	/// This is settable, so assigning it replaces the whole array of animation states at once.
	/// </summary>
	TextureAnim[]	States { get; set; }
	
	SpriteRoot.ANCHOR_METHOD	Anchor { get; }
	Color Color { get;set; }
	bool SupportsArbitraryAnimations { get; }
}
