using UnityEngine;

// converts an asset to a guid
public delegate string GetAssetPathDelegate( UnityEngine.Object asset );
