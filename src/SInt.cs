using UnityEngine;

/// <summary>
/// Int counter kept as an object, so that a field holding it can be changed in place. Callers read it
/// as get(), Get() or Value.
/// </summary>
public class SInt
{
	private int m_Value;

	public int get()
	{
		return m_Value;
	}

	public int Get()
	{
		return m_Value;
	}

	public int Value
	{
		get { return m_Value; }
	}

	public void set(int TmpValue)
	{
		m_Value = TmpValue;
	}

	/// <summary>
	/// A negative amount subtracts. There is no clamping.
	/// </summary>
	public void Add(int TmpValue)
	{
		m_Value += TmpValue;
	}
}
