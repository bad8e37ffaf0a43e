using UnityEngine;

// convert a relative path to guid
public delegate string GUIDFromPathDelegate( string guid );
