// Stand-in for NGUI's UILabel: keeps text and colour, wraps the text at lineWidth and measures it
// (relativeSize, processedText) with a plain metric: a CJK character is one font size wide, any other half. No drawing.
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
	// NGUI ignores a null text and keeps the old one
	public string text { get { return mText; } set { if (value != null) mText = value; } }
	[SerializeField] string mText = "";
	// Wrap width in pixels; 0 means no wrapping.
	public int lineWidth = 0;

	static Regex sColorCode = new Regex(@"\[([0-9a-fA-F]{6}|-)\]");

	// The text as it is printed: wrapped at lineWidth.
	public string processedText { get { string p; Vector2 size; Process(out p, out size); return p; } }

	// Printed size in units of the font size: x the widest line, y the number of lines.
	public Vector2 relativeSize { get { string p; Vector2 size; Process(out p, out size); return size; } }

	// The text with colour codes removed (what the screen shows).
	public static string StripCodes(string s)
	{
		return sColorCode.Replace(s ?? "", "");
	}

	static float CharWidth(char c)
	{
		return c >= 0x2E80 ? 1f : 0.5f;
	}

	void Process(out string processed, out Vector2 size)
	{
		float scale = transform.localScale.x;
		string s = text ?? "";
		float maxUnits = (lineWidth > 0 && scale > 0f) ? lineWidth / scale : 0f;
		StringBuilder sb = new StringBuilder();
		float lineUnits = 0f, widest = 0f;
		int lines = 1;
		for (int i = 0; i < s.Length; i++)
		{
			char c = s[i];
			if (c == '\n')
			{
				sb.Append(c);
				if (lineUnits > widest) widest = lineUnits;
				lineUnits = 0f;
				lines++;
				continue;
			}
			if (c == '[')
			{
				Match m = sColorCode.Match(s, i);
				if (m.Success && m.Index == i)
				{
					sb.Append(m.Value);
					i += m.Length - 1;
					continue;
				}
			}
			float w = CharWidth(c);
			if (maxUnits > 0f && lineUnits > 0f && lineUnits + w > maxUnits)
			{
				sb.Append('\n');
				if (lineUnits > widest) widest = lineUnits;
				lineUnits = 0f;
				lines++;
				if (c == ' ') continue;
			}
			sb.Append(c);
			lineUnits += w;
		}
		if (lineUnits > widest) widest = lineUnits;
		processed = sb.ToString();
		size = s.Length == 0 ? Vector2.zero : new Vector2(widest, lines);
	}
}
