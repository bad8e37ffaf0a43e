using UnityEngine;

/*! \brief Converts a relative path to an asset. Used by editor code primarily for loading prefabs from source;
 * */
public delegate UnityEngine.Object  LoadAssetDelegate( string path, System.Type type );
