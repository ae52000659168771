/*
 * Describes one metadata value aimed at a table, an optional column and an optional row given by
 * an ID column name and value. CreateMeta fills the target fields and picks the value kind from
 * the generic type, storing the value in the numeric, date, XML or string slot. AddMeta and
 * MergeMeta only fix the Add flag to false or true. Processed is a plain flag that the class
 * itself never reads. Equality is by reference, so two entries with identical contents are
 * distinct.
 */
using System;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.Import.Objects
{
  [DebuggerDisplay("{DebuggerDisplay,nq}")]
  public class Metadata_Import : IEquatable<Metadata_Import>
  {
    private bool _processed;
    private string _tableName;
    private string _idColName;
    private int? _idColValue;
    private string _colName;
    private string _metaCodeName;
    private MetadataType _metaType = MetadataType.String;
    private double? _metaNumericValue;
    private DateTime? _metaDatetimeValue;
    private string _metaXmlValue;
    private string _metaCharValue;
    private bool _add = true;

    public string TableName
    { get { return _tableName; } set { _tableName = value; } }

    public string IdColName
    { get { return _idColName; } set { _idColName = value; } }

    public int? IdColValue
    { get { return _idColValue; } set { _idColValue = value; } }

    public string ColName
    { get { return _colName; } set { _colName = value; } }

    public string MetaCodeName
    { get { return _metaCodeName; } set { _metaCodeName = value; } }

    public MetadataType MetaType
    { get { return _metaType; } set { _metaType = value; } }

    public double? MetaNumericValue
    { get { return _metaNumericValue; } set { _metaNumericValue = value; } }

    public DateTime? MetaDatetimeValue
    { get { return _metaDatetimeValue; } set { _metaDatetimeValue = value; } }

    public string MetaXmlValue
    { get { return _metaXmlValue; } set { _metaXmlValue = value; } }

    public string MetaCharValue
    { get { return _metaCharValue; } set { _metaCharValue = value; } }

    public bool Add
    { get { return _add; } set { _add = value; } }

    public bool Processed
    { get { return _processed; } set { _processed = value; } }

    /// <summary>
    /// Builds a text such as T.C[ID:5]{X}'a' for table T, column C, ID column ID with value 5, code
    /// X and string value a. The column and ID parts are left out when their names are empty.
    /// </summary>
    string DebuggerDisplay
    {
      get
      {
        string text = _tableName ?? "";
        if (!string.IsNullOrEmpty(_colName))
          text += "." + _colName;

        if (!string.IsNullOrEmpty(_idColName))
          text += string.Format("[{0}:{1}]", _idColName, _idColValue);

        text += "{" + MetaCodeName + "}";

        switch (_metaType)
        {
          case MetadataType.DateTime:
            text += _metaDatetimeValue.ToString();
            break;
          case MetadataType.Numeric:
            text += _metaNumericValue.ToString();
            break;
          case MetadataType.String:
            text += "'" + _metaCharValue + "'";
            break;
          case MetadataType.Xml:
            text += _metaCharValue;
            break;
        }

        return text;
      }
    }

    public static Metadata_Import AddMeta<T>(string code, T value, string tableName, string idColName = null, int? idColValue = null, string colName = null)
    {
      return CreateMeta(false, code, value, tableName, idColName, idColValue, colName);
    }

    public static Metadata_Import MergeMeta<T>(string code, T value, string tableName, string idColName = null, int? idColValue = null, string colName = null)
    {
      return CreateMeta(true, code, value, tableName, idColName, idColValue, colName);
    }

    public static Metadata_Import CreateMeta<T>(bool add, string code, T value, string tableName, string idColName = null, int? idColValue = null, string colName = null)
    {
      var m = new Metadata_Import()
      {
        TableName = tableName,
        IdColName = idColName,
        IdColValue = idColValue,
        ColName = colName,
        MetaCodeName = code,
        Add = add,
      };


      // Type.IsAssignableFrom accepts a value type for its nullable form, so T of int, int?,
      // double or double? takes this branch. For example, T int with value 7 stores 7.0, and a
      // null value leaves the number null.
      if (typeof(double?).IsAssignableFrom(typeof(T)) || typeof(int?).IsAssignableFrom(typeof(T)))
      {
        m.MetaType = MetadataType.Numeric;
        if (value != null)
          m.MetaNumericValue = Convert.ToDouble(value);
      }
      else if (typeof(T) == typeof(DateTime?))
      {
        // Only T exactly DateTime? reaches here, and a plain DateTime falls through to the string
        // branch. Convert.ToDateTime turns a null value into DateTime.MinValue rather than leaving
        // the date null.
        m.MetaType = MetadataType.DateTime;
        m.MetaDatetimeValue = Convert.ToDateTime(value);
      }
      else if (typeof(T) == typeof(System.Xml.Linq.XElement))
      {
        m.MetaType = MetadataType.Xml;
        m.MetaXmlValue = value.ToString();
      }
      else
      {
        // Every other type, such as string, long or DateTime, is stored as its trimmed ToString
        // text, which requires a non-null value.
        m.MetaType = MetadataType.String;
        m.MetaCharValue = value.ToString().Trim();
      }

      return m;
    }

    public bool Equals(Metadata_Import other)
    {
      return ReferenceEquals(this, other);
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
}
