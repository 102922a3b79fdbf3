using UnityEngine;

/// <summary>
/// The main menu's links: the publisher's store page and the feedback mail. Both are settings.
/// </summary>
public class AdNetwork {

	public static string moreAppsUrl = "market://search?q=pub:Publisher";
	public static string feedbackAddress = "feedback@example.com";

	public static void moreAppsLink () {
		Application.OpenURL (moreAppsUrl);
	}

	public static void SendFeedbackMail () {
		Application.OpenURL ("mailto:" + feedbackAddress);
	}
}
