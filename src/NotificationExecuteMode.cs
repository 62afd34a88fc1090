/// <summary>
/// Notification timing modes numbered 0 to 2; the loader sends Inexact.
/// </summary>
public enum NotificationExecuteMode
{
	Inexact = 0,
	Exact = 1,
	ExactAndAllowWhileIdle = 2,
}
