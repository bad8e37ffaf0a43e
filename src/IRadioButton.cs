/*
 * Contract for radio-style controls that expose a boolean Value and a settable name.
 */
using UnityEngine;

public interface IRadioButton
{
	bool  Value {get;set;}
	string name {get;set; }
}
