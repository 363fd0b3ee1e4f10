/*
 * Turns UTF-8 CSV bytes into an array of T. ReadRows splits the text into rows of cells and
 * handles quoting, and EndRow drops any row whose cells are all blank. Parser then matches each
 * trimmed header cell to public fields carrying ColumnMapping and builds one new T per later row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

//CSV 表格导入: 第一行为列名, 按 [ColumnMapping("列名")] 填写字段
public static class CsvImporter
{
	public static T[] Parser<T>(byte[] csv) where T : new()
	{
		string text = Encoding.UTF8.GetString(csv);
		// Without this, a leading byte order mark would stick to the first header name and stop it
		// from matching.
		if (text.Length > 0 && text[0] == '\uFEFF')
			text = text.Substring(1);
		List<List<string>> rows = ReadRows(text);
		List<T> result = new List<T>();
		if (rows.Count == 0)
			return result.ToArray();

		//每一列对应的字段, 没有对应的为 null
		List<string> titles = rows[0];
		FieldInfo[] columns = new FieldInfo[titles.Count];
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object[] attrs = field.GetCustomAttributes(typeof(ColumnMappingAttribute), false);
			if (attrs.Length == 0)
				continue;
			string column = ((ColumnMappingAttribute)attrs[0]).column;
			for (int i = 0; i < titles.Count; i++)
			{
				// Header cells are trimmed here, but mapping names are compared as written.
				if (titles[i].Trim() == column)
					columns[i] = field;
			}
		}

		// Row 0 is the header, so a file with only a header yields an empty array.
		for (int r = 1; r < rows.Count; r++)
		{
			List<string> cells = rows[r];
			T item = new T();
			//字符串字段默认为空串
			for (int i = 0; i < columns.Length; i++)
			{
				// String fields start as empty strings rather than null, so a short row or a blank
				// cell leaves them empty.
				if (columns[i] != null && columns[i].FieldType == typeof(string))
					columns[i].SetValue(item, string.Empty);
			}
			// Cells past the last header are ignored, and missing cells leave non-string fields at
			// their defaults.
			for (int i = 0; i < cells.Count && i < columns.Length; i++)
			{
				if (columns[i] == null || cells[i].Trim() == string.Empty)
					continue;
				Type type = columns[i].FieldType;
				// Strings keep their untrimmed text. Other types are trimmed and converted with
				// the invariant culture, so "1.5" becomes float 1.5 under any locale. Text that
				// cannot be parsed makes ChangeType throw.
				columns[i].SetValue(item, type == typeof(string) ? cells[i] : Convert.ChangeType(cells[i].Trim(), type, CultureInfo.InvariantCulture));
			}
			result.Add(item);
		}
		return result.ToArray();
	}

	//拆分行和单元格: 引号内可有逗号, 换行和 "" (一个引号)
	static List<List<string>> ReadRows(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (quoted)
			{
				// Inside quotes, a doubled quote adds one quote character and skips the second.
				if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
				{
					cell.Append('"');
					i++;
				}
				else if (c == '"')
					quoted = false;
				else
					cell.Append(c);
			}
			else if (c == '"')
				quoted = true;
			else if (c == ',')
			{
				row.Add(cell.ToString());
				cell.Length = 0;
			}
			else if (c == '\r' || c == '\n')
			{
				// CRLF counts as a single line break, not two.
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
					i++;
				EndRow(rows, row, cell);
				row = new List<string>();
			}
			else
				cell.Append(c);
		}
		// This flushes the last row even without a trailing newline, and EndRow discards it if it
		// is empty.
		EndRow(rows, row, cell);
		return rows;
	}

	static void EndRow(List<List<string>> rows, List<string> row, StringBuilder cell)
	{
		row.Add(cell.ToString());
		cell.Length = 0;
		//空行 (或只有逗号的行) 不算
		foreach (string s in row)
		{
			if (s.Trim() != string.Empty)
			{
				rows.Add(row);
				return;
			}
		}
	}
}
