using UnityEngine;

/**
 * Input events; define a method like this and assign to EZInput.onInput.
 * */

public delegate void EZInputDelegate( ref POINTER_INFO ptr );
