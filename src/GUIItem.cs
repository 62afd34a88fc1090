using UnityEngine;

/// <summary>
/// A button of a screen. A click reaches the screen above it while its ScreenManager takes input.
/// </summary>
public class GUIItem : MonoBehaviour
{
	void OnMouseUpAsButton ()
	{
		Transform pParent = transform.parent;
		while(pParent != null && pParent.GetComponent<GUIItemsManager>() == null)
		{
			pParent = pParent.parent;
		}
		if(pParent == null)
		{
			return;
		}
		GUIItemsManager pScreen = pParent.GetComponent<GUIItemsManager>();
		if(pScreen._screenManager != null && pScreen._screenManager.IsInputEnabled())
		{
			pScreen.OnSelectedEvent(this);
		}
	}
}
