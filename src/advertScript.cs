using UnityEngine;

/// <summary>
/// A house-ad slot: shown only while house ads are ready.
/// </summary>
public class advertScript : MonoBehaviour
{
	public void refreshAdvert()
	{
		this.gameObject.SetActive(AVHouseAdManager.ready);
	}
}
