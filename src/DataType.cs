/// <summary>
/// Two data kinds with explicit values: ICON as 0, FEATURE_GRAPHICS as 1.
/// </summary>
public enum DataType
{
	ICON = 0,
	FEATURE_GRAPHICS = 1,
}
