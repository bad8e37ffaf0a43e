/// <summary>
/// Target platforms; by declaration order, Android is 0 and IOS is 1.
/// </summary>
public enum OperatingSystem
{
	Android,
	IOS
}
