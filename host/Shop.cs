// The console host's set-up of the scene "Shop" (skills for coins, free coins, coin packs, no-ads).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
	/// <summary>
	/// The array order is the track order: Track_1 to Track_7. Index 1 (firecrakers) and index 2
	/// (clocktime) are the tracks that get the TextBoom and TextClock counters.
	/// </summary>
	static readonly (string id, string name, float price)[] skills =
	{
		("luckyflowers", "Lucky Flowers", 200), ("firecrakers", "Firecrackers", 150), ("clocktime", "Clock", 100),
		("goldwashg", "Gold Wash", 250), ("diamondwashg", "Diamond Wash", 300), ("zippersgod", "Zippers", 350),
		("bookcollection", "Book Collection", 100),
	};

	static void Shop()
	{
		// The items come before Code, so that their Start saves the first coins before SopMainCode shows them.
		GameObject panel = Obj("Panel"), code = Obj("Code"), labels = Obj("Labels", null, false);
		// Panel gets a RectTransform as its only component.
		panel.AddComponent<RectTransform>();
		SopMainCode shop = code.AddComponent<SopMainCode>();
		Inapppuchars billing = code.AddComponent<Inapppuchars>();
		Button_Shop text = code.AddComponent<Button_Shop>();
		text._textMoney = Label("TextMoney", "0");

		// A single loading screen is shared by all eight buy items.
		GameObject loading = Obj("ScreenLoading", null, false);
		Label("TextLoading", "Loading...", loading);
		shop.ScreenCheckInternet = Obj("ScreenCheckInternet", null, false);
		text._screenInterNet1 = Label("TextInternet", "Please check your internet connection!", shop.ScreenCheckInternet);
		text._screenInterNet2 = Btn("ButtonOK", () => shop.Function_HideScreen(shop.ScreenCheckInternet), "OK", shop.ScreenCheckInternet).GetComponentInChildren<Text>();

		// There are seven Sold markers, one per skill, and eight tracks: seven skills plus free
		// coins.
		GameObject[] sold = new GameObject[7], tracks = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			// item is declared before Btn so the lambda can capture it. It is assigned on the next
			// line, before any click can run.
			Shop_ButtonBuy item = null;
			GameObject track = tracks[i] = Btn("Track_" + (i + 1), () => item.Function_Buy(), i < 7 ? skills[i].name : "Free coins", panel);
			item = track.AddComponent<Shop_ButtonBuy>();
			// The free-coins track, index 7, has no id and a price of 50.
			item._idString = i < 7 ? skills[i].id : null;
			item._price = i < 7 ? skills[i].price : 50;
			// All items share one sold array, so each item can reach every Sold marker.
			item._Sold = sold;
			item.ScreenLoading = loading;
			text._textName[i] = track.GetComponentInChildren<Text>();
			text._textPrice[i] = Label("Price", item._price.ToString(), track);
			// Each skill track gets an inactive "Sold_i" image, Sold_0 to Sold_6.
			if (i < 7) (sold[i] = Obj("Sold_" + i, track, false)).AddComponent<Image>().sprite = new Sprite("sold");
			else
			{
				// This replaces the Function_Buy lambda for the free-coins track.
				track.GetComponent<Button>().onClick = item.Function_GetFreeCoin;
				Frame(track);
			}
		}
		text._textNum1 = Label("TextBoom", "0", tracks[1]);
		text._textNum2 = Label("TextClock", "0", tracks[2]);

		shop._screenCoin = Obj("ScreenCoin", null, false);
		text._coinTitle = Label("TextCoinTitle", "Buy coins", shop._screenCoin);
		// The no-ads button also gets a hidden Frame and FrameBuyAds, like the free-coins track.
		GameObject noAds = Btn("Track_1ads", billing.Function_BuyNoAds, "No ads", shop._screenCoin);
		Frame(noAds);
		text._coinName[0] = noAds.GetComponentInChildren<Text>();
		Action[] packs = { billing.Function_BuyCoin1, billing.Function_BuyCoin2, billing.Function_BuyCoin3, billing.Function_BuyCoin4 };
		// The packs go into _coinName[1] to _coinName[4]; _coinName[0] holds the no-ads label.
		for (int i = 1; i <= 4; i++) text._coinName[i] = Btn("ButtonCoin" + i, packs[i - 1], "Coins " + i, shop._screenCoin).GetComponentInChildren<Text>();
		// The inactive TextNode label is shared: billing keeps its object and Button_Shop keeps
		// its Text.
		billing._textNodeNode = Label("TextNode", "", shop._screenCoin, false).gameObject;
		text._textNodeNode = billing._textNodeNode.GetComponent<Text>();
		Btn("ButtonClose", () => shop.Function_HideScreen(shop._screenCoin), "Close", shop._screenCoin);
		// This gives five products, in the order ProductIds finds them.
		billing.InAppProducts = ProductIds().Select(id => new UM_InAppProduct { id = id }).ToList();

		text._textNext = Btn("ButtonNext", () => shop.Function_OpenScreen("Gameplay_1Player"), "Next").GetComponentInChildren<Text>();
		text._textBack = Btn("ButtonBack", () => shop.Function_OpenScreen("Menu"), "Back").GetComponentInChildren<Text>();
		text._coinButton = Btn("ButtonCoin", shop.Function_OpenCoinScreen, "Coins").GetComponentInChildren<Text>();
		text._textReSet = Btn("ButtonReset", shop.Function_ResetAll, "Reset").GetComponentInChildren<Text>();
		// Fill runs last, so only Button_Shop Text fields that are still null get hidden
		// placeholders.
		Fill(text, labels);
	}

	static void Frame(GameObject item)
	{
		// The Frame image starts inactive under its item, and FrameBuyAds keeps a reference to it.
		GameObject frame = Obj("Frame", item, false);
		frame.AddComponent<Image>().sprite = new Sprite("no ads");
		item.AddComponent<FrameBuyAds>()._frame = frame;
	}

	/// <summary>
	/// The store's product ids, in the order Inapppuchars' purchase handler compares them (no-ads,
	/// then the four coin packs): read from that handler's compiled code, so that the products the
	/// scene sells are the ones the game knows.
	/// </summary>
	static List<string> ProductIds()
	{
		// The handler is private, so both the Instance and NonPublic flags are needed to find it.
		MethodInfo handler = typeof(Inapppuchars).GetMethod("OnPurchaseFlowFinishedAction", BindingFlags.Instance | BindingFlags.NonPublic);
		byte[] il = handler.GetMethodBody().GetILAsByteArray();
		List<string> ids = new List<string>();
		// The i + 4 bound keeps the four token bytes inside the array, and the scan stops once
		// five ids are found.
		for (int i = 0; i + 4 < il.Length && ids.Count < 5; i++)
			if (il[i] == 0x72 && il[i + 4] == 0x70) // ldstr with a string token
			{
				// The token is the four bytes after the opcode. Skipping them stops those bytes
				// from being matched again as an opcode.
				ids.Add(handler.Module.ResolveString(BitConverter.ToInt32(il, i + 1)));
				i += 4;
			}
		return ids;
	}
}
