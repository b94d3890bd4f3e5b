/*
 * Holds what the sheet parsers fill: the app name, ad codes per platform, store packs, car skin
 * prices, cross-promoted games and translations. The arrays, lists and dictionary start empty
 * rather than null, so readers can go through them before any sheet arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's data sheets once parsed.
/// </summary>
[Serializable]
public class LocalDataObject {
	public string appName;
	public PlatformValues adMobInterstitial;
	public PlatformValues adMobBanner;
	public StoreSettings storeSettings = new StoreSettings();
	public LocalItemsSettings localItemsSettings = new LocalItemsSettings();
	public CrossPromotionSettings crossPromotionSettings = new CrossPromotionSettings();
	/// <summary>
	/// The outer key is the language code that is matched against currentLanguage, and the inner
	/// key is the text key.
	/// </summary>
	public Dictionary<string, Dictionary<string, string>> localizationStrings = new Dictionary<string, Dictionary<string, string>>();

	[Serializable]
	public class PlatformValues {
		public string googlePlay;
		public string iTunes;

		/// <summary>
		/// Only the iPhone player gets iTunes; every other platform, the editor included, gets
		/// googlePlay.
		/// </summary>
		public string platformValue {
			get { return Application.platform == RuntimePlatform.IPhonePlayer ? iTunes : googlePlay; }
		}
	}

	[Serializable]
	public class StoreSettings {
		public GameCurrency[] diamondPacks = new GameCurrency[0];
		public GameCurrency[] coinPacks = new GameCurrency[0];
		public int videoAdsRewardDiamonds;
		public string skuPrefix;

		/// <summary>
		/// Product id of diamond pack i: for example, prefix "gems" and skuIndex 2 give "gems2".
		/// </summary>
		public string diamondsPacksName(int i) {
			return skuPrefix + diamondPacks[i].skuIndex;
		}

		[Serializable]
		public class GameCurrency {
			public int skuIndex;
			public int value;
			public float defaultPrice;
		}
	}

	[Serializable]
	public class LocalItemsSettings {
		public ItemPrices[] carSkinsPrices = new ItemPrices[0];

		[Serializable]
		public class ItemPrices {
			public string name;
			public int priceCoins;
			public int priceDiamonds;
		}
	}

	[Serializable]
	public class CrossPromotionSettings {
		public List<GameThumb> games = new List<GameThumb>();

		[Serializable]
		public class GameThumb {
			public string name;
			public string thumb;
			public PlatformValues storeUrl;

			public GameThumb(string name, string thumb, string googlePlay, string iTunes) {
				this.name = name;
				this.thumb = thumb;
				storeUrl = new PlatformValues { googlePlay = googlePlay, iTunes = iTunes };
			}
		}
	}
}
