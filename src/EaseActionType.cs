/// <summary>
/// Five easing kinds numbered 0 to 4, with EaseNone as 0.
/// </summary>
public enum EaseActionType
{
	EaseNone = 0,
	EaseNormal = 1,
	EaseCubic = 2,
	EaseExponential = 3,
	EaseElastic = 4,
}
