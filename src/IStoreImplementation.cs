using Soomla.Store;

public class IStoreImplementation : IStoreAssets
{

	public static VirtualGood CURRENCY_PACK_1 = new SingleUseVG(
		// Name
		"Currency 1",                            
		                                   
		// Description
		"This is the 1 virtual currency pack",           
		                                   
		// Item id
		"curreny_first",              
		                                   
		// The product is being purchased with real money (using Soomla's platform purchase)
		new PurchaseWithMarket( 
			InAppStore.currencyPack1Key, 
			// The price for the purchase in USD (US dollars)
			0.00));

	public static VirtualGood CURRENCY_PACK_2 = new SingleUseVG(
		// Name
		"Currency 2",                            
		                                   
		// Description
		"This is the 2 virtual currency pack",           
		                                   
		// Item id
		"curreny_second",              
		                                   
		// The product is being purchased with real money (using Soomla's platform purchase)
		new PurchaseWithMarket( 
			InAppStore.currencyPack2Key, 
			// The price for the purchase in USD (US dollars)
			0.00));

	public static VirtualGood CURRENCY_PACK_3 = new SingleUseVG(
		// Name
		"Currency 3",                            
		                                   
		// Description
		"This is the 3 virtual currency pack",           
		                                   
		// Item id
		"curreny_third",              
		                                   
		// The product is being purchased with real money (using Soomla's platform purchase)
		new PurchaseWithMarket( 
			InAppStore.currencyPack3Key, 
			// The price for the purchase in USD (US dollars)
			0.00));

	public static VirtualGood REMOVE_ADS = new LifetimeVG(
		// Name
		"Remove Ads",                            
		                                   
		// Description
		"This is the remove ads key",           
		                                   
		// Item id
		"remove_ads",              
		                                   
		// The product is being purchased with real money (using Soomla's platform purchase)
		new PurchaseWithMarket( 
			new MarketItem(
				InAppStore.removeAdsProductKey, 
				MarketItem.Consumable.NONCONSUMABLE, 
				// The price for the purchase in USD (US dollars)
				0.00)));






	public int GetVersion ()
	{
		return 0;
	}

	public  VirtualCurrency[] GetCurrencies ()
	{
		return new VirtualCurrency[] { };
	}

	public  VirtualGood[] GetGoods ()
	{
		return new VirtualGood[] { CURRENCY_PACK_1,CURRENCY_PACK_2,CURRENCY_PACK_3, REMOVE_ADS };
	}

	public  VirtualCurrencyPack[] GetCurrencyPacks ()
	{
		return new VirtualCurrencyPack[] { };
	}

	public  VirtualCategory[] GetCategories ()
	{
		return new VirtualCategory[] { };
	}
}
