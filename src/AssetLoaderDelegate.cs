using UnityEngine;

// loads an asset from a relative path
public delegate UnityEngine.Object AssetLoaderDelegate( string path, System.Type type );
