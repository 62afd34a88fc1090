/// <summary>
/// Eight platform kinds numbered 0 to 7, with EDITOR as 0.
/// </summary>
public enum PlatformType
{
	EDITOR = 0,
	IOS = 1,
	ANDROID = 2,
	WINDOWS = 3,
	MAC = 4,
	TIZEN = 5,
	TVOS = 6,
	ANDRIODTV = 7,
}
