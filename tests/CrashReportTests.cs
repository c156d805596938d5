/*
 * Tests what the exception reporter sends for logged errors and exceptions by catching its POSTs
 * on a local HttpListener. The constructor finds a free port, starts the listener there, points
 * the domain environment setting at it and adds the reporter; Dispose closes the listener and
 * clears the setting. Serve queues each request's path, content type and body, and NextRequest
 * takes them while running frames so the reporter's waiting coroutine can advance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using CIG;
using NativePlugin;
using UnityEngine;
using Xunit;

/// <summary>
/// The reporter posts to a local HTTP listener on 127.0.0.1, where the domain setting points.
/// </summary>
public class CrashReportTests : SceneTest, IDisposable
{
	private readonly HttpListener _server = new HttpListener();
	private readonly BlockingCollection<string[]> _requests = new BlockingCollection<string[]>();
	private readonly string _domain;

	public CrashReportTests()
	{
		// Port 0 makes the system pick a free port; the probe is stopped so the HttpListener can
		// bind it.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		_domain = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		_server.Prefixes.Add(_domain);
		_server.Start();
		Task.Run(Serve);
		Environment.SetEnvironmentVariable(CIGWebService.DomainSetting, _domain);
		Add<ExceptionReporter>();
	}

	public void Dispose()
	{
		_server.Close();
		Environment.SetEnvironmentVariable(CIGWebService.DomainSetting, null);
	}

	private async Task Serve()
	{
		while (_server.IsListening)
		{
			var context = await _server.GetContextAsync();
			using (var reader = new StreamReader(context.Request.InputStream))
				_requests.Add(new[] { context.Request.Url.AbsolutePath, context.Request.ContentType, reader.ReadToEnd() });
			// The response closes with no body and the default 200 status, which passes the stub
			// WWW's success check.
			context.Response.Close();
		}
	}

	/// <summary>
	/// Runs frames, 5 seconds at most, until the next request has come: its path, content type and body.
	/// </summary>
	private string[] NextRequest()
	{
		string[] request = null;
		Assert.True(FramesUntil(() => _requests.TryTake(out request, 10)), "no report came");
		return request;
	}

	private static bool FramesUntil(Func<bool> done)
	{
		for (var i = 0; i < 500; i++)
		{
			Frames(1);
			if (done())
				return true;
			// The sleep gives the HTTP send time to finish on another thread; frames alone do not
			// wait for it.
			Thread.Sleep(i == 0 ? 0 : 10);
		}
		return false;
	}

	private static Dictionary<string, string> Form(string body)
	{
		var form = new Dictionary<string, string>();
		// WWWForm escapes '&' and '=' inside names and values, so splitting on them is
		// unambiguous.
		foreach (var field in body.Split('&'))
			form[Uri.UnescapeDataString(field.Split('=')[0])] = Uri.UnescapeDataString(field.Split('=')[1]);
		return form;
	}

	[Fact]
	public void ErrorIsSentAsAFormWithItsTraceAndTheDeviceFields()
	{
		Debug.LogError("boom");
		var request = NextRequest();
		var form = Form(request[2]);

		Assert.Equal("/error.php", request[0]);
		Assert.Equal("application/x-www-form-urlencoded", request[1]);
		Assert.StartsWith("boom\n", form["stacktrace"]);
		Assert.Contains("ExceptionReporter.HandleLog", form["stacktrace"]);
		Assert.Equal(new[] { "error", "0", Device.UserKey, "1.6.2", Environment.MachineName },
		             new[] { form["log"], form["userId"], form["userKey"], form["game_version"], form["device"] });
		// An error, unlike an exception, must not make the app quit.
		Frames(3);
		Assert.False(Host.HasQuit);
	}

	[Fact]
	public void HerokuappDomainGetsAJsonBodyInBase64()
	{
		// The host-like text lands in the path, so the request still reaches the local listener
		// while the domain contains herokuapp.com.
		Environment.SetEnvironmentVariable(CIGWebService.DomainSetting, _domain + "game.herokuapp.com");
		Debug.LogError("boom");
		var request = NextRequest();
		var json = JsonDocument.Parse(request[2]).RootElement;

		Assert.Equal("/game.herokuapp.com/error.php", request[0]);
		Assert.Equal("application/json", request[1]);
		Assert.StartsWith("boom\n", Encoding.UTF8.GetString(json.GetProperty("stack_trace").GetBytesFromBase64()));
		Assert.Equal("1.6.2", Form(Encoding.UTF8.GetString(json.GetProperty("data").GetBytesFromBase64()))["game_version"]);
	}

	[Fact]
	public void ExceptionIsSentOnceThenTheCrashIsNotifiedAndTheAppQuits()
	{
		Debug.LogException(new InvalidOperationException("bad"));
		Debug.LogError("later");
		var form = Form(NextRequest()[2]);

		Assert.Equal("exception", form["log"]);
		Assert.StartsWith("InvalidOperationException: bad\n", form["stacktrace"]);
		Assert.True(FramesUntil(() => Host.HasQuit));
		Assert.EndsWith(": Sorry, the game has crashed. Tap to play again. (in 3 s)", Assert.Single(NativeBindings.ScheduledNotifications));
		// The later error must not be sent: after the exception only one report arrives.
		Assert.False(_requests.TryTake(out _, 300));
	}

	[Fact]
	public void WarningsEglErrorsAndEditorErrorsAreNotSent()
	{
		Application.isEditor = true;
		Debug.LogError("in editor");
		Debug.LogWarning("careful");
		Debug.LogError("[EGL] context lost");
		// The first request to arrive must be the one for "real", logged after editor reporting is
		// switched on.
		ExceptionReporter.Instance.reportInEditorMode = true;
		Debug.LogError("real");

		Assert.StartsWith("real\n", Form(NextRequest()[2])["stacktrace"]);
	}

	[Fact]
	public void ReportCrashIfAvailableSendsACrashReport()
	{
		// Reason and trace are expected joined by a newline and logged as an exception.
		ExceptionReporter.ReportCrashIfAvailable("reason", "trace");
		var form = Form(NextRequest()[2]);

		Assert.Equal("reason\ntrace", form["stacktrace"]);
		Assert.Equal("exception", form["log"]);
	}
}
