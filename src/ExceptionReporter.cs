/*
 * Hooks Unity's log stream and posts selected entries to the game's error endpoint. HandleLog
 * filters by type and editor setting, drops non-crash messages starting with "[EGL]", and builds a
 * JSON body or a plain form depending on the endpoint host. A coroutine then waits for the
 * request, and crash types go on to a local notification and a forced quit. Both payload formats
 * share the device and user fields from GetParams.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using IXBERO.Core;
using Boomlagoon.JSON;
using CIG;
using CIG.Translation;
using LanvoRix;

/// <summary>
/// Watches every log message and sends Assert, Error and Exception messages to the server (in the
/// editor only when reportInEditorMode is set). A crash-type message is reported once, then a
/// notice is scheduled and the app quits.
/// </summary>
[PersistentManager]
public sealed class ExceptionReporter: SingletonMonobehaviour<ExceptionReporter>
{
	public bool reportInEditorMode = false;
    public LogType[] reportTypes = new LogType[] { LogType.Assert, LogType.Error, LogType.Exception };
    public LogType[] crashTypes = new LogType[] { LogType.Exception };


    public string crashNotificationKey = "notification.crashed";

	// On create
	protected override void Awake()
	{	
		base.Awake();
		
		// Listen to every log message
		Application.logMessageReceived += HandleLog;
	}

	// On destroy
	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		// We remove it when destroyed
		Application.logMessageReceived -= HandleLog;
	}
	
	// Called for every log message
	void HandleLog(string logString, string stackTrace, LogType type)
	{
        // A crash type unsubscribes before the report filter runs, so even an unreported crash
        // (for example in the editor) stops all later log handling.
        bool isCrash = Array.IndexOf(crashTypes, type) != -1;

		if(isCrash)
		{
			Application.logMessageReceived -= HandleLog;	
		}

        bool shouldReport = (!Application.isEditor || reportInEditorMode) && Array.IndexOf(reportTypes, type) != -1;
        if (shouldReport == false)
        {
            return;
        }

		// Only non-crash messages are dropped here; with the default lists an "[EGL]" Exception is
		// still reported.
		bool isEGLError = logString.StartsWith("[EGL]");
		if(!isCrash && isEGLError)
		{
			// EGL error shouldn't be logged
			return;
		}

        // Only exceptions keep the stack trace they came with.
        if (type != LogType.Exception) {
            // Other types get the current managed stack, which includes this handler's own frames.
            stackTrace = Environment.StackTrace;
        }

		WWW www;
		// A herokuapp.com endpoint gets the JSON body from ParseCrashReport; any other host gets
		// the plain form from ReportCrash.
		if(ErrorUrl.Contains(".herokuapp.com/"))
		{
			www = ParseCrashReport(logString, stackTrace);
		}else{
			www = ReportCrash(logString, stackTrace, isCrash);
		}

		// The coroutine runs on this component, so if it is destroyed before the request
		// completes, the notify-and-quit step never runs.
		StartCoroutine(WaitForSend(www, isCrash));
	}

    /// <summary>
    /// Adds the message and trace, joined by a newline, to the shared fields. HandleLog passes
    /// isCrash as IsException, so with the default crashTypes only Exception entries are labeled
    /// "exception".
    /// </summary>
    public WWW ReportCrash(string logString, string stackTrace, bool IsException)
    {
        WWWForm wwwForm = GetParams();
		wwwForm.AddField("stacktrace", string.Format("{0}\n{1}", logString, stackTrace));
		wwwForm.AddField("log", IsException ? "exception" : "error");

        return new WWW(ErrorUrl, wwwForm);
    }

	/// <summary>
	/// Sends the failure as an Exception entry, which with the default crashTypes also notifies and
	/// quits; it does nothing when IsAvailable is false.
	/// </summary>
	public static void ReportCrashIfAvailable(string reason, string stackTrace)
	{
		if (IsAvailable)
			Instance.HandleLog(reason, stackTrace, LogType.Exception);
	}

	private IEnumerator WaitForSend(WWW www, bool notifyAndExit)
	{
		// Yielding the WWW resumes once the request finishes, whether it succeeded or failed, so a
		// crash still notifies and quits when the upload fails.
		yield return www;

		if(notifyAndExit)
        {
			NotifyAndExit(www);
        }
	}

	private void NotifyAndExit(WWW www)
	{
        Notifier.ScheduleNotification(new NativeNotification(
                                           3,
                                           "City Island 5",
                                           Localization.Key(crashNotificationKey).Translate(),
                                           false));
        CIGApp.ForceQuit();
	}

	private WWWForm GetParams()
	{
        // Falls back to "0" when the web service is unavailable.
        string userId = CIGWebService.IsAvailable ? CIGWebService.Instance.UserId.ToString() : "0";

        WWWForm wwwForm = new WWWForm();
        wwwForm.AddField("uid", Singleton<MultiplatformManager>.Instance.NativeBindings.UniqueID);
        wwwForm.AddField("userId", userId);
        wwwForm.AddField("userKey", Device.UserKey);
        wwwForm.AddField("game_version", "1.6.2");
        wwwForm.AddField("version_release", Singleton<MultiplatformManager>.Instance.NativeBindings.DeviceOSVersion);
        // A stored Referrer value wins; the native bindings' referrer is the default.
        wwwForm.AddField("referer", StorageController.ForeverRoot.Get<string>("Referrer", Singleton<MultiplatformManager>.Instance.NativeBindings.Referrer));
        wwwForm.AddField("brand", "Unity");
        wwwForm.AddField("device", SystemInfo.deviceName);
        wwwForm.AddField("manufacturer", SystemInfo.graphicsDeviceVendor);
        wwwForm.AddField("model", SystemInfo.deviceModel);
        wwwForm.AddField("opengl_details", string.Format("[device_id:{0}; device_name:{1}; version:{2}; memory:{3}; shaderlevel:{4}; max_texture_size:{5}]",
                                                           SystemInfo.graphicsDeviceID,
                                                           SystemInfo.graphicsDeviceName,
                                                           SystemInfo.graphicsDeviceVersion,
                                                           SystemInfo.graphicsMemorySize,
                                                           SystemInfo.graphicsShaderLevel,
                                                           SystemInfo.maxTextureSize));
        wwwForm.AddField("product", SystemInfo.deviceType.ToString());
        wwwForm.AddField("screen_width", Screen.width.ToString());
        wwwForm.AddField("screen_height", Screen.height.ToString());
        wwwForm.AddField("screen_dpi", Screen.dpi.ToString());

        return wwwForm;
	}

    private static string Base64encode(string data)
    {
        byte[] buffer = Encoding.UTF8.GetBytes(data);
        return Convert.ToBase64String(buffer);
    }

    private WWW ParseCrashReport(string logString, string stackTrace) {

        JSONObject json = new JSONObject();
        json.Add("stack_trace",  new JSONValue(Base64encode(string.Format("{0}\n{1}", logString, stackTrace))) );

        WWWForm codedForm = GetParams();

        // The form's encoded bytes are Base64-wrapped so they fit inside one JSON object next to
        // the Base64 trace.
        json.Add("data",  new JSONValue(Convert.ToBase64String(codedForm.data)) );

        var jsonValue = new JSONValue( json );

        UTF8Encoding encoding = new System.Text.UTF8Encoding();
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");
        // Passing headers with a byte body sends a POST with a JSON content type instead of form
        // encoding.
        return new WWW(ErrorUrl, encoding.GetBytes(jsonValue.ToString()), headers);
    }

    private string ErrorUrl {
        get {
            // Domain is joined with no separator, so it must end with a slash.
            return CIGWebService.Domain + "error.php";
        }
    }
}
