/*
 * Starts an Android in-app purchase of a lives pack. getInstance initializes the billing plugin
 * with the license key once, and every call to getInstance also requests the purchase.
 */
using UnityEngine;

public class IAPurchaseManager : MonoBehaviour {
	private string LIVES_PACK = "test_lives_unmanaged";
	private string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	private static IAPurchaseManager instance = null;
	public static IAPurchaseManager getInstance()
	{
		if(instance == null)
		{
			instance = new IAPurchaseManager();
			IABAndroid.init(instance.key);
		}
		instance.purchaseLives();
		return instance;
	}

	public void purchaseLives()
	{
		Debug.Log ("purchasing lives");
		IABAndroid.purchaseProduct ("test_lives_unmanaged");
	}
}
