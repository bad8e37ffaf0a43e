/*
 * Keeps an array of health progress bars and asks SetPrgBar for bar 0 on Start.
 */
using UnityEngine;

public class Prg_Health : MonoBehaviour {
	private int PrgIndex;
	public UIProgressBar[] PrgBar;
	// Use this for initialization
	void Start () {
		this.SetPrgBar ( 0 );
	}
	void FixedUpdate ()
	{

	}
	void SetPrgBar ( int TmpIndex )
	{

	}
}
