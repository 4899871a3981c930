// Stand-in for the Ultimate Mobile billing plug-in (UM_InAppPurchaseManager, SA_Singleton): connects, and every purchase finishes unpaid.
using System;
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T current;

	// The one T, on a kept GameObject made at first use (and again if that object was destroyed).
	public static T instance
	{
		get
		{
			if (current == null)
			{
				GameObject holder = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(holder);
				current = holder.AddComponent<T>();
			}
			return current;
		}
	}

	public static T Instance { get { return instance; } }
}

public class UM_InAppProduct
{
	public string id;
	public string LocalizedPrice = "";
	public string CurrencyCode = "";
	public float ActualPrice;
}

public class UM_BillingConnectionResult
{
	public bool isSuccess;
}

public class UM_PurchaseResult
{
	public bool isSuccess;
	public UM_InAppProduct product;
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
	public static event Action<UM_BillingConnectionResult> OnBillingConnectFinishedAction;
	public static event Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction;

	public void Init()
	{
		Console.WriteLine("UM_InAppPurchaseManager.Init: connected");
		if (OnBillingConnectFinishedAction != null) OnBillingConnectFinishedAction(new UM_BillingConnectionResult { isSuccess = true });
	}

	// No store here: the purchase flow always ends unpaid for the product asked.
	public void Purchase(string productId)
	{
		Console.WriteLine("UM_InAppPurchaseManager.Purchase " + productId + ": not paid");
		Finish(productId, false);
	}

	/// <summary>Only a test's own call (internal, seen by the tests alone; static, so no message reaches it): finishes a purchase of the product as paid.</summary>
	internal static void raisePaidResultForTest(string productId)
	{
		Finish(productId, true);
	}

	// Host.Reset: a fresh start has no listeners.
	internal static void clearListeners()
	{
		OnBillingConnectFinishedAction = null;
		OnPurchaseFlowFinishedAction = null;
	}

	static void Finish(string productId, bool paid)
	{
		if (OnPurchaseFlowFinishedAction != null)
			OnPurchaseFlowFinishedAction(new UM_PurchaseResult { isSuccess = paid, product = new UM_InAppProduct { id = productId } });
	}
}
