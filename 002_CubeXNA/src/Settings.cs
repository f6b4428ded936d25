/*
 * Android dialogs for the settings menu. Callers add options with AddOption, which fills a label
 * list and a parallel Option array. Show then builds a list dialog whose clicked index maps back
 * to an Option for OptionSelected. Sub-menus and the privacy menu are built the same way, each
 * shown with a dismiss listener and counted in Game1.Pause.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using AndroidX.AppCompat.App;

namespace CubeXNA;

public class Settings : AbstractSettings
{
	private AlertDialog.Builder settingsDialogBuilder;

	private List<string> items;

	private int id;

	/// <summary>
	/// Holds at most ten entries. The id field is the next free slot and is never reset.
	/// </summary>
	private Option[] settingIds;

	public Settings(Game1 g)
		: base(g)
	{
		settingIds = new Option[10];
		settingsDialogBuilder = CreateSettingsAlertDialog(Helper.GetLocalizedString("settings"));
		items = new List<string>();
		id = 0;
	}

	public override void Show()
	{
		// Items are set when the dialog is shown, so every option added before Show appears.
		settingsDialogBuilder.SetItems(items.ToArray(), SettingsListClicked);
		AlertDialog alertDialog = settingsDialogBuilder.Create();
		ShowAlertInternal(alertDialog);
	}

	private void ShowAlertInternal(AlertDialog alertDialog)
	{
		alertDialog.SetOnDismissListener(new BackButtonListener());
		alertDialog.Show();
	}

	public override void AddOption(Option option, bool check = false)
	{
		string name = optionsEntries[(int)option];
		// The label comes from the string resource named in optionsEntries, prefixed with a check
		// mark when check is set.
		int identifier = Microsoft.Xna.Framework.Game.Activity.Resources.GetIdentifier(name, "string", Activity1.me.PackageName);
		string text = (check ? CHECKMARK : "") + Microsoft.Xna.Framework.Game.Activity.Resources.GetString(identifier);
		items.Add(text);
		settingIds[id++] = option;
	}

	private AlertDialog.Builder CreateSettingsAlertDialog(string title)
	{
		AlertDialog.Builder builder = Activity1.NewAlertDialogBuilder();
		builder.SetTitle(title);
		// The negative button only closes the dialog.
		builder.SetNegativeButton(2131951763, delegate
		{
		});
		return builder;
	}

	protected override void OnNightMode(EventHandler<int> handler)
	{
		if (!Activity1.IsSystemThemeAvailable())
		{
			// Without a system theme option, night mode toggles directly: theme 2 becomes 1, and
			// any other theme becomes 2.
			Activity1.me.OnThemeSelected((Activity1.me.selectedTheme == 2) ? 1 : 2);
		}
		else
		{
			base.OnNightMode(handler);
		}
	}

	protected override void ShowSubMenu(string title, string[] modes, int current, EventHandler<int> handler)
	{
		AlertDialog.Builder builder = CreateSettingsAlertDialog(Helper.GetLocalizedString(title));
		// The chosen index is passed to the handler before the dialog is dismissed.
		builder.SetSingleChoiceItems(modes, current, delegate(object s, DialogClickEventArgs e)
		{
			int which = e.Which;
			handler(this, which);
			((AlertDialog)s).Dismiss();
		});
		AlertDialog alertDialog = builder.Create();
		ShowAlertInternal(alertDialog);
		Game1.Pause++;
	}

	protected override void OnRemoveAds()
	{
		Activity1.ShowPurchaseDialog();
	}

	protected override void OnMoreGames()
	{
		Android.Net.Uri uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
		Intent intent = new Intent("android.intent.action.VIEW", uri);
		Microsoft.Xna.Framework.Game.Activity.StartActivity(intent);
	}

	protected override void OnPrivacy()
	{
		Android.Net.Uri uri = Android.Net.Uri.Parse("https://studio.example/privacy.html");
		Intent intent = new Intent("android.intent.action.VIEW", uri);
		Activity1.me.StartActivity(intent);
		game.SendEvent("policy", "show", "pressed", 1);
	}

	protected override void OnPrivacySettings()
	{
		// privacyIds runs parallel to the visible list. Policy is always first, and Consent and
		// LDU are added only when enabled, so e.Which maps to the right option.
		PrivacyOption[] privacyIds = new PrivacyOption[3];
		int num = 0;
		AlertDialog.Builder builder = CreateSettingsAlertDialog(Helper.GetLocalizedString("privacy_settings"));
		List<string> list = new List<string> { Helper.GetLocalizedString("privacy_policy") };
		privacyIds[num++] = PrivacyOption.Policy;
		if (Activity1.IsControlAdsSettings())
		{
			list.Add(Helper.GetLocalizedString("consent_settings"));
			privacyIds[num++] = PrivacyOption.Consent;
		}
		if (Helper.IsAllowedLDU)
		{
			bool flag = Helper.StorageGetBool("ldu");
			list.Add((flag ? CHECKMARK : "") + Helper.GetLocalizedString("do_not_sell"));
			privacyIds[num++] = PrivacyOption.LDU;
		}
		builder.SetItems(list.ToArray(), delegate(object sender, DialogClickEventArgs e)
		{
			switch (privacyIds[e.Which])
			{
			case PrivacyOption.Policy:
				OnPrivacy();
				break;
			case PrivacyOption.Consent:
				Activity1.ShowConsentForm();
				break;
			case PrivacyOption.LDU:
			{
				// After the flag is toggled, a notice titled with the gdpr_restart string is
				// shown.
				LDUHandler(null);
				AlertDialog.Builder builder2 = Activity1.NewAlertDialogBuilder();
				builder2.SetTitle(Helper.GetLocalizedString("gdpr_restart"));
				builder2.SetPositiveButton("OK", delegate
				{
				});
				AlertDialog alertDialog2 = builder2.Create();
				ShowAlertInternal(alertDialog2);
				Game1.Pause++;
				break;
			}
			}
		});
		AlertDialog alertDialog = builder.Create();
		ShowAlertInternal(alertDialog);
		Game1.Pause++;
	}

	private void SettingsListClicked(object sender, DialogClickEventArgs e)
	{
		Option option = settingIds[e.Which];
		OptionSelected(option);
	}

	/// <summary>
	/// The mode index from the night-mode sub-menu goes straight to the theme selector.
	/// </summary>
	protected override void NightModeHandler(object sender, int mode)
	{
		Activity1.me.OnThemeSelected(mode);
	}
}
