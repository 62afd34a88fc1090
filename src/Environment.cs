/// <summary>
/// Three play settings numbered 0 to 2; GuiMenu switches only between the first two.
/// </summary>
public enum Environment
{
	StreetWall = 0,
	ResidentialHouse = 1,
	RoofTop = 2,
}
