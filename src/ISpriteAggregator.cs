using UnityEngine;

public interface ISpriteAggregator {
	// ideally this would be hooked into a drag and drop event,
	// so optimal 'load' strategies can be deduced
	void Aggregate( PathFromGUIDDelegate guid2Path,
		LoadAssetDelegate load, GUIDFromPathDelegate path2Guid );
	
	Texture2D[] SourceTextures { get; }
	CSpriteFrame[] SpriteFrames { get; }
	/// <summary>
	/// Every implementation must assign errString, even when packing succeeds.
	/// </summary>
	Material GetPackedMaterial( out string errString );
	
	CSpriteFrame DefaultFrame { get; }
	/// <summary>
	/// The UV rectangle is passed in whole, and implementations apply it to their own frames.
	/// </summary>
	void SetUVs( Rect uvs );
	
	GameObject gameObject { get; }      // just to access the name
	bool DoNotTrimImages { get; } // ahem, misnomer :)
}
