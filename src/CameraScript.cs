/// <summary>
/// The game camera; it goes back to where it started through ResetTransform.
/// </summary>
public class CameraScript : ResetTransform
{
	public void ResetCameraPos()
	{
		Reset();
	}
}
