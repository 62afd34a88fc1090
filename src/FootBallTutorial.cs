/*
 * Runs the tutorial as a chain of flags that SetTutorial sets all at once. OnCompleteTutorialEvent
 * looks only at the first flag still true, so steps complete in a fixed order: direct hit,
 * collectible, double hit, force or fire, five hits in a row. Events that arrive out of order are
 * ignored. The last step calls FootBall's tutorial callback once and clears it. Before SetTutorial
 * every flag is false, so every event is ignored.
 */
using UnityEngine;

public class FootBallTutorial : MonoBehaviour
{
	public FootBall _FootBall;
	private GUIText _TutorialText;
	private bool mbHitOnWallDirect1;
	private bool mbCollectibles11;
	private bool mbDoubleHitSideWall2;
	private bool mbHitForceSideWall3;
	private bool mbContinueHitWall4;
	/// <summary>
	/// Sets the tutorial.
	/// </summary>
	/// <param name="pGuiText">P GUI text.</param>
	public void SetTutorial (GUIText pGuiText)
	{
		_TutorialText = pGuiText;
		_TutorialText.text = "Direct Hit On Wall \n Without touch on Ground \n and hit back with one bounce";
		mbHitOnWallDirect1 = true;
		mbCollectibles11=true;
		mbDoubleHitSideWall2 = true;
		mbHitForceSideWall3 = true;
		mbContinueHitWall4 = true;
	}

	public void OnCompleteTutorialEvent (TutorialCompletes pState)
	{
		if (mbHitOnWallDirect1) {
			if (pState == TutorialCompletes.DirectHit) {
				_TutorialText.text = "Good \n Collect Any of the power to\n Increase Time in game";
				mbHitOnWallDirect1 = false;
			}
		} else if(mbCollectibles11){
			if (pState == TutorialCompletes.Collectibles) {
				_TutorialText.text = "Good \n Score more with double wall hit\n(One hit with side and front Wall)";
				mbCollectibles11 = false;
			}
		}
		else if (mbDoubleHitSideWall2) {
			if (pState == TutorialCompletes.TwoHit) {
				_TutorialText.text = "Good \n Hit Force to Get Extra \n Points and activate fire";
				mbDoubleHitSideWall2 = false;
			}
		} else if (mbHitForceSideWall3) {
			if (pState == TutorialCompletes.ForceFire) {
				_TutorialText.text = "Awesome \n Continue Hit On Wall for five \n Times to score extra points";
				mbHitForceSideWall3 = false;
			}
		} else if (mbContinueHitWall4) {
			if (pState == TutorialCompletes.ContinueHit) {
				if (_FootBall._CallBackTutorialGUI != null) {
					_FootBall._CallBackTutorialGUI ();
					_FootBall._CallBackTutorialGUI = null;
				}
				_TutorialText.text = "You Done \n Figure out the rest, \nUnlock full version on score 1000 and more.";
				mbContinueHitWall4 = false;
			}
			
		}
	}
}
