/// <summary>
/// Build indices of the scenes, the number before "_" in their names: "1_Preloading" (the logo),
/// "2_MainMenu" and "3_Play".
/// </summary>
public enum ESceneIndex
{
	eLogo = 1,
	eMenu = 2,
	ePlay = 3
}
