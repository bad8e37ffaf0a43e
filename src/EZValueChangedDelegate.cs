/*
 * Callback type that receives the IUIObject whose value has changed.
 */
using UnityEngine;

public delegate void EZValueChangedDelegate( IUIObject obj );
