/*
 * Runs the start scene under xunit, with scene builders registered through Kit.OnScene filling
 * each scene as it loads and Engine.Step advancing frames. A first launch must open the language
 * scene with starting money 2, and choosing English then loads a translated menu. When a language
 * is already saved, start goes straight to the menu and keeps the saved money.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	static void MenuScene()
	{
		Kit.Obj("lng", null, typeof(lng));
		Kit.Obj("UI", null, typeof(UI_shooter));
		Kit.Obj("btn_main", null, typeof(btn_main));
		Kit.Obj("click5", null, typeof(AudioSource));
		Kit.Obj("rating", null, typeof(Result));
		Kit.Obj("fishwnd", null, typeof(FishWnd));
		Kit.Obj("lakeinfo", null, typeof(LakeInfo));
		// Seeded with non-English text so that reading "PLAY" later proves the menu text was
		// retranslated after the language choice.
		Kit.Text("1btn_single_txt").text = "ИГРАТЬ";
		Kit.Text("money_txt");
	}

	[Fact]
	public void FirstStartAsksLanguageThenMenuInEnglish()
	{
		Kit.Reset();
		Kit.OnScene("language", () => Kit.Obj("language", null, typeof(language)).GetComponent<language>().check = Kit.Sound(GameObject.Find("language")));
		Kit.OnScene("menu", MenuScene);
		Kit.Obj("start", null, typeof(start));
		Engine.Step();
		Assert.Equal(2, Global.MONEY);
		Assert.Equal("language", Application.loadedLevelName);

		Object.FindObjectOfType<language>().onEng();
		Engine.Step(2);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(2, Global.LANGUAGE);
		Assert.Equal("PLAY", Kit.Read("1btn_single_txt"));
		Assert.Equal("2", Kit.Read("money_txt"));
	}

	[Fact]
	public void LanguageChosenGoesStraightToMenu()
	{
		Kit.Reset();
		Global.LANGUAGE = 1;
		Global.MONEY = 7;
		Kit.Obj("start", null, typeof(start));
		Engine.Step();
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(7, Global.MONEY);
	}
}
