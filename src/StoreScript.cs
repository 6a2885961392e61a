/*
 * Handles the Google Play in-app purchase of an unlock-all item through the Prime31 plugin.
 * OnEnable initializes billing and subscribes handlers to the plugin's static events, OnDisable
 * removes them, and Start queries the store for the single SKU built from the package name.
 * Results arrive asynchronously: an owned unlock-all found in the inventory, or a fresh purchase
 * of it, writes the unlock flags to PlayerPrefs, and listeners learn the outcome through
 * SuccessfullPurchase_Event or FailPurchase_Event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Prime31;

public class StoreScript : MonoBehaviour
{
	/// <summary>
	/// Known SKUs; only membership is checked, and the stored value is not read.
	/// </summary>
	Hashtable table;
	
	bool showUnlockAllButton = false;
	
	bool enableGUI=true;
	
	/// <summary>
	/// Raised with the product id of any successful purchase, and of an owned unlock-all found by
	/// the inventory query.
	/// </summary>
	public event System.Action<string> SuccessfullPurchase_Event;
	public event System.Action  FailPurchase_Event;
	
	void OnEnable(){
		GoogleIAB.init( AdNetworkID_Android.INAPP_ID );
		// Listen to all events for illustration purposes
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		// These are static events, so each subscription here needs its matching removal in
		// OnDisable, or the handlers stay referenced after this object is gone.
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void Start(){
		table=new Hashtable();
		
		//initialising table
		table.Add(AdNetworkID_Android.PACKAGE_NAME+".unlock_all",-1);
		
		string[] skus =new string[]{ AdNetworkID_Android.PACKAGE_NAME+".unlock_all"};
		
		// The query runs once per object and restores an earlier unlock-all purchase on each
		// launch by way of queryInventorySucceededEvent.
		GoogleIAB.queryInventory( skus );
		
	}
	// Cleanup the event subscriptions
	void OnDisable()
	{
		// Remove all the event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	#region billing
	
	void billingSupportedEvent()
	{
		Debug.Log( " *** billingSupportedEvent" );
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( " *** billingNotSupportedEvent  " + error );
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format("  ***  queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		for( int i = 0; i < purchases.Count; i++ )
		{
			// Both conditions require the id to equal the unlock-all SKU; any other owned product
			// is ignored.
			if(table.Contains(purchases[i].productId) && purchases[i].productId==AdNetworkID_Android.PACKAGE_NAME+".unlock_all")
			{
				UnlockAll();
				if(SuccessfullPurchase_Event != null){
					SuccessfullPurchase_Event(purchases[i].productId);
				}
				
			}
		}
		
	}
        

	
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( " *** queryInventoryFailedEvent  " + error );
	}
	
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( " *** purchaseCompleteAwaitingVerificationEvent. purchaseData  " + purchaseData + ", signature  " + signature );
	}
	
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( " ***---- purchaseSucceededEvent  " + purchase );
		// Trim tolerates surrounding whitespace in the returned id. Any other SKU still raises the
		// success event but unlocks nothing here.
		if(purchase.productId.Trim()==AdNetworkID_Android.PACKAGE_NAME+".unlock_all")
		{
			UnlockAll();
			
			if(SuccessfullPurchase_Event != null){
				SuccessfullPurchase_Event(purchase.productId);
			}
			
		}
		else{
		if(SuccessfullPurchase_Event != null){
				SuccessfullPurchase_Event(purchase.productId);
		}
		}
	}
	
	
	void purchaseFailedEvent( string error )
	{
		Debug.Log( " *** purchaseFailedEvent  " + error );
		if(FailPurchase_Event != null){
			FailPurchase_Event();
		}
	}
	
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( " ***----- consumePurchaseSucceededEvent  " + purchase );
		
	}
	
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( " *** consumePurchaseFailedEvent  " + error );
	}
	
	
	
	/// <summary>
	/// Only starts the purchase flow; the result reaches purchaseSucceededEvent or
	/// purchaseFailedEvent later.
	/// </summary>
	public void PurchaseProduct(string sku)
	{
		Debug.Log("inappppppppp.......... 2");
		GoogleIAB.purchaseProduct(sku);
		Debug.Log("inappppppppp.......... 3");
		
		
	}
	
	
	// Unlocks every level's missions and every ship, under the keys the menu reads.
	void UnlockAll()
	{
		for(int level = 1; level <= 4; level++)
			for(int mission = 1; mission <= 3; mission++)
				PlayerPrefs.SetInt("l"+level+"m"+mission, 1);
		for(int ship = 0; ship < 4; ship++)
			PlayerPrefs.SetInt("ship"+ship, 1);
		PlayerPrefs.Save();
	}
	
	#endregion
	
	/// <summary>
	/// Carrier data and local network are the two reachable states, so this is true whenever any
	/// network is reachable.
	/// </summary>
	public bool isInternetConnected(){
		if((Application.internetReachability==NetworkReachability.ReachableViaCarrierDataNetwork||Application.internetReachability==NetworkReachability.ReachableViaLocalAreaNetwork)){
			return true;
		}
		else{
			return false;
			
		}
	}
	
	
	
}
