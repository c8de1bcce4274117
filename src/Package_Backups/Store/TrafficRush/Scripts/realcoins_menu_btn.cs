/*
 * Handles the real-money coins panel. Each of the three coin buttons opens the same confirmation
 * screen. Yes tries to buy the first virtual currency pack, and No closes the screen. Start
 * subscribes to the store's initialized event before calling Initialize, so the handler is in
 * place whenever that event is raised. The handler then fills the static item lists that the
 * purchase reads. The score label shows a total read once in Start.
 */
using UnityEngine;
	using System.Collections.Generic;
	using Soomla.Store;
	
	namespace Soomla.Store.Example{
	
	public class realcoins_menu_btn : MonoBehaviour {

		public GameObject back_btn;
		
		public GameObject coins10_btn;
		public GameObject coins50_btn;
		public GameObject coins100_btn;
		
		public GameObject coins_screen;
		
		public GameObject screen_btn_y;
		public GameObject screen_btn_n;
		public GameObject gamecoins_panel;
		public GameObject realcoins_panel;
		
		public GameObject scorego;
		
		UILabel score;
		/// <summary>
		/// Shared by all instances and stays null until the store reports that it has initialized.
		/// </summary>
		public static List<VirtualCurrencyPack> VirtualCurrencyPacks = null;
		public static List<NonConsumableItem> NonConsumableItems = null;
		
		int scoretotal;
		
		// Use this for initialization
		void Start () 
		{
			UIEventListener.Get(back_btn).onClick += Back;
			UIEventListener.Get(coins10_btn).onClick += Coins10;
			UIEventListener.Get(coins50_btn).onClick += Coins50;
			UIEventListener.Get(coins100_btn).onClick += Coins100;
			UIEventListener.Get(screen_btn_y).onClick += Screen_y;
			UIEventListener.Get(screen_btn_n).onClick += Screen_n;

			score = scorego.GetComponent<UILabel>();
			scoretotal = PlayerPrefs.GetInt("totalPlayerScore");
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreIntitialized;
			
			SoomlaStore.Initialize (new trafficrushAssets());
			
		}
		
		public void onSoomlaStoreIntitialized() {
			NonConsumableItems = StoreInfo.GetNonConsumableItems();
			VirtualCurrencyPacks = StoreInfo.GetVirtualCurrencyPacks();
		}
		
		void Back(GameObject m)
		{
			coins_screen.SetActive(false);
			realcoins_panel.SetActive(false);
			gamecoins_panel.SetActive(true);
		}
		
		void Coins10(GameObject m)
		{
			coins_screen.SetActive(true);
		}
		
		void Coins50(GameObject m)
		{
			coins_screen.SetActive(true);
		}
		
		void Coins100(GameObject m)
		{
			coins_screen.SetActive(true);
		}
		
		void Screen_y(GameObject m)
		{
			storecall();
		}
		
		void Screen_n(GameObject m)
		{
			coins_screen.SetActive(false);
		}
		
		private void storecall() {
            // Indexing happens outside the try, so this needs the initialized, non-empty pack
            // list. Only errors thrown by BuyItem are caught and logged.
            VirtualCurrencyPack currencyPackItem = VirtualCurrencyPacks[0];
            try {
                StoreInventory.BuyItem(currencyPackItem.ItemId);
            } catch (System.Exception e) {
                Debug.Log("SOOMLA/UNITY" + e.Message);
            }
        }

		
		// Update is called once per frame
		void Update () 
		{
			// Writes the same value each frame, because scoretotal is read only in Start.
			score.text = scoretotal.ToString();
		}
        
    }
	};
