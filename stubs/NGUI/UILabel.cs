// Stand-in for NGUI's UILabel: keeps text and colour, wraps the text at lineWidth and measures it
// (relativeSize, processedText) with a plain metric: a CJK character is one font size wide, any other half. No drawing.
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
	public string text = "";
	// Wrap width in pixels; 0 means no wrapping.
	public int lineWidth = 0;
	public bool supportEncoding = true;

	string mProcessed, mMeasuredText;
	Vector2 mSize;
	int mMeasuredWidth = -1;
	float mMeasuredScale;

	static Regex sColorCode = new Regex(@"\[([0-9a-fA-F]{6}|-)\]");

	// The text as it is printed: wrapped at lineWidth.
	public string processedText { get { Process(); return mProcessed; } }

	// Printed size in units of the font size: x the widest line, y the number of lines.
	public Vector2 relativeSize { get { Process(); return mSize; } }

	// The text with colour codes removed (what the screen shows).
	public static string StripCodes(string s)
	{
		return sColorCode.Replace(s ?? "", "");
	}

	static float CharWidth(char c)
	{
		return c >= 0x2E80 ? 1f : 0.5f;
	}

	void Process()
	{
		float scale = transform.localScale.x;
		string s = text ?? "";
		if (mProcessed != null && (object)mMeasuredText == (object)s && mMeasuredWidth == lineWidth && mMeasuredScale == scale) return;
		mMeasuredText = s;
		mMeasuredWidth = lineWidth;
		mMeasuredScale = scale;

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
			if (supportEncoding && c == '[')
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
		mProcessed = sb.ToString();
		mSize = s.Length == 0 ? Vector2.zero : new Vector2(widest, lines);
	}
}
