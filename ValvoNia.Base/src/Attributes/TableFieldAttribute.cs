/*
 * Attaches a table field name to a field, stored as given with no checks.
 */
using System;

namespace ValvoNia.Base.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class TableFieldAttribute : Attribute
{
    private string tableField;
    public string TableField { get { return tableField; } }

    public TableFieldAttribute(string tableField)
    {
        this.tableField = tableField;
    }
}
