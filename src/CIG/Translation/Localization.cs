/*
 * Builds ILocalizedString texts of two kinds. Literals are fixed when they are made. Translated
 * strings recompute their text on every Translate call, so keys, formats and concatenations follow
 * the strings table. The table is read from the file once, at the first key lookup, and kept in a
 * static field. Numbers and times use the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace CIG.Translation
{
	/// <summary>
	/// Makes the game's texts. Keys translate through the English strings file (key=value lines)
	/// beside the build; a missing key translates to itself.
	/// </summary>
	public static class Localization
	{
		private const string StringsFile = "strings.en.txt";

		private static Dictionary<string, string> _strings;

		public static bool IsCurrentCultureArabic => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ar";

		public static ILocalizedString EmptyLocalizedString => Literal(string.Empty);

		public static ILocalizedString Key(string key)
		{
			// The lookup runs at each Translate, not here, so the file is first read when a keyed
			// text is first translated.
			return new TranslatedString(() => Strings.TryGetValue(key, out var text) ? text : key);
		}

		public static ILocalizedString Literal(string text)
		{
			return new RawLiteralString(text);
		}

		/// <summary>
		/// The whole part of the value, e.g. 500.5 shows 500.
		/// </summary>
		public static ILocalizedString Integer(decimal value)
		{
			return Literal(decimal.Truncate(value).ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// The value is in percent already, e.g. 50 shows 50%.
		/// </summary>
		public static ILocalizedString Percentage(float value)
		{
			// "0.##" keeps at most two decimals and drops trailing zeros: 12.5f shows 12.5%,
			// 33.333f shows 33.33%.
			return Literal(value.ToString("0.##", CultureInfo.InvariantCulture) + "%");
		}

		public static ILocalizedString Format(ILocalizedString format, params ILocalizedString[] args)
		{
			// Each argument is translated and boxed, filling {0}, {1}, … of the translated format
			// in order.
			return new TranslatedString(() => string.Format(format.Translate(), Array.ConvertAll(args, a => (object)a.Translate())));
		}

		public static ILocalizedString Concat(params ILocalizedString[] parts)
		{
			return new TranslatedString(() => string.Concat(Array.ConvertAll(parts, p => p.Translate())));
		}

		/// <summary>
		/// Hours, minutes and, when asked, seconds, e.g. 7:59:59.
		/// </summary>
		public static ILocalizedString FullTimeSpan(TimeSpan span, bool showSeconds)
		{
			// The int cast of TotalHours keeps hours past a day: one day, two hours and five
			// minutes gives 26:05.
			var text = string.Format(CultureInfo.InvariantCulture, "{0}:{1:00}", (int)span.TotalHours, span.Minutes);
			return Literal(showSeconds ? string.Format(CultureInfo.InvariantCulture, "{0}:{1:00}", text, span.Seconds) : text);
		}

		private static Dictionary<string, string> Strings => _strings ?? (_strings = Load());

		private static Dictionary<string, string> Load()
		{
			var strings = new Dictionary<string, string>();
			foreach (var line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, StringsFile)))
			{
				// Splitting at the first '=' lets values hold '=': "a=b=c" gives key "a", value
				// "b=c". Lines with no '=' or an empty key are skipped; a repeated key keeps its
				// last value.
				var separator = line.IndexOf('=');
				if (separator > 0)
					strings[line.Substring(0, separator)] = line.Substring(separator + 1);
			}
			return strings;
		}

		private class TranslatedString : ILocalizedString
		{
			private readonly Func<string> _translate;

			public TranslatedString(Func<string> translate)
			{
				_translate = translate;
			}

			public string Translate()
			{
				return _translate();
			}

			/// <summary>
			/// Lets string formatting of the object show its current translation.
			/// </summary>
			public override string ToString()
			{
				return Translate();
			}
		}
	}
}
