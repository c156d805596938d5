/*
 * Wraps another localized string so that its translation comes out inside a rich-text color tag,
 * with the color written as an uppercase #RRGGBB hex code.
 */
using UnityEngine;

namespace CIG.Translation
{
	public class ColorizedString : ILocalizedString
	{
		private ILocalizedString _originalString;
		private Color _color;
		
		public ColorizedString(ILocalizedString original, Color color)
		{
			_originalString = original;
			_color = color;
		}

		public override string ToString()
		{
			return "[ColorizedString=" + _originalString.ToString() + ",Color=" + _color.ToString() + "]";
		}

		public string Translate()
		{
			var format = "<color={0}>{1}</color>";
			var original = _originalString.Translate();

			// For Arabic the tags are written mirrored, with spaces around the text, and outer
			// spaces are trimmed from the translation.
			if (Localization.IsCurrentCultureArabic)
			{
				format = ">/color< {1} >color={0}<";
				original = original.Trim(' ');
			}

			return string.Format(format, new RawLiteralString(ToRGBHex(_color)), original);
		}

		static string ToRGBHex(Color c)
		{
			// Example: Color(1, 0.5, 0) gives 255, 127 (the byte cast truncates 127.5) and 0, so
			// the result is #FF7F00.
			return string.Format("#{0:X2}{1:X2}{2:X2}", ToByte(c.r), ToByte(c.g), ToByte(c.b));
		}

		static byte ToByte(float f)
		{
			f = Mathf.Clamp01(f);
			return (byte)(f * 255);
		}
	}
}
