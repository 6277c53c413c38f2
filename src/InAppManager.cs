using UnityEngine;
using AppStore;

/// <summary>
/// Buys and restores the store's products: "noads" removes the ads, "gunN" unlocks a gun.
/// </summary>
public class InAppManager : Singleton<InAppManager>
{
	public void PurchaseItem(string productId)
	{
		Billing.Purchase(productId, (id, paid) =>
		{
			if (!paid)
			{
				Debug.Log("Purchase of " + id + " not completed");
			}
			else if (id.EndsWith(".noads"))
			{
				Singleton<DataManager>.Instance.RemoveAds();
			}
			else
			{
				Singleton<DataManager>.Instance.ItemPurchase();
			}
		});
	}

	public void RestoreTranscation()
	{
		foreach (string id in Billing.Restore())
		{
			Debug.Log("Restored " + id);
			if (id.EndsWith(".noads"))
			{
				Singleton<DataManager>.Instance.RemoveAds();
			}
			else if (id.Contains(".gun"))
			{
				// Product IDs run one ahead of the character number: "gun3" is "Character2".
				int gun = int.Parse(id.Substring(id.LastIndexOf(".gun") + 4));
				Singleton<DataManager>.Instance.SetCharacter("Character" + (gun - 1));
			}
		}
	}
}
