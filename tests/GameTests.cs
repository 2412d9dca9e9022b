using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace GameTests {
	/// <summary>
	/// The engine, the stand-ins and the game's singletons keep static state, so every test starts
	/// from a fresh one and the tests run one at a time.
	/// </summary>
	public abstract class SceneTest {
		/// <summary>
		/// xUnit makes a new instance for each test, so each test reads only its own output.
		/// </summary>
		readonly StringWriter output = new StringWriter ();

		protected SceneTest () {
			PlayerLoop.Reset ();
			// PlayerLoop.Reset leaves these game statics alone, so they are cleared here to drop
			// objects from an earlier test's scene.
			Sound.Instance = null;
			IAPController.instance = null;
			// This is set after the reset, so everything printed from Open onward lands in output.
			Console.SetOut (output);
		}

		protected static void Open (int hati, params int[] owned) {
			// For example, Open(70, 1, 3) starts with 70 Hati and owns characters 1 and 3.
			Init.HATI = hati;
			foreach (int i in owned) {
				PlayerPrefs.SetInt ("char" + i, 1);
			}
			ShopScene.Load ();
			PlayerLoop.Settle ();
		}

		protected static GameObject Find (string name) {
			// Names like Char and Buy repeat across entries, so this is used only for names the
			// scene holds once; First throws if there is none.
			return PlayerLoop.Scene.First (o => o.name == name);
		}

		protected static void Tap (Transform t) {
			t.GetComponent<Button> ().onClick.Invoke ();
		}

		protected static ShopControl Shop { get { return Find ("Shop").GetComponent<ShopControl> (); } }
		/// <summary>
		/// The grid is Page0's first child, since ShopScene makes it before the label.
		/// </summary>
		protected static Transform Grid { get { return Find ("Page0").transform.GetChild (0); } }
		protected static GameObject Popup { get { return Find ("Popup"); } }
		protected static Transform OK { get { return Find ("OK").transform; } }
		protected static string PopupText { get { return Find ("Message").GetComponent<Text> ().text; } }
		protected static string HatiText { get { return Find ("Hati").GetComponent<TextMesh> ().text; } }

		protected string[] Lines () {
			return output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
		}
	}

	public class SoundTests : SceneTest {
		static string[] Clips () {
			Transform sources = Sound.Instance.transform;
			return Enumerable.Range (0, sources.childCount).Select (i => sources.GetChild (i).GetComponent<AudioSource> ().clip.name).ToArray ();
		}

		[Fact]
		public void PlayTakesANewSourceOnlyWhileTheOthersAreBusy () {
			Open (0);
			Sound.Instance.play (Sound.SoundType.ButtonClicked);
			Sound.Instance.play (Sound.SoundType.WrongAnswer);
			Assert.Equal (new[] { "click", "wrong" }, Clips ());
			PlayerLoop.Frame ();
			Sound.Instance.play (Sound.SoundType.WrongAnswer);
			Assert.Equal (new[] { "wrong", "wrong" }, Clips ());
		}

		[Fact]
		public void CharSoundPlaysOneOfTheCharactersTwoClips () {
			Open (0);
			for (int n = 0; n < 40; n++) {
				Sound.Instance.CharSound (3);
			}
			Assert.Equal (new[] { "voice6", "voice7" }, Clips ().Distinct ().OrderBy (c => c));
		}

		[Fact]
		public void ASecondSoundDestroysItself () {
			Open (0);
			Sound first = Sound.Instance;
			GameObject second = new GameObject ();
			second.AddComponent<Sound> ();
			// The second Sound wakes during Settle; it must be gone from the scene once the frame
			// ends.
			PlayerLoop.Settle ();
			Assert.DoesNotContain (second, PlayerLoop.Scene);
			Assert.Same (first, Sound.Instance);
		}
	}

	public class ScratchScriptTests : SceneTest {
		[Fact]
		public void StartPrintsAndAClickLoadsSceneZero () {
			Open (0);
			Assert.Contains ("x-f-d-x-w", Lines ());
			int before = Lines ().Length;
			PlayerLoop.Frame (KeyCode.Mouse0);
			PlayerLoop.Settle ();
			Assert.Equal (new[] { "0", "0.25", "0.5", "0.75", "Loaded level 0" }, Lines ().Skip (before));
		}
	}

	public class ShopTests : SceneTest {
		static string[] Entries () {
			return Enumerable.Range (0, Grid.childCount).Select (i => Grid.GetChild (i).GetChild (0).GetComponent<Image> ().sprite.name).ToArray ();
		}

		[Fact]
		public void OpensWithTheCharactersNotYetOwned () {
			Open (70, 1, 3);
			Assert.Equal (new[] { "char0", "char2", "char4" }, Entries ());
			Assert.DoesNotContain (PlayerLoop.Scene, o => o.name == "Entry");
			// Three entries in a 600-wide grid of 300 by 200 cells make two per row, and two rows
			// of 200 give 400.
			Assert.Equal (400f, Grid.GetComponent<RectTransform> ().sizeDelta.y);
			Assert.Equal (-500f, Find ("label").GetComponent<RectTransform> ().anchoredPosition.y);
			Assert.Equal (450f, Find ("Page0").GetComponent<RectTransform> ().sizeDelta.y);
			Assert.Equal ("70", HatiText);
		}

		[Fact]
		public void EachEntryButtonBuysItsOwnCharacterForAHundred () {
			Open (250);
			// With nothing owned, entry 1 is char1; child 0 is its Char image button.
			Tap (Grid.GetChild (1).GetChild (0));
			Assert.StartsWith ("Gunakan   100   Hati", PopupText);
			Tap (OK);
			PlayerLoop.Settle ();
			Assert.True (Init.init.boughtChar [1]);
			// 250 less 100 leaves 150.
			Assert.Equal ("150", HatiText);
			Assert.Equal (new[] { "char0", "char2", "char3", "char4" }, Entries ());
			// Four entries still fill two rows, so the height stays 400.
			Assert.Equal (400f, Grid.GetComponent<RectTransform> ().sizeDelta.y);
			Assert.StartsWith ("terimakasih", PopupText);

			// The entries are now char0, char2, char3, char4, so entry 2 is char3 and child 1 is
			// its Buy button.
			Tap (Grid.GetChild (2).GetChild (1));
			Tap (OK);
			PlayerLoop.Settle ();
			Assert.True (Init.init.boughtChar [3]);
			// 150 less 100 leaves 50.
			Assert.Equal (50, Init.HATI);
			Assert.Equal (new[] { "char0", "char2", "char4" }, Entries ());
			Assert.Equal (400f, Grid.GetComponent<RectTransform> ().sizeDelta.y);
		}

		[Fact]
		public void TooFewHatiBuysNothing () {
			Open (90);
			Tap (Grid.GetChild (0).GetChild (1));
			// 90 is below the price of 100.
			Assert.StartsWith ("Hatimu   tidak   cukup", PopupText);
			Tap (OK);
			PlayerLoop.Settle ();
			Assert.False (Popup.activeSelf);
			Assert.DoesNotContain (true, Init.init.boughtChar);
			Assert.Equal (90, Init.HATI);
			Assert.Equal (5, Grid.childCount);
		}

		static void AssertTab (int shown, string male, string female) {
			Assert.Equal (shown == 0, Find ("Page0").activeSelf);
			Assert.Equal (shown == 1, Find ("Page1").activeSelf);
			Assert.Equal (male, Find ("Male").GetComponent<SpriteRenderer> ().sprite.name);
			Assert.Equal (female, Find ("Female").GetComponent<SpriteRenderer> ().sprite.name);
		}

		[Fact]
		public void ChangeShowsTheChosenTab () {
			Open (0);
			Shop.Change (1);
			AssertTab (1, "off0", "on1");
			// Choosing the tab already shown changes nothing.
			Shop.Change (1);
			AssertTab (1, "off0", "on1");
			Shop.Change (0);
			AssertTab (0, "on0", "off1");
		}

		[Fact]
		public void EscapeGoesBackToTheMenu () {
			Open (0);
			PlayerLoop.Frame (KeyCode.Escape);
			Assert.Equal ("Loading level Menu", Lines ().Last ());
		}
	}

	public class StoreTests : SceneTest {
		public StoreTests () {
			// This runs before Open and again for each test, as each test gets a fresh instance.
			AndroidInAppPurchaseManager.pays = true;
			Open (0);
		}

		[Fact]
		public void APaidPackAddsItsHati () {
			Shop.BeliLope ("500_lope");
			PlayerLoop.Settle ();
			Assert.Equal (500, Init.HATI);
			Assert.Equal ("500", HatiText);
			Assert.True (Popup.activeSelf);
			Assert.StartsWith ("terimakasih", PopupText);
		}

		[Fact]
		public void TheThanksHandlerRunsOncePerPurchase () {
			for (int n = 0; n < 2; n++) {
				Shop.BeliLope ("500_lope");
				PlayerLoop.Settle ();
				Assert.True (Popup.activeSelf);
				Tap (OK);
			}
			IAPController.instance.Beli ("500_lope");
			PlayerLoop.Settle ();
			// Three packs of 500 make 1500. The popup stays hidden after the third, bought
			// straight through IAPController, because no thanks handler is left from the two shop
			// purchases.
			Assert.Equal (1500, Init.HATI);
			Assert.False (Popup.activeSelf);
		}

		[Fact]
		public void RefusedPurchasesLeaveNoHandlerOnceTheShopIsLeft () {
			AndroidInAppPurchaseManager.pays = false;
			for (int n = 0; n < 2; n++) {
				Shop.BeliLope ("500_lope");
				PlayerLoop.Settle ();
			}
			// Escape loads the menu, which destroys the scene's root objects at the end of the
			// frame. The billing singleton is kept through DontDestroyOnLoad, so the reopened shop
			// shares it with the old one.
			PlayerLoop.Frame (KeyCode.Escape);
			Open (0);
			AndroidInAppPurchaseManager.pays = true;
			Shop.BeliLope ("500_lope");
			PlayerLoop.Settle ();
			// A paid purchase must update the new scene's Hati text and popup.
			Assert.Equal ("500", HatiText);
			Assert.StartsWith ("terimakasih", PopupText);
		}

		[Fact]
		public void TheBigPackRemovesAdsAndAnUnpaidPackAddsNothing () {
			Shop.BeliLope ("3000_lope");
			PlayerLoop.Settle ();
			Assert.Equal (1, PlayerPrefs.GetInt ("removeAds"));
			Tap (OK);
			AndroidInAppPurchaseManager.pays = false;
			Shop.BeliLope ("500_lope");
			PlayerLoop.Settle ();
			Assert.Equal ("Billing: purchase of 500_lope refused", Lines ().Last ());
			Assert.Equal (3000, Init.HATI);
			Assert.False (Popup.activeSelf);
		}
	}

	public class AdTests : SceneTest {
		[Fact]
		public void AWatchedVideoAddsTwenty () {
			Open (0);
			Shop.liatIklan ();
			PlayerLoop.Settle ();
			// The click sound is the line before the last.
			Assert.Equal ("Playing clip click", Lines () [^2]);
			Assert.Equal (20, Init.HATI);
			Assert.Equal ("20", HatiText);
		}

		[Fact]
		public void ASkippedOrMissingVideoAddsNothing () {
			Open (0);
			Advertisement.result = ShowResult.Skipped;
			Shop.liatIklan ();
			PlayerLoop.Settle ();
			Assert.Equal (0, Init.HATI);
			Advertisement.ready = false;
			Shop.liatIklan ();
			// With no video ready, the popup shows at once, without a frame.
			Assert.StartsWith ("Yaah...   Stok   iklannya   udah   abis.", PopupText);
			Tap (OK);
			Assert.False (Popup.activeSelf);
		}
	}
}
