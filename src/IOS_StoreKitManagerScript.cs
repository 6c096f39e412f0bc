using UnityEngine;
using System.Runtime.InteropServices;

public class IOS_StoreKitManagerScript : MonoBehaviour
{

		// In this callback item have to be unlocked which is purchased by the user
		public delegate void PurchaseCompleteEvent (string itemKey);

		public static event PurchaseCompleteEvent itemPurchaseCompleteEvent;

		// In this callback item have to be unlocked which is restored by the user
		public delegate void SuccessfullRestoreEvent (string itemKey);

		public static event SuccessfullRestoreEvent itemRestoreSuccessfullEvent;
	
		[DllImport ("__Internal")]
		private static extern void _purchaseItem (string inApp_id);

		[DllImport ("__Internal")]
		private static extern void _restoreNonConsumableItems ();

	void Awake ()
		{

		}

		void Start ()
		{
		}
	
		public static void PurchaseItem (string itemID)
		{
				_purchaseItem (itemID); // plugin call -> observer delegate will be called
		}

		public static void RestoreProducts ()
		{
				_restoreNonConsumableItems (); // plugin call -> observer delegate will be called
		}

	//NATIVE EVENTS
	void InAppSuccessfull (string name)
	{

		if (itemPurchaseCompleteEvent != null) {
						// Notifying all those who want to listen that an item was successfully purchased
						itemPurchaseCompleteEvent (name);
				}
	
		}

		void InAppFailed (string name)
		{

				Debug.Log (name + " InAppFailed KEY " + name);
				if (itemPurchaseCompleteEvent != null) {
			//Empty string indicate failed one , Otherwise it return product id.
						itemPurchaseCompleteEvent (string.Empty);
			}

		}

		void RestoreSuccessfull (string name)
		{
				Debug.Log (name + " Restore Success KEY " + name);
				if (itemRestoreSuccessfullEvent != null) {
			//For Giving restored Kit..
						itemRestoreSuccessfullEvent (name);
			}

		}

		void RestoreFailed (string name)
		{
				Debug.Log (name + " RestoreFailed");
		}

}
