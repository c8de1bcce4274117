using Soomla.Store;

namespace Soomla.Store.Example{

	// the store's items: the coin packs sold for real money and the non-consumable items
	public class trafficrushAssets : IStoreAssets {
		
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[] {
				new VirtualCurrencyPack("10 Coins", "10 game coins", "coins_10"),
				new VirtualCurrencyPack("50 Coins", "50 game coins", "coins_50"),
				new VirtualCurrencyPack("100 Coins", "100 game coins", "coins_100")
			};
		}
		
		public NonConsumableItem[] GetNonConsumableItems() {
			return new NonConsumableItem[] {
				new NonConsumableItem("No Ads", "no more ads", "no_ads")
			};
		}
	}
}
