using UnityEngine;

// find absolute path from relative path
public delegate string PathFromGUIDDelegate( string path );
