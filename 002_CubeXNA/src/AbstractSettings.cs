/*
 * Settings menu logic shared by platform implementations. A subclass shows the list and reports
 * the chosen Option to OptionSelected, which runs the action and then always calls
 * game.OnMenuClosed. Options that open another dialog first increment Game1.Pause. Sub-menus pass
 * the chosen index to a handler that casts it to the matching enum.
 */
using System;

namespace CubeXNA;

public abstract class AbstractSettings
{
	public const string CHECKMARK = "✓ ";

	protected Game1 game;

	/// <summary>
	/// Indexed by the integer value of Option when menu labels are built, so its order has to
	/// follow that enum.
	/// </summary>
	public string[] optionsEntries = new string[10] { "timer", "settings_sound_effects", "controls", "night_mode", "remove_ads", "share", "more_games", "privacy_policy", "privacy_settings", "cancel" };

	public AbstractSettings(Game1 g)
	{
		game = g;
	}

	public abstract void Show();

	public abstract void AddOption(Option option, bool check = false);

	protected abstract void ShowSubMenu(string title, string[] modes, int current, EventHandler<int> handler);

	protected abstract void OnRemoveAds();

	protected abstract void OnMoreGames();

	protected abstract void OnPrivacy();

	protected abstract void OnPrivacySettings();

	protected abstract void NightModeHandler(object sender, int mode);

	protected void OptionSelected(Option option)
	{
		switch (option)
		{
		case Option.Timer:
			Game1.Pause++;
			OnTimer((int)game.GetCurrentTimerMode(), TimerHandler);
			break;
		case Option.Sound:
			game.OnSound();
			break;
		case Option.Controls:
			Game1.Pause++;
			OnControls((int)game.GetCurrentCameraRotationMode(), ControlsHandler);
			break;
		case Option.NightMode:
			Game1.Pause++;
			OnNightMode(NightModeHandler);
			break;
		case Option.RemoveAds:
			// When a pending new-app link is set, that app is marked watched and the link is
			// cleared before the purchase flow opens.
			if (NewAppDialog.link != null)
			{
				Helper.SetAppWatched(NewAppDialog.title, watched: true);
			}
			NewAppDialog.link = null;
			OnRemoveAds();
			break;
		case Option.Share:
			game.OnShareOtherFromSettings(null, null);
			break;
		case Option.MoreGames:
			OnMoreGames();
			break;
		case Option.Privacy:
			OnPrivacy();
			break;
		case Option.PrivacySettings:
			Game1.Pause++;
			OnPrivacySettings();
			break;
		case Option.Cancel:
			break;
		}
		game.OnMenuClosed();
	}

	protected void OnTimer(int currentMode, EventHandler<int> handler)
	{
		// TimerHandler casts the selected index straight to TimerMode, so the entry order must
		// match that enum.
		string[] modes = new string[4]
		{
			Helper.GetLocalizedString("timer_both"),
			Helper.GetLocalizedString("timer_time"),
			Helper.GetLocalizedString("timer_moves"),
			Helper.GetLocalizedString("timer_hidden")
		};
		ShowSubMenu("timer_settings", modes, currentMode, handler);
	}

	protected void OnControls(int currentMode, EventHandler<int> handler)
	{
		// ControlsHandler casts these indices to CameraRotationMode in the same way.
		string[] modes = new string[2]
		{
			Helper.GetLocalizedString("axisX"),
			Helper.GetLocalizedString("axisXY")
		};
		ShowSubMenu("controls", modes, currentMode, handler);
	}

	protected virtual void OnNightMode(EventHandler<int> handler)
	{
		string[] modes = new string[3]
		{
			Helper.GetLocalizedString("dark_mode_follow_system"),
			Helper.GetLocalizedString("off_titlecase"),
			Helper.GetLocalizedString("on_titlecase")
		};
		ShowSubMenu("night_mode", modes, Helper.GetCurrentTheme(), handler);
	}

	protected void TimerHandler(object sender, int mode)
	{
		game.SetTimerMode((TimerMode)mode);
	}

	protected void ControlsHandler(object sender, int mode)
	{
		game.SetCameraRotationMode((CameraRotationMode)mode);
	}

	/// <summary>
	/// Flips the stored "ldu" flag each time it runs.
	/// </summary>
	protected void LDUHandler(object sender)
	{
		bool flag = Helper.StorageGetBool("ldu");
		Helper.StorageSetBool("ldu", !flag);
	}
}
