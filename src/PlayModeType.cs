/// <summary>
/// Two play modes: Normal as 0, CashPlay as 1.
/// </summary>
public enum PlayModeType
{
	Normal = 0,
	CashPlay = 1,
}
