/*
 * Collects user feedback by email. Show pauses the game and hands control to a platform dialog,
 * which must answer through OnYes or OnNo so that the Game1.Pause counter is decremented again.
 */
using Android.Content;
using Android.Provider;
using Android.Telephony;
using Android.Widget;
using AndroidX.AppCompat.App;

namespace CubeXNA;

public abstract class AbstractFeedback
{
	private const string address = "support@studio.example";

	private string subject;

	private string extraData;

	public AbstractFeedback(string subject, string extraData)
	{
		this.subject = subject;
		this.extraData = extraData;
	}

	public void Show()
	{
		Game1.Pause++;
		ShowInternal();
	}

	protected void OnYes()
	{
		string text = "Please do not erase the data above. Feel free to add your feedback below.";
		// The body puts the technical details first, then the caller's extra data, then a prompt
		// asking the user to write below them.
		SendEmail(address, subject, GetTechnicalDetails() + "\n\n" + extraData + "\n\n" + text + "\n\n");
		Game1.Pause--;
	}

	protected void OnNo()
	{
		Game1.Pause--;
	}

	protected abstract void ShowInternal();

	protected abstract void SendEmail(string address, string subject, string extraData);

	protected abstract string GetTechnicalDetails();
}
