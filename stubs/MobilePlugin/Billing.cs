// Stand-in for the third-party mobile plugin's in-app billing, not a store: it connects at once
// and answers every purchase unpaid. Only a test's own call (AnswerPaidForTest) makes it answer paid.
using System;
using UnityEngine;

public class UM_InAppProduct
{
	public string id;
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

	bool paid;

	/// <summary>For tests only: the next purchases answer paid.</summary>
	public void AnswerPaidForTest(bool value) => paid = value;

	public void Init() => OnBillingConnectFinishedAction?.Invoke(new UM_BillingConnectionResult { isSuccess = true });

	public void Purchase(string id)
	{
		Engine.Print("billing: " + id + (paid ? " paid" : " not paid"));
		OnPurchaseFlowFinishedAction?.Invoke(new UM_PurchaseResult { isSuccess = paid, product = new UM_InAppProduct { id = id } });
	}
}
