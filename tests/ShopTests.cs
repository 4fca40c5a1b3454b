/*
 * Drives the shop in the menu scene. Menu() builds the shop window with equipment and bait views,
 * a thanks window and one other window tagged wnd, and keeps them in static fields the tests
 * inspect. Coin purchases name the button with Kit.Click and then call the shop handler. Store
 * products are granted only once Kit.Paid raises the purchase event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// The scene builder sets these on each Menu(), so they refer to the latest scene's objects.
	/// </summary>
	static GameObject wnd, menu, other, thanks;

	static void Btn(GameObject p, string n) { Kit.Obj(n, p, typeof(RectTransform), typeof(Button)).tag = "img_car"; }
	static bool On(string n) => GameObject.Find(n).GetComponent<Button>().interactable;
	static AudioSource Snd(string n) => GameObject.Find(n).GetComponent<AudioSource>();
	static void Buy(string button, Action handler) { Kit.Click(button); handler(); }
	/// <summary>
	/// Returns year, month and day, in the order the asserts list them.
	/// </summary>
	static float[] AdFree() => new[] { PlayerPrefs.GetFloat("noads_year"), PlayerPrefs.GetFloat("noads_month"), PlayerPrefs.GetFloat("noads_day") };

	// The menu scene with the shop: texts tagged shop, equipment and bait views with their img_car buttons.
	static shop Menu()
	{
		Global.LANGUAGE = 2;
		shop s = null;
		Kit.OnScene("menu", () =>
		{
			foreach (Type t in new[] { typeof(lng), typeof(Result), typeof(FishWnd), typeof(LakeInfo) }) Kit.Obj(t.Name, null, t);
			Kit.Obj("UI", null, typeof(UI_shooter));
			Kit.Text("1btn_single_txt");
			Kit.Text("money_txt");
			menu = Kit.Obj("menu");
			menu.SetActive(false);
			Kit.Obj("btn_main", null, typeof(btn_main)).GetComponent<btn_main>().menu = menu;
			Kit.Sound(Kit.Obj("money"));
			Kit.Sound(Kit.Obj("wrong"));
			other = Kit.Obj("wnd_opt");
			// Tagged wnd so the test can see ShowShop hide other windows.
			other.tag = "wnd";
			thanks = Kit.Obj("wnd01");
			foreach (string n in new[] { "ttl_wnd0", "wnd0_txt2", "btnResultText" }) Kit.Text(n, thanks);
			thanks.SetActive(false);
			wnd = Kit.Obj("wnd_shop");
			for (int i = 0; i < 3; i++) Kit.Text("s" + i, wnd).tag = "shop";
			var eq = Kit.Obj("wnd_equipment", wnd);
			for (int i = 1; i <= 6; i++) Btn(eq, "btn_prod_" + i);
			var baits = Kit.Obj("wnd_baits", wnd);
			for (int i = 0; i < 5; i++) { Btn(baits, "btnBaitBuy" + i); Btn(baits, "btnBaitBuyW_" + i); }
			baits.SetActive(false);
			wnd.SetActive(false);
			s = Kit.Obj("shop", null, typeof(shop)).GetComponent<shop>();
			s.wnd01 = thanks; s.wnd_shop = wnd; s.wnd_equipment = eq; s.wnd_baits = baits;
		});
		Application.LoadLevel("menu");
		Engine.Step(2);
		return s;
	}

	[Fact]
	public void BuysBaitsAndWobblerWithCoinsButNotWithTooFew()
	{
		Kit.Reset();
		Global.MONEY = 25;
		shop s = Menu();
		s.ShowShop();
		Assert.True(wnd.activeSelf);
		Assert.False(other.activeSelf);
		Assert.Equal("Rifle", Kit.Read("s2"));
		s.btnEqBait();
		Assert.Equal("shrimps\n10 pc.", Kit.Read("s2"));
		// With 25 coins the wobbler behind btnBaitBuyW_0 is affordable and the one behind
		// btnBaitBuyW_1 is not.
		Assert.True(On("btnBaitBuyW_0"));
		Assert.False(On("btnBaitBuyW_1"));

		// The wobbler costs 20, so 25 coins leave 5, and once owned its button turns off.
		Buy("btnBaitBuyW_0", s.btnShopAllBtnWobblers);
		Assert.Equal((1, 5), (Global.Wobbler6, Global.MONEY));
		Assert.False(On("btnBaitBuyW_0"));
		Assert.Equal("Thank you for your purchase!", Kit.Read("ttl_wnd0"));
		Assert.Equal("You bought: wobbler\nfor pike", Kit.Read("wnd0_txt2"));
		Assert.Equal("Close", Kit.Read("btnResultText"));
		s.CloseThanks();
		Assert.False(thanks.activeSelf);

		// With too few coins the wrong sound plays, nothing is bought and no thanks window opens.
		Buy("btnBaitBuyW_1", s.btnShopAllBtnWobblers);
		Assert.True(Snd("wrong").isPlaying);
		Assert.Equal((0, 5), (Global.Wobbler7, Global.MONEY));
		Assert.False(thanks.activeSelf);

		// Baits cost coins per pack: ten larvae for 1 (5 to 4) and three small fish for 2 (4 to
		// 2). money_txt updates on the next frame.
		Buy("btnBaitBuy1", s.btnShopAllBtnBaits);
		Assert.Equal((10, 4), (Global.OparishCnt, Global.MONEY));
		Assert.Equal("You bought: larvae\n10 pc.", Kit.Read("wnd0_txt2"));
		Buy("btnBaitBuy4", s.btnShopAllBtnBaits);
		Assert.Equal((3, 2), (Global.MalekCnt, Global.MONEY));
		Assert.Equal("You bought: small fish\n3 pc.", Kit.Read("wnd0_txt2"));
		Engine.Step();
		Assert.Equal("2", Kit.Read("money_txt"));

		// A second ShowShop closes the shop and shows the menu.
		s.ShowShop();
		Assert.False(wnd.activeSelf);
		Assert.True(menu.activeSelf);

		// Reopening recomputes affordability from MONEY, but the owned wobbler stays off.
		Global.MONEY = 30; // earned since
		s.ShowShop();
		Assert.True(On("btnBaitBuyW_1") && On("btnBaitBuy4"));
		Assert.False(On("btnBaitBuyW_0"));
	}

	[Fact]
	public void UnpaidInAppPurchaseGrantsNothing()
	{
		Kit.Reset();
		shop s = Menu();
		s.ShowShop();
		// Pressing a product only plays the money sound; nothing is granted and no ad-free date is
		// stored until payment is reported.
		for (int i = 1; i <= 6; i++) Buy("btn_prod_" + i, s.btnShopAllBtn);
		Engine.Step();
		Assert.True(Snd("money").isPlaying);
		Assert.False(thanks.activeSelf);
		Assert.Equal(0, Global.SECOND_GUN + Global.OPEN_LEVELS + Global.AllowLevel + Global.ENDLESS_AMO + Global.ENDLESS_BAIT);
		Assert.False(PlayerPrefs.HasKey("noads_year"));
	}

	[Fact]
	public void PaidProd2MovesAdFreeDateOnByThreeMonths()
	{
		Kit.Reset();
		Menu();
		DateTime n = DateTime.Now;
		Kit.Paid("prod2");
		// Three months are added to today. For month 10, m is 13, so the year goes up by one and
		// the month becomes (13 - 1) % 12 + 1 = 1. Days past 28 become 1.
		int m = n.Month + 3;
		Assert.Equal(new float[] { n.Year + (m > 12 ? 1 : 0), (m - 1) % 12 + 1, n.Day > 28 ? 1 : n.Day }, AdFree());

		int y = n.Year + 1;
		PlayerPrefs.SetFloat("noads_year", y);
		PlayerPrefs.SetFloat("noads_month", 11);
		PlayerPrefs.SetFloat("noads_day", 5);
		// From a stored end of month 11, day 5, prod2 gives month 2 of the next year, shown in the
		// thanks text as year-2-5. Another prod2 adds three more months, reaching month 5.
		Kit.Paid("prod2");
		Assert.Equal(new float[] { y + 1, 2, 5 }, AdFree());
		Assert.Equal("You bought: Disable ads for 3 months  " + (y + 1) + "-2-5", Kit.Read("wnd0_txt2"));
		Kit.Paid("prod2");
		Assert.Equal(new float[] { y + 1, 5, 5 }, AdFree());
	}

	[Fact]
	public void PaidLevelsAndRifleAreOwnedApart()
	{
		Kit.Reset();
		shop s = Menu();
		// prod3 opens levels up to 7 without the rifle. Afterwards its button is off, while
		// btn_prod_1 stays available.
		Kit.Paid("prod3");
		Assert.Equal((7, 0), (Global.AllowLevel, Global.SECOND_GUN));
		s.ShowShop();
		Assert.True(On("btn_prod_1"));
		Assert.False(On("btn_prod_3"));
	}
}
