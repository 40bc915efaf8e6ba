using Microsoft.Maui.Storage;

using System;
using System.Collections.Generic;
using Sentry;

namespace Dradavex.MyBoardGameCollection.Helpers;

public static class AnalyticsHelper
{
	//Methods
    #region Public Methods

	/// <summary>
	/// Methode om analytics voor de app te initialiseren
	/// </summary>
	public static void Initialize()
	{
		SentrySdk.Init(options =>
		               {
			               // No DSN is configured (the given one was a placeholder, which Sentry refuses), so Sentry stays off.
			               options.Dsn = "";
			               options.AutoSessionTracking = true;
			               options.IsGlobalModeEnabled = true;
			               options.AttachStacktrace = true;
			               options.SendDefaultPii = true;
			               options.CaptureFailedRequests = true;
		               });

		// Sets the default level for events captured in the current scope.
		SentrySdk.ConfigureScope(options => { options.Level = SentryLevel.Info; });
	}

	/// <summary>
	/// Methode om een sessie te pauzeren
	/// </summary>
	public static void Sleep()
	{
		SentrySdk.PauseSession();
	}

	/// <summary>
	/// Methode om analytics te resumen.
	/// </summary>
	internal static void Resume()
	{
		SentrySdk.ResumeSession();
	}

	/// <summary>
	/// Methode om exception / crash te loggen
	/// </summary>
	/// <param name="ex">De exception</param>
	/// <param name="context">Aanvullen info voor loggen</param>
	internal static void SendCrash(Exception ex, Dictionary<string, string> context = null)
	{
		if (!AppSettings.SendCrashlytics)
		{
			return;
		}

		SentrySdk.AddBreadcrumb("", "", "", context);
		SentrySdk.CaptureException(ex);
	}

	/// <summary>
	/// Methode die een event ontvangt; er wordt niets gelogd
	/// </summary>
	/// <param name="name">Naam van het event</param>
	/// <param name="context">Aanvullende info</param>
	internal static void SendEvent(string name, Dictionary<string, string> context = null)
	{
	}

	/// <summary>
	/// Methode om analytics instelling van gebruiker te gebruiken
	/// </summary>
	internal static void UpdateAnalytics()
	{
		// Sending is on unless the user turned it off.
		if (Preferences.Get("send-analytics", true))
		{
			Resume();
		}
		else
		{
			Sleep();
		}
	}

	/// <summary>
	/// Methode om crashlytics instelling van gebruiker te gebruiken
	/// </summary>
	internal static void UpdateCrashlytics()
	{
		// This shares the same Sentry session as the analytics setting. Whichever of the two
		// update methods runs last decides whether the session is paused.
		if (Preferences.Get("send-crashlytics", true))
		{
			Resume();
		}
		else
		{
			Sleep();
		}
	}

    #endregion
}
