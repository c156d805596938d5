// Stand-in for the Unity engine's plain types: time, yield instructions, Color, Rect, Mathf, the
// serialization attributes, logging, Application and immediate-mode GUI (which draws nothing).
// Not Unity: only the members the game uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		private static double _time;

		public static float time => (float)_time;
		public static float deltaTime { get; private set; }
		/// <summary>
		/// Equal to deltaTime because this stub has no time scale; in Unity the two differ whenever
		/// Time.timeScale is not 1.
		/// </summary>
		public static float unscaledDeltaTime => deltaTime;
		/// <summary>
		/// Reads the same counter as time, moved only by Host.Frame steps. In Unity it is real
		/// elapsed time, independent of frames, so here Timing and AntiCheatDateTime advance only
		/// as frames are run.
		/// </summary>
		public static double realtimeSinceStartupAsDouble => _time;
		public static int frameCount { get; private set; }

		internal static void Advance(float step)
		{
			deltaTime = step;
			_time += step;
			frameCount++;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
		internal readonly IEnumerator Root;
		internal bool Done;
		internal object Wait;
		internal int Frame;
		internal float ResumeAt;

		internal Coroutine(IEnumerator root)
		{
			Root = root;
			Stack.Push(root);
		}

		internal bool IsDue()
		{
			if (Done)
				return false;
			if (Wait is WaitForSeconds)
				return Time.time >= ResumeAt;
			if (Wait is Coroutine other)
				return other.Done;
			return Time.frameCount > Frame;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}

	/// <summary>A coroutine yielding this waits while keepWaiting is true.</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current => null;

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public void Reset()
		{
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1f, 1f, 1f);
		public static Color blue => new Color(0f, 0f, 1f);

		public override string ToString()
		{
			return FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public static Rect MinMaxRect(float xmin, float ymin, float xmax, float ymax)
		{
			return new Rect { x = xmin, y = ymin, width = xmax - xmin, height = ymax - ymin };
		}
	}

	public struct Mathf
	{
		public static float Clamp01(float value)
		{
			return value < 0f ? 0f : value > 1f ? 1f : value;
		}

		public static bool Approximately(float a, float b)
		{
			return Math.Abs(b - a) < Math.Max(1E-06f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8f);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public abstract class PropertyAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : PropertyAttribute
	{
		public readonly string header;

		public HeaderAttribute(string header)
		{
			this.header = header;
		}
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		/// <summary>False: the stand-in is a player, not the editor. A test may set it.</summary>
		public static bool isEditor { get; set; }

		/// <summary>
		/// The app's data folder: the Host.DataPathSetting setting, else CIG in the user's local data
		/// folder. It is made if missing.
		/// </summary>
		public static string persistentDataPath => Directory.CreateDirectory(Environment.GetEnvironmentVariable(Host.DataPathSetting)
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CIG")).FullName;

		/// <summary>Sends OnApplicationQuit to the live behaviours and ends the host's frame loop.</summary>
		public static void Quit()
		{
			Host.Quit();
		}

		internal static void ClearHandlers()
		{
			logMessageReceived = null;
		}

		internal static void Raise(string condition, string stackTrace, LogType type)
		{
			try
			{
				logMessageReceived?.Invoke(condition, stackTrace, type);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Log handler failed: " + e);
			}
		}
	}

	/// <summary>Writes to the console and raises Application.logMessageReceived.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			// Handlers get an empty stack trace from every call except LogException, whereas Unity
			// passes the calling stack by default.
			Write(Convert.ToString(message), string.Empty, LogType.Log);
		}

		public static void LogError(object message)
		{
			Write(Convert.ToString(message), string.Empty, LogType.Error);
		}

		public static void LogWarning(object message)
		{
			Write(Convert.ToString(message), string.Empty, LogType.Warning);
		}

		public static void LogErrorFormat(string format, params object[] args)
		{
			LogError(string.Format(format, args));
		}

		public static void LogWarningFormat(string format, params object[] args)
		{
			LogWarning(string.Format(format, args));
		}

		public static void LogException(Exception exception)
		{
			Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? string.Empty, LogType.Exception);
		}

		private static void Write(string message, string stackTrace, LogType type)
		{
			Console.WriteLine("[" + type + "] " + message);
			Application.Raise(message, stackTrace, type);
		}
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			normal.textColor = other.normal.textColor;
		}

		public static GUIStyle none => new GUIStyle();
		public int fontSize { get; set; }
		public GUIStyleState normal { get; } = new GUIStyleState();
	}

	/// <summary>Immediate-mode GUI; there is no screen here, so it draws nothing.</summary>
	public static class GUI
	{
		public static Color backgroundColor { get; set; }

		public static void BeginGroup(Rect position)
		{
		}

		public static void Box(Rect position, string text)
		{
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
		}

		public static void EndGroup()
		{
		}
	}
}
