using UnityEngine;

/// <summary>
/// Counts of the consumable items. RandomItem is the effect bought in the market for the next round, -1
/// when there is none.
/// </summary>
public class Item
{
	public SInt Book = new SInt();
	public SInt MovingSpeed = new SInt();
	public SInt Small = new SInt();
	public SInt FinalFlight = new SInt();
	public SInt Baton = new SInt();
	public SInt WeaponChaser = new SInt();
	public SInt UpgradedFever = new SInt();
	public int RandomItem = -1;
}
