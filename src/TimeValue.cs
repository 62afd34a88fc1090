using UnityEngine;

public class TimeValue : MonoBehaviour {
	/// <summary>
	/// Seconds added to the countdown on trigger; zero or negative shortens it.
	/// </summary>
	public int _Score;
	///<summary>
	///Gets the time increament and decreament value
	///</summary>
	public int GetTime(){
		return _Score;
	}
}
