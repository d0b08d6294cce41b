/*
 * Wraps Unity IAP. The first Start registers four consumable coin packs and five non-consumable
 * chapters, then initializes purchasing. OnInitialized stores the controller in a static field
 * shared by every instance. The Buy methods map an index to a product id, and ProcessPurchase
 * raises the event that matches the product type.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Покупки за деньги через магазин: пакеты монет (расходуемые) и главы (нерасходуемые). О покупке
/// сообщают статические события; CheckBuyState говорит, есть ли у товара чек.
/// </summary>
public class PokupZaDengi : MonoBehaviour, IStoreListener {

	/// <summary>
	/// Null until initialization succeeds. While it is null, Start sets purchasing up again,
	/// purchases only log, and CheckBuyState returns false.
	/// </summary>
	private static IStoreController m_StoreController;

	public static event Action<PurchaseEventArgs> OnPurchaseConsumable;
	public static event Action<PurchaseEventArgs> OnPurchaseNonConsumable;

	// Пакеты монет: BuyConsumable 0-3
	private static string[] monety = { "monet_deshov", "monet_norm", "monet_dorog", "monet_och_dorogo" };
	// Главы II-VI: BuyNonConsumable 0-4
	private static string[] glavy = { "dva_glava", "tri_glava", "chetir_glava", "pat_glava", "chest_glava" };

	void Start () {
		if (m_StoreController == null) {
			ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
			foreach (string id in monety) builder.AddProduct (id, ProductType.Consumable);
			foreach (string id in glavy) builder.AddProduct (id, ProductType.NonConsumable);
			UnityPurchasing.Initialize (this, builder);
		}
	}

	/// <summary>
	/// nomer must be 0 to 3; other values throw IndexOutOfRangeException.
	/// </summary>
	public void BuyConsumable (int nomer) {
		BuyProductID (monety [nomer]);
	}

	/// <summary>
	/// 0 to 4 selects chapters II to VI.
	/// </summary>
	public void BuyNonConsumable (int nomer) {
		BuyProductID (glavy [nomer]);
	}

	private void BuyProductID (string id) {
		if (m_StoreController == null) {
			Debug.Log ("Магазин не готов: " + id);
			return;
		}
		m_StoreController.InitiatePurchase (m_StoreController.products.WithID (id));
	}

	/// <summary>Куплен ли товар: у него есть чек.</summary>
	public static bool CheckBuyState (string id) {
		return m_StoreController != null && m_StoreController.products.WithID (id).hasReceipt;
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions) {
		m_StoreController = controller;
	}

	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args) {
		if (args.purchasedProduct.definition.type == ProductType.Consumable) {
			if (OnPurchaseConsumable != null) OnPurchaseConsumable (args);
		} else if (OnPurchaseNonConsumable != null) {
			OnPurchaseNonConsumable (args);
		}
		// Complete tells the store the purchase is finished, whether or not any handler is
		// subscribed.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason) {
		Debug.Log ("Покупка не прошла: " + product.definition.id + ", " + failureReason);
	}
}
