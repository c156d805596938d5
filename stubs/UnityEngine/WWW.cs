// Stand-in for Unity's WWW and WWWForm, SystemInfo and Screen. Not Unity: WWW really POSTs over
// HTTP (through HttpClient); the device values are this machine's where it has them.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>An url-encoded form.</summary>
	public class WWWForm
	{
		private readonly StringBuilder _fields = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (_fields.Length > 0)
				_fields.Append('&');
			_fields.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? string.Empty));
		}

		public byte[] data => Encoding.UTF8.GetBytes(_fields.ToString());
	}

	/// <summary>A POST that keeps a coroutine waiting until its answer or its error has come.</summary>
	public class WWW : CustomYieldInstruction
	{
		/// <summary>
		/// Requests here fail after 30 seconds, and the faulted task then ends keepWaiting; Unity's
		/// WWW has no timeout setting.
		/// </summary>
		private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		private readonly Task<string> _request;

		public WWW(string url, WWWForm form)
			: this(url, form.data, new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } })
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			var message = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
			foreach (var header in headers)
			{
				if (header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
					message.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(header.Value);
				else
					message.Headers.TryAddWithoutValidation(header.Key, header.Value);
			}
			_request = Send(message);
		}

		public override bool keepWaiting => !_request.IsCompleted;

		private static async Task<string> Send(HttpRequestMessage message)
		{
			using (var response = await Client.SendAsync(message))
				return await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync();
		}
	}

	public enum DeviceType
	{
		Unknown,
		Handheld,
		Console,
		Desktop
	}

	public static class SystemInfo
	{
		public static string deviceName => Environment.MachineName;
		public static string deviceModel => RuntimeInformation.OSDescription;
		public static DeviceType deviceType => DeviceType.Desktop;
		/// <summary>
		/// Graphics values here are fixed at "none" or 0, where Unity reports the real device's.
		/// </summary>
		public static string graphicsDeviceVendor => "none";
		public static int graphicsDeviceID => 0;
		public static string graphicsDeviceName => "none";
		public static string graphicsDeviceVersion => "none";
		public static int graphicsMemorySize => 0;
		public static int graphicsShaderLevel => 0;
		public static int maxTextureSize => 0;
	}

	/// <summary>There is no screen here.</summary>
	public static class Screen
	{
		/// <summary>
		/// Screen values are always zero here, unlike Unity's real display values.
		/// </summary>
		public static int width => 0;
		public static int height => 0;
		public static float dpi => 0f;
	}
}
