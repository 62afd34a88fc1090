/// <summary>
/// Life of a screen: Entering until its first frame, Settled while open, Exiting once another
/// screen replaces it. Entering is 0, so a new screen starts there.
/// </summary>
public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering = 0,
	Settled = 1,
	Exiting = 2,
}
