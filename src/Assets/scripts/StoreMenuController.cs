/*
 * Runs the store screen, where players spend the currency the code calls bottles (the dialogs call
 * it apple) on power-up upgrades, on vehicles that give extra lives and on an unlockable survival
 * mode, and can buy more through an in-app purchase. Start builds the shared StoreButton list from
 * PlayerPrefs with InitButtons, gives every row the inspector skins, fonts, textures and layouts,
 * and subscribes to its buy and select events. MenuScreen calls DisplayContent inside its scroll
 * view, which draws three labelled series. Each StoreButton draws itself and raises events back
 * into the handlers here. Purchases charge through StatsController and store their state under
 * keys built from the button Id plus a postfix, so those keys must match the ones InitButtons
 * reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoreMenuController : MonoBehaviour
{
	/// <summary>
	/// Layout rectangles for one store row, set in the inspector. The controller keeps one copy for
	/// normal rows and one for checked rows, and every y value is shifted by the row's padding
	/// before it is scaled.
	/// </summary>
	[Serializable]
	public class StoreButtonInfo : MenuListButton.ButtonInfo
	{
		public Rect iconRect;
		public Rect iconPadding;
		public Rect iconBackgroundRect;
		public Rect bottlesRect;
		public Rect descriptionRect;
		public Rect bottleIconRect;
		public Rect levelIconRect;
		/// <summary>
		/// Horizontal step between level pips: pip i is drawn at levelIconRect.x + i * this value.
		/// </summary>
		public float levelIconPaddingX;
		public Rect buyButtonRect;
	}

	/// <summary>
	/// One row of the store list, extending MenuListButton with price, level, purchase state,
	/// artwork and two events. InitButtons builds the static Instance, a container whose Buttons
	/// hold every row, and restores levels, prices and bought flags from PlayerPrefs. DisplayButton
	/// draws a row on each GUI pass and raises OnBuyButtonClicked or OnStoreItemSelected, which the
	/// controller handles.
	/// </summary>
	private class StoreButton : MenuListButton
	{
		public delegate void StoreButtonEventsHandler(StoreButton button);
		/// <summary>
		/// Rebuilds the shared list from scratch. It must run before anything reads Instance, and
		/// calling it again replaces the rows, so event subscriptions made on the old rows are
		/// lost. When nothing is stored, power-ups start at level 0 with the first upgrade price of
		/// 1000. The first vehicle is always owned and is selected when the stored vehicle value is
		/// 0 or missing. Vehicles and the location use Level -1, which DisplayButton treats as
		/// having no level pips.
		/// </summary>
		public static void InitButtons()
		{
			Instance = new StoreButton{
				Buttons = new List<MenuListButton>{
					// PowerUps
					new StoreButton{
						Id = GoldenStaffButtonId,
						Name = "Magnet",
						ButtonType = StoreMenuButtonType.PowerUp,
						PowerUpType = PowerUp.PowerUpType.GoldenStaff,
						PlayerVehicle = PersonController.PlayerVehicle.None,
						BottlesCount = PlayerPrefs.GetInt("GoldenStaffBottlesCount", StoreMenuController.PowerUpUpgradePrices[0]),
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("GoldenStaffIsBought")),
						IsSelected = false,
						Description = "Increase the duration of the Magnet",
						Level = PlayerPrefs.GetInt("GoldenStaffLevel", 0),
						AchievementId = "in.ellavel.gangnamrun.fullyupgrademagnet",
						Icon = Resources.Load("icon-golden-staff") as Texture2D
					},
					new StoreButton{
						Id = WormHoleButtonId,
						Name = "Run",
						ButtonType = StoreMenuButtonType.PowerUp,
						PowerUpType = PowerUp.PowerUpType.WormHole,
						PlayerVehicle = PersonController.PlayerVehicle.None,
						BottlesCount = PlayerPrefs.GetInt("WormHoleBottlesCount", StoreMenuController.PowerUpUpgradePrices[0]),
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("WormHoleIsBought")),
						IsSelected = false,
						Description = "Increase the duration of the Run",
						Level = PlayerPrefs.GetInt("WormHoleLevel", 0),
						AchievementId = "in.ellavel.gangnamrun.fullyupgradedoodledoo",
						Icon = Resources.Load("icon-wormhole") as Texture2D,
					},
					new StoreButton{
						Id = WineBoosterButtonId,
						Name = "Green Apple",
						ButtonType = StoreMenuButtonType.PowerUp,
						PowerUpType = PowerUp.PowerUpType.WineBooster,
						PlayerVehicle = PersonController.PlayerVehicle.None,
						BottlesCount = PlayerPrefs.GetInt("WineBoosterBottlesCount", StoreMenuController.PowerUpUpgradePrices[0]),
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("WineBoosterIsBought")),
						IsSelected = false,
						Description = "Increase the duration of the Green Apple",
						Level = PlayerPrefs.GetInt("WineBoosterLevel", 0),
						AchievementId = "in.ellavel.gangnamrun.fullyupgrade2xbigbite",
						Icon = Resources.Load("icon-megabottle") as Texture2D,
					},
					new StoreButton{
						Id = TigerClawButtonId,
						Name = "Shield",
						ButtonType = StoreMenuButtonType.PowerUp,
						PowerUpType = PowerUp.PowerUpType.TigerClaw,
						PlayerVehicle = PersonController.PlayerVehicle.None,
						BottlesCount = PlayerPrefs.GetInt("TigerClawBottlesCount", StoreMenuController.PowerUpUpgradePrices[0]),
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("TigerClawIsBought")),
						IsSelected = false,
						Description = "Increase the duration of the Shield",
						Level = PlayerPrefs.GetInt("TigerClawLevel", 0),
						AchievementId = "in.ellavel.gangnamrun.fullyupgradeshield",
						Icon = Resources.Load("icon-lion") as Texture2D,
					},
					// Vehicles/Lives
					new StoreButton{
						Id = TheFatDragonButtonId,
						Name = "Karpet",
						ButtonType = StoreMenuButtonType.Vehicle,
						PowerUpType = PowerUp.PowerUpType.None,
						PlayerVehicle = PersonController.PlayerVehicle.TheFatDragon,
						BottlesCount = 0,
						IsBought = true,
						IsSelected = PlayerPrefs.GetInt(PlayerVehicleKey, 0) == 0,
						Description = "Die once and start again",
						Level = -1,
						AchievementId = null,
						Icon = Resources.Load("icon-dragon") as Texture2D
					},
					new StoreButton{
						Id = HoverBoardButtonId,
						Name = "Flying Horse",
						ButtonType = StoreMenuButtonType.Vehicle,
						PowerUpType = PowerUp.PowerUpType.None,
						PlayerVehicle = PersonController.PlayerVehicle.HoverBoard,
						BottlesCount = 25000,
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("HoverBoardIsBought")),
						IsSelected = PlayerPrefs.GetInt(PlayerVehicleKey, 0) == 1,
						Description = "2 Lives always",
						Level = -1,
						AchievementId = "in.ellavel.gangnamrun.unlockhoverboard",
						Icon = Resources.Load("icon-hoverboard") as Texture2D,
					},
					new StoreButton{
						Id = StolenCapeButtonId,
						Name = "Santa Sliegh",
						ButtonType = StoreMenuButtonType.Vehicle,
						PowerUpType = PowerUp.PowerUpType.None,
						PlayerVehicle = PersonController.PlayerVehicle.StolenCape,
						BottlesCount = 30000,
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("StolenCapeIsBought")),
						IsSelected = PlayerPrefs.GetInt(PlayerVehicleKey, 0) == 2,
						Description = "3 Lives always",
						Level = -1,
						AchievementId = "in.ellavel.gangnamrun.unlockstolencape",
						Icon = Resources.Load("icon-stolencape") as Texture2D,
					},
					new StoreButton{
						Id = UFOFromPlutoButtonId,
						Name = "Super Fly",
						ButtonType = StoreMenuButtonType.Vehicle,
						PowerUpType = PowerUp.PowerUpType.None,
						PlayerVehicle = PersonController.PlayerVehicle.UFOFromPluto,
						BottlesCount = 45000,
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("UFOFromPlutoIsBought")),
						IsSelected = PlayerPrefs.GetInt(PlayerVehicleKey, 0) == 3,
						Description = "5 Lives always",
						Level = -1,
						AchievementId = "in.ellavel.gangnamrun.unlockufofrompluto",
						Icon = Resources.Load("icon-ufo") as Texture2D,
					},
					// Locations
					new StoreButton{
						Id = SurvivalModeButtonId,
						Name = "Survival Mode",
						ButtonType = StoreMenuButtonType.Location,
						PowerUpType = PowerUp.PowerUpType.None,
						PlayerVehicle = PersonController.PlayerVehicle.None,
						BottlesCount = 50000,
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("SurvivalModeIsBought")),
						IsSelected = false,
						Description = "No Apple. No Fly\nThink you can beat this?",
						Level = -1,
						AchievementId = null,
						Icon = Resources.Load("icon-survival") as Texture2D,
					},
				}
			};
		}

		public StoreMenuButtonType ButtonType { get; set; }
		public PersonController.PlayerVehicle PlayerVehicle { get; set; }
		public PowerUp.PowerUpType PowerUpType { get; set; }
		public int BottlesCount { get; set; }
		public int Level { get; set; }
		public string AchievementId { get; set; }
		public GUISkin OptionsSkin { get; set; }
		public GUISkin InGameSkin { get; set; }
		public Font DescriptionFont { get; set; }
		public Texture2D IconBackground { get; set; }
		public Texture2D Icon { get; set; }
		public Texture2D BottleIcon { get; set; }
		public Texture2D LevelIconOn { get; set; }
		public Texture2D LevelIconOff { get; set; }
		/// <summary>
		/// Raised when the buy area of the row is tapped. The controller routes it by ButtonType.
		/// </summary>
		public event StoreButtonEventsHandler OnBuyButtonClicked;
		/// <summary>
		/// Raised only for bought items, after a background tap that passes handleTap.
		/// </summary>
		public event StoreButtonEventsHandler OnStoreItemSelected;
	
		/// <summary>
		/// Shared container whose Buttons list holds all rows. UncheckAll, UnselectAll and
		/// GetButtonsById are called on it.
		/// </summary>
		public static StoreButton Instance;

		/// <summary>
		/// Draws one row on each GUI pass and places every element at its layout rect, with y
		/// offset by padding. The layout comes from CheckedInfo when the row is checked and from
		/// Info otherwise. The draw order is: buy area, background, Buy label, icon, title, price,
		/// bottle icon, level pips, description. Later elements paint over earlier ones.
		/// </summary>
		public override void DisplayButton(float padding, bool handleTap)
		{
			GUI.skin = this.MenuSkin;
			var buttonInfo = (StoreButtonInfo)((IsChecked) ? CheckedInfo : Info);

			GUIStyle buyButtonStyle = new GUIStyle(OptionsSkin.button){
				font = ButtonNameFont,
				padding = {top = 2}
			};
			// Textless button over the buy rect. It is drawn before the overlapping background so
			// that it gets the tap first.
			if(AudioController.ButtonSound(Tools.ScaledRect(buttonInfo.buyButtonRect.x, buttonInfo.buyButtonRect.y + padding, buttonInfo.buyButtonRect.width, buttonInfo.buyButtonRect.height), "", buyButtonStyle))
			{
				Debug.Log(string.Format("Buy button '{0}' clicked", this.Name));
				if(this.OnBuyButtonClicked != null)
				{
					this.OnBuyButtonClicked(this);
				}
			}
			GUIStyle buttonBackgroundStyle = new GUIStyle{
				normal = {background = ButtonBackground}
			};
			// A tap anywhere else on the row checks the row, but only when handleTap is true. The
			// buy area above does not look at handleTap.
			if(AudioController.ButtonSound(Tools.ScaledRect(buttonInfo.backgroundRect.x, buttonInfo.backgroundRect.y + padding, buttonInfo.backgroundRect.width, buttonInfo.backgroundRect.height, true), "", buttonBackgroundStyle) && handleTap)
			{
				// Clears the check on every row in the shared list first, so only one row is
				// checked at a time.
				Instance.UncheckAll();
				this.SetChecked(this);
				if(IsBought && this.OnStoreItemSelected != null)
				{
					this.OnStoreItemSelected(this);
				}
			}

			// "Buy" sign on button
			if(!IsBought)
			{
				// Drawn again at the same rect with the "Buy" text, only for unbought items. Its
				// return value is ignored because the click was already handled above.
				AudioController.ButtonSound(Tools.ScaledRect(buttonInfo.buyButtonRect.x, buttonInfo.buyButtonRect.y + padding, buttonInfo.buyButtonRect.width, buttonInfo.buyButtonRect.height), "Buy", buyButtonStyle);
			}
			if(Icon != null)
			{
				GUIStyle iconStyle = new GUIStyle{
					normal = {background = Icon}
				};
				AudioController.ButtonSound(Tools.ScaledRect(buttonInfo.iconRect.x, buttonInfo.iconRect.y + padding, buttonInfo.iconRect.width, buttonInfo.iconRect.height), "", iconStyle);
			}
			// Title
			GUIStyle titleStyle = new GUIStyle{
				font = ButtonNameFont,
				alignment = TextAnchor.MiddleLeft,
				normal = {textColor = new Color(.0f, .0f, .0f)}
			};
			GUI.Label(Tools.ScaledRect(buttonInfo.nameRect.x, buttonInfo.nameRect.y + padding, buttonInfo.nameRect.width, buttonInfo.nameRect.height), Name, titleStyle);

			// Bottles
			GUIStyle priceStyle = new GUIStyle{
				font = InGameSkin.font,
				alignment = TextAnchor.MiddleRight,
				normal = {textColor = (IsBought) ? new Color(.0f, .0f, .0f) : new Color(.0f, .0f, .0f)}
			};
			string priceValue;
			// N0 adds group separators, so 25000 shows as "25,000" in an English culture.
			if(!IsBought) priceValue = string.Format("{0:N0}", BottlesCount);
			else
			{
				// IsSelected is set only on vehicle rows, so a maxed power-up shows "Bought" and
				// the active vehicle shows "Active".
				if(IsSelected) priceValue = "Active";
				else priceValue = "Bought";
			}
			GUI.Label(Tools.ScaledRect(buttonInfo.bottlesRect.x, buttonInfo.bottlesRect.y + padding, buttonInfo.bottlesRect.width, buttonInfo.bottlesRect.height), priceValue, priceStyle);
			if(!IsBought)
			{
				GUIStyle bottlesStyle = new GUIStyle{
					normal = {background = BottleIcon}
				};
				AudioController.ButtonSound(Tools.ScaledRect(buttonInfo.bottleIconRect.x, buttonInfo.bottleIconRect.y + padding, buttonInfo.bottleIconRect.width, buttonInfo.bottleIconRect.height), "", bottlesStyle);
			}

			// Powerup level
			if(Level > -1)
			{
				// Draws MaxPowerUpLevel pips and lights those with i < Level. For example, Level 2
				// lights pips 0 and 1 and leaves 2 to 4 off, while Level 5 lights all five.
				for(int i = 0; i != MaxPowerUpLevel; i++)
				{
					GUIStyle levelStyle = new GUIStyle{
						normal = {background = (i <= Level - 1) ? LevelIconOn : LevelIconOff}
					};
					AudioController.ButtonSound(Tools.ScaledRect(buttonInfo.levelIconRect.x + i * buttonInfo.levelIconPaddingX, buttonInfo.levelIconRect.y + padding, buttonInfo.levelIconRect.width, buttonInfo.levelIconRect.height), "", levelStyle);
				}
			}

			// Items without levels always show their description. Power-ups show it only while
			// checked, using the checked layout.
			if(Level == -1 || IsChecked)
			{
				// Description
				GUIStyle descriptionStyle = new GUIStyle{
					font = DescriptionFont,
					alignment = TextAnchor.MiddleLeft,
					normal = {textColor = new Color(.0f, .0f, .0f)}
				};
				// Rows without levels use the unchecked layout even when checked, so their
				// description stays in place.
				var currentInfo = (Level == -1) ? (StoreButtonInfo)Info : buttonInfo;
				GUI.Label(Tools.ScaledRect(currentInfo.descriptionRect.x, currentInfo.descriptionRect.y + padding, currentInfo.descriptionRect.width, currentInfo.descriptionRect.height), Description, descriptionStyle);
			}
		}
	}

	public GUISkin menuSkin;
	public GUISkin inGameSkin;
	public GUISkin optionsSkin;
	public Font bottlesFont;
	public Font buttonNameFont;
	public Font descriptionFont;
	public Rect bottlesRect;
	public Rect bottlesIconRect;
	public Rect getBottlesButtonRect;
	public Rect backButtonRect;
	public Rect bannerRect;
	public Rect labelsRect;
	public StoreButtonInfo buttonsInfo;
	public StoreButtonInfo buttonsCheckedInfo;
	public float labelsTopPadding;
	public float labelsBottomPadding;
	public float buttonsPadding;
	public Texture2D buttonBackground;
	public Texture2D iconBackground;
	public Texture2D bottleIcon;
	public Texture2D levelIconOn;
	public Texture2D levelIconOff;
	public Texture2D bannerTexture;
	public GUIStyle customGUIStyle;

	private static string[] InAppPurchaseIds = {
		UpgradeEverythingInAppPurchaseId,
		UpgradeEverythingInAppPurchaseId1,
		UpgradeEverythingInAppPurchaseId2,
		UpgradeEverythingInAppPurchaseId3,
		UpgradeEverythingInAppPurchaseId4,
		UpgradeEverythingInAppPurchaseId5,
	};
	private static string UpgradeEverythingInAppPurchaseId = "com.ellavel.upgradeEverything1";
	private static string UpgradeEverythingInAppPurchaseId1 = "com.ellavel.upgradeEverything2";
	private static string UpgradeEverythingInAppPurchaseId2 = "com.ellavel.upgradeEverything3";
	private static string UpgradeEverythingInAppPurchaseId3 = "com.ellavel.upgradeEverything4";
	private static string UpgradeEverythingInAppPurchaseId4 = "com.ellavel.upgradeEverything5";
	private static string UpgradeEverythingInAppPurchaseId5 = "com.ellavel.lives";

	public const string GoldenStaffButtonId = "GoldenStaff";
	public const string WormHoleButtonId = "WormHole";
	public const string WineBoosterButtonId = "WineBooster";
	public const string TigerClawButtonId = "TigerClaw";
	public const string TheFatDragonButtonId = "TheFatDragon";
	public const string HoverBoardButtonId = "HoverBoard";
	public const string StolenCapeButtonId = "StolenCape";
	public const string UFOFromPlutoButtonId = "UFOFromPluto";
	public const string SurvivalModeButtonId = "SurvivalMode";

	/// <summary>
	/// These postfixes are appended to a button Id to form PlayerPrefs keys. For example,
	/// "WormHole" + "Level" gives "WormHoleLevel", the key InitButtons reads back.
	/// </summary>
	public const string LevelPlayerPrefsPostfix = "Level";
	public const string BottlesCountPlayerPrefsPostfix = "BottlesCount";
	public const string IsBoughtPlayerPrefsPostfix = "IsBought";

	public const string PlayerVehicleKey = "PlayerVehicle";

	/// <summary>
	/// Number of bottles granted for a successful in-app purchase made through BuyBottles.
	/// </summary>
	private const int UpgradeEverythingBottlesQuantity = 300000;
	/// <summary>
	/// Price of the next upgrade, indexed by the current level: level 0 costs 1000 and level 4
	/// costs 15000. No entry exists for level 5 because that is the maximum.
	/// </summary>
	private static readonly int[] PowerUpUpgradePrices = {1000, 3000, 8000, 10000, 15000};

	public const int MaxPowerUpLevel = 5;

	public enum StoreMenuButtonType
	{
		PowerUp,
		Vehicle,
		Location
	}

	/// <summary>
	/// Returns whether a vehicle may be used. A vehicle with no case here, such as TheFatDragon or
	/// None, counts as owned. The others read their Id + "IsBought" key, and a missing key reads as
	/// 0, meaning not bought.
	/// </summary>
	public static bool IsVehicleBought(PersonController.PlayerVehicle vehicle)
	{
		string id = null;
		switch(vehicle)
		{
		case PersonController.PlayerVehicle.HoverBoard:
			id = HoverBoardButtonId;
			break;
		case PersonController.PlayerVehicle.StolenCape:
			id = StolenCapeButtonId;
			break;
		case PersonController.PlayerVehicle.UFOFromPluto:
			id = UFOFromPlutoButtonId;
			break;
		}
		if(id == null) return true;
		return (PlayerPrefs.GetInt(id + IsBoughtPlayerPrefsPostfix) != 0);
	}

	#region MonoBehaviour implementation
	/// <summary>
	/// Wires up the screen. InitButtons must run before the loop because it creates Instance. Every
	/// row gets the same skins, fonts, textures and layouts, and both of its events route to this
	/// controller.
	/// </summary>
	void Start()
	{
		// DisplayContent is drawn only when MenuScreen raises OnScrollViewGUI, so the item list
		// lives inside that screen's scroll view.
		GetComponent<MenuScreen>().OnScrollViewGUI += DisplayContent;

		StoreButton.InitButtons();
		// Initialize buttons
		foreach(StoreButton button in StoreButton.Instance.Buttons)
		{
			button.ButtonBackground = this.buttonBackground;
			button.MenuSkin = this.menuSkin;
			button.Info = this.buttonsInfo;
			button.CheckedInfo = this.buttonsCheckedInfo;
			button.OptionsSkin = this.optionsSkin;
			button.InGameSkin = this.inGameSkin;
			button.ButtonNameFont = this.buttonNameFont;
			button.DescriptionFont = this.descriptionFont;
			button.IconBackground = this.iconBackground;
			button.BottleIcon = this.bottleIcon;
			button.LevelIconOn = this.levelIconOn;
			button.LevelIconOff = this.levelIconOff;

			button.OnBuyButtonClicked += OnBuyButtonClicked;
			button.OnStoreItemSelected += OnStoreItemSelected;
		}
	}
	
	void Update()
	{
	}

	/// <summary>
	/// Draws the parts outside the scroll view: the purchase banner, the current bottle total with
	/// its icon, and the Back button.
	/// </summary>
	void OnGUI()
	{
		// Banner
		if(AudioController.ButtonSound(Tools.ScaleRect(this.bannerRect), string.Empty, customGUIStyle))
		{
			// The banner passes the first product id.
			BuyBottles(UpgradeEverythingInAppPurchaseId);
		}

		GUI.skin = menuSkin;
		GUIStyle bottlesStyle = new GUIStyle{
			font = bottlesFont,
			fontSize = 30,
			alignment = TextAnchor.MiddleRight,
			normal = {textColor = new Color(.0f, .0f, .0f)}
		};
		// Reads the live total on each pass, so purchases and upgrades show up at once.
		GUI.Label(Tools.ScaleRect(this.bottlesRect, false, false), string.Format("{0:N0}", StatsController.Instance.TotalBottles), bottlesStyle);
		GUIStyle iconStyle = new GUIStyle{
			normal = {background = bottleIcon}
		};
		AudioController.ButtonSound(Tools.ScaleRect(this.bottlesIconRect, false, false), "", iconStyle);
		// Back button
		if(AudioController.ButtonSound(Tools.ScaleRect(this.backButtonRect, true, false), "Back"))
		{
			// Clears row checks before leaving, so no row is checked the next time the store
			// opens.
			StoreButton.Instance.UncheckAll();
			SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.MainMenu);
		}
	}

	#endregion

	#region General information

	/// <summary>
	/// Draws the three item series stacked vertically. Each series sits in its own GUI group,
	/// offset by the running total of the heights returned by DisplayButtonsSeries. For example, if
	/// Powerups returns 400, the vehicle group starts at ScaleScalar(400). The same spacing info is
	/// reused for all three series.
	/// </summary>
	void DisplayContent(bool handleTap)
	{
		var yScrolled = 0.0f;
		GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(yScrolled), Screen.width, Screen.height));
		var buttonsSeriesInfo = new MenuScreen.ButtonsSeriesInfo{
			buttonsPadding = new Rect(0, 0, 0, buttonsPadding), labelBottomPadding = labelsBottomPadding, labelTopPadding = labelsTopPadding,
			labelRect = labelsRect
		};
		yScrolled += GetComponent<MenuScreen>().DisplayButtonsSeries("Powerups", 
			StoreButton.Instance.GetButtonsById(new List<string>{GoldenStaffButtonId, WormHoleButtonId, WineBoosterButtonId, TigerClawButtonId}), 
			buttonsSeriesInfo, handleTap);
		GUI.EndGroup();
		GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(yScrolled), Screen.width, Screen.height));
		yScrolled += GetComponent<MenuScreen>().DisplayButtonsSeries("Vehicles & Lives", 
			StoreButton.Instance.GetButtonsById(new List<string>{TheFatDragonButtonId, HoverBoardButtonId, StolenCapeButtonId, UFOFromPlutoButtonId}), 
			buttonsSeriesInfo, handleTap);
		GUI.EndGroup();
		GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(yScrolled), Screen.width, Screen.height));
		yScrolled += GetComponent<MenuScreen>().DisplayButtonsSeries("Unlock Levels", 
			StoreButton.Instance.GetButtonsById(new List<string>{SurvivalModeButtonId}), 
			buttonsSeriesInfo, handleTap);
		GUI.EndGroup();
	}

	/// <summary>
	/// Routes a buy tap by item kind. Each handler tries to charge the item's BottlesCount.
	/// </summary>
	void OnBuyButtonClicked(StoreButton button)
	{
		switch(button.ButtonType)
		{
		case StoreMenuButtonType.PowerUp:
			OnUpgradePowerUpButtonClicked(button);
			break;
		case StoreMenuButtonType.Vehicle:
			OnBuyVehicleButtonClicked(button);
			break;
		case StoreMenuButtonType.Location:
			OnBuyLocationButtonClicked(button);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Does nothing once the power-up has reached MaxPowerUpLevel. On a successful charge, the
	/// level goes up, is stored, and the power-up duration is set for the new level. For example,
	/// at level 2 it charges 8000, moves to level 3 and sets the next price to
	/// PowerUpUpgradePrices[3] = 10000. At level 4 it charges 15000, reaches level 5 and is marked
	/// bought instead of getting a new price.
	/// </summary>
	void OnUpgradePowerUpButtonClicked(StoreButton button)
	{
		if(button.Level < MaxPowerUpLevel)
		{
			Debug.Log("Distract Apple:" + button.BottlesCount);
			// A false result leads to the not-enough-apple dialog, and the level is left
			// unchanged.
			if(StatsController.TakeBottleLikeGameCoins(button.BottlesCount))
			{
				button.Level++;
				PlayerPrefs.SetInt(button.Id + LevelPlayerPrefsPostfix, button.Level);
				PowerUp.SetPowerUpDurationTimeForPowerUpType(button.PowerUpType, button.Level);
				// Maximum level
				if(button.Level >= MaxPowerUpLevel)
				{
					// A maxed power-up becomes bought, which hides its price and Buy label, and
					// its achievement is reported.
					MarkItemAsBought(button);
					ReportButtonAchievement(button);
				}
				// Upgrade price increasing
				else
				{
					// Level is between 1 and 4 here, so the index stays within the five prices.
					button.BottlesCount = PowerUpUpgradePrices[button.Level];
					PlayerPrefs.SetInt(button.Id + BottlesCountPlayerPrefsPostfix, button.BottlesCount);
				}
			}
			else
			{
				GetComponent<MenuScreen>().ShowDialog(
					"Get Apple", 
					"Sorry, you have too few apple to purchase the item.",
					MenuScreen.DialogInfo.DialogButtonsType.Ok, 
					null, null, null);
			}
		}
	}

	/// <summary>
	/// Items with a null AchievementId, which are the first vehicle and survival mode, report
	/// nothing.
	/// </summary>
	static void ReportButtonAchievement(StoreButton button)
	{
		if(button.AchievementId != null)
		{
			AchievementsController.ReportAchievement(button.AchievementId);
		}
	}
	
	/// <summary>
	/// A vehicle that is paid for becomes the active one right away, and its unlock achievement is
	/// reported.
	/// </summary>
	void OnBuyVehicleButtonClicked(StoreButton button)
	{
		if(StatsController.TakeBottleLikeGameCoins(button.BottlesCount))
		{
			MarkItemAsBought(button);
			SelectPlayerVehicle(button);
			ReportButtonAchievement(button);
		}
		else
		{
			GetComponent<MenuScreen>().ShowDialog(
				"Get Apple", 
				"Sorry, you have too few apple to purchase the item.",
				MenuScreen.DialogInfo.DialogButtonsType.Ok, 
				null, null, null);
		}
	}

	/// <summary>
	/// Survival mode only records ownership here; nothing else changes.
	/// </summary>
	void OnBuyLocationButtonClicked(StoreButton button)
	{
		if(StatsController.TakeBottleLikeGameCoins(button.BottlesCount))
		{
			MarkItemAsBought(button);
		}
		else
		{
			GetComponent<MenuScreen>().ShowDialog(
				"Get Apple", 
				"Sorry, you have too few apple to purchase the item.",
				MenuScreen.DialogInfo.DialogButtonsType.Ok, 
				null, null, null);
		}
	}

	/// <summary>
	/// Tapping a bought vehicle makes it the active one. Tapping other bought items does nothing
	/// here.
	/// </summary>
	static void OnStoreItemSelected(StoreButton button)
	{
		switch(button.ButtonType)
		{
		case StoreMenuButtonType.PowerUp:
			break;
		case StoreMenuButtonType.Vehicle:
			SelectPlayerVehicle(button);
			break;
		case StoreMenuButtonType.Location:
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Stores ownership under Id + "IsBought", the same key that InitButtons and IsVehicleBought
	/// read, then clears all row checks.
	/// </summary>
	static void MarkItemAsBought(StoreButton button)
	{
		button.IsBought = true;
		PlayerPrefs.SetInt(button.Id + IsBoughtPlayerPrefsPostfix, 1);
		StoreButton.Instance.UncheckAll();
	}

	/// <summary>
	/// Stores the vehicle for later reads of PlayerVehicleKey, then clears selection on all rows
	/// before marking this one, so exactly one vehicle row is active.
	/// </summary>
	static void SelectPlayerVehicle(StoreButton button)
	{
		PlayerPrefs.SetInt(PlayerVehicleKey, (int)button.PlayerVehicle);
		StoreButton.Instance.UnselectAll();
		button.IsSelected = true;
	}

	/// <summary>
	/// The callback adds UpgradeEverythingBottlesQuantity whatever prod_id was bought. Nothing is
	/// added when paid is false.
	/// </summary>
	void BuyBottles(string prod_id)
	{
		InAppPurchase.BuyProduct(prod_id, delegate(bool paid)
		{
			if(paid)
			{
				AddBottlesToTotalBottlesCount(UpgradeEverythingBottlesQuantity);
			}
		});
	}

	/// <summary>
	/// Credits the bottles through StatsController, which holds the total that OnGUI shows.
	/// </summary>
	static void AddBottlesToTotalBottlesCount(int addBottleCount)
	{
		StatsController.Instance.BuyBottleOnStore(addBottleCount);
	}

	#endregion
}
