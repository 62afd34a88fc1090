using UnityEngine;

/// <summary>
/// Points the ball earns from this object; GuiHandler clamps the running total at zero.
/// </summary>
public class ObjectScoreValue : MonoBehaviour {
	public int _Score;
	/// <summary>
	/// Gets the score to Footbal.
	/// </summary>
	/// <returns>The score.</returns>
	public int GetScore(){
		return _Score;
	}
}
