/*
 * Marks a field with the CSV column name that CsvImporter fills it from.
 */
using System;

//表格列名 -> 字段
[AttributeUsage(AttributeTargets.Field)]
public class ColumnMappingAttribute : Attribute
{
	public string column;

	public ColumnMappingAttribute(string column)
	{
		this.column = column;
	}
}
