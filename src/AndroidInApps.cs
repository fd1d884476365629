/*
 * Sets up Google Play billing through Prime31 when the scene starts, subscribes to its purchase
 * and inventory events, and asks which of three SKUs the player owns. A successful purchase and a
 * successful inventory query both write the same PlayerPrefs unlock values for each SKU, so owned
 * items are restored on every launch. A failed purchase starts another inventory query. Start also
 * stores the instance in the static obj field.
 */
using UnityEngine;

public class AndroidInApps : MonoBehaviour {
	/// <summary>
	/// Assigned in Start, so it holds the last instance whose Start ran and stays null before then.
	/// </summary>
	public static AndroidInApps obj;
	// Use this for initialization
	void Start () {
		obj = this;
		string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		// the key from Google Play dev console
		Prime31.GoogleIAB.init( base64EncodedPublicKey );
		
		// Listen to all events for illustration purposes
		Prime31.GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		// All handlers are attached before queryInventory is issued below, so its result events
		// have a listener.
		Prime31.GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		Prime31.GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		Prime31.GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		string[] skus = new string[] { "com.cute.dog.simulator.noads", "com.cute.dog.simulator.unlockdogs", "com.cute.dog.simulator.unlockdogsandlevels" };
		Prime31.GoogleIAB.queryInventory( skus );

	}
	/// <summary>
	/// Each SKU is checked by its own if, so a product id matches at most one branch and an unknown
	/// id writes nothing.
	/// </summary>
	void purchaseSucceededEvent( Prime31.GooglePurchase purchase )
	{
		if(purchase.productId == "com.cute.dog.simulator.noads"){
			PlayerPrefs.SetInt( "NoAdsBuy", 1);
		}
		
		if(purchase.productId == "com.cute.dog.simulator.unlockdogs"){
			// Overwrites the saved dog level with 15 outright rather than raising it, so any
			// existing value is replaced.
			PlayerPrefs.SetInt( GameDataSave.pref_sCurrentDogLevel, 15);
		}
		
		if(purchase.productId == "com.cute.dog.simulator.unlockdogsandlevels"){
			PlayerPrefs.SetInt( GameDataSave.pref_sCityUnlocked, 10);
			PlayerPrefs.SetInt( GameDataSave.pref_sVillageUnlocked, 10);
		}
	}
	
	
	void purchaseFailedEvent( string error, int errorCode )
	{
		// Re-querying lets queryInventorySucceededEvent re-apply unlocks for anything the account
		// already owns.
		string[] skus = new string[] { "com.cute.dog.simulator.noads", "com.cute.dog.simulator.unlockdogs", "com.cute.dog.simulator.unlockdogsandlevels" };
		Prime31.GoogleIAB.queryInventory( skus );
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		
	}
	
	private void queryInventorySucceededEvent( System.Collections.Generic.List<Prime31.GooglePurchase> purchases, System.Collections.Generic.List<Prime31.GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Applies the same unlocks as purchaseSucceededEvent to each owned purchase; an empty list
		// writes nothing and clears no earlier unlock.
		foreach( Prime31.GooglePurchase square in purchases ){
			
			if(square.productId == "com.cute.dog.simulator.noads"){
				PlayerPrefs.SetInt( "NoAdsBuy", 1);
			}
			
			if(square.productId == "com.cute.dog.simulator.unlockdogs"){
				PlayerPrefs.SetInt( GameDataSave.pref_sCurrentDogLevel, 15);
			}
			
			if(square.productId == "com.cute.dog.simulator.unlockdogsandlevels"){
				PlayerPrefs.SetInt( GameDataSave.pref_sCityUnlocked, 10);
				PlayerPrefs.SetInt( GameDataSave.pref_sVillageUnlocked, 10);
			}
			
		}
	}
}
