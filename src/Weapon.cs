using UnityEngine;

/// <summary>
/// Level of each weapon, 0 (locked) to 10. Bomb and Tornado are owned from the start; the others are
/// unlocked by level-ups or in the laboratory.
/// </summary>
public class Weapon
{
	public SInt Bomb = new SInt();
	public SInt Tornado = new SInt();
	public SInt Laser = new SInt();
	public SInt PowerShot = new SInt();
	public SInt Suicide = new SInt();
	public SInt Shark = new SInt();
	public SInt Whirlpool = new SInt();
	public SInt Fire = new SInt();
	public SInt Freeze = new SInt();
	public SInt Timer = new SInt();
	public SInt Electricity = new SInt();
	public SInt Harpoon = new SInt();

	public Weapon()
	{
		Bomb.set(1);
		Tornado.set(1);
	}
}
