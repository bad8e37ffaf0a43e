/// <summary>
/// Scene names; by declaration order, CI is 0 through Play at 3.
/// </summary>
public enum SceneName
{
	CI,
	Preloading,
	MainMenu,
	Play
}
