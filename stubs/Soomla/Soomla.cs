// Stand-in for the Soomla Store billing plug-in: not rebuilt, no store is reached. Initialize fills StoreInfo from the
// game's assets and raises OnSoomlaStoreInitialized; every purchase answers unpaid (BuyItem throws).
using System;
using System.Collections.Generic;

namespace Soomla.Store {
	public class VirtualItem {
		public string Name, Description, ItemId;
		public VirtualItem ( string name, string description, string itemId ) { Name = name; Description = description; ItemId = itemId; }
	}

	public class VirtualCurrencyPack : VirtualItem {
		public VirtualCurrencyPack ( string name, string description, string itemId ) : base ( name, description, itemId ) { }
	}

	public class NonConsumableItem : VirtualItem {
		public NonConsumableItem ( string name, string description, string itemId ) : base ( name, description, itemId ) { }
	}

	public interface IStoreAssets {
		VirtualCurrencyPack[] GetCurrencyPacks ();
		NonConsumableItem[] GetNonConsumableItems ();
	}

	public static class StoreEvents {
		public static Action OnSoomlaStoreInitialized;
	}

	public static class StoreInfo {
		internal static IStoreAssets assets;
		public static List<VirtualCurrencyPack> GetVirtualCurrencyPacks () { return new List<VirtualCurrencyPack> ( assets.GetCurrencyPacks () ); }
		public static List<NonConsumableItem> GetNonConsumableItems () { return new List<NonConsumableItem> ( assets.GetNonConsumableItems () ); }
	}

	public static class SoomlaStore {
		public static void Initialize ( IStoreAssets storeAssets ) {
			StoreInfo.assets = storeAssets;
			if ( StoreEvents.OnSoomlaStoreInitialized != null ) { StoreEvents.OnSoomlaStoreInitialized (); }
		}
	}

	public static class StoreInventory {
		public static void BuyItem ( string itemId ) {
			// Unlike Soomla, which starts the market's purchase flow for itemId, this stub throws
			// InvalidOperationException for every id, so the exception reaches whoever called it.
			throw new InvalidOperationException ( "billing unavailable: " + itemId + " is unpaid" );
		}
	}
}
