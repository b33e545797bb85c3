// Stand-in for the store's billing: there is no store here, so every purchase and restore answers
// unpaid. Only a test's own call may set storeAnswersPaid.
using UnityEngine;

public class PurchaseHandler : MonoBehaviour
{
	public static bool storeAnswersPaid;

	public void Purchase(string productId) { Answer(productId); }

	public void Restore() { Answer("removeAds"); }

	void Answer(string productId)
	{
		Debug.Log("Store: " + productId + (storeAnswersPaid ? " paid" : " unpaid"));
		if (storeAnswersPaid && productId == "removeAds") GameConstants.DisableAds();
	}
}
