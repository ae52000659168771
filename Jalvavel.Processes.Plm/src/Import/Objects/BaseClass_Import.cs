/*
 * Base for import objects that carry a list of metadata entries. Each of the three helpers builds
 * an entry through the matching Metadata_Import factory, appends it to the list and returns it so
 * the caller can adjust it further.
 */
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Import.Objects
{
  public abstract class BaseClass_Import
  {
    private List<Metadata_Import> _metas;

    public List<Metadata_Import> Metadata
    { get { return _metas; } }

    /// <summary>
    /// The given sequence is copied into a new list, so later additions here do not reach the
    /// caller's collection.
    /// </summary>
    public BaseClass_Import(IEnumerable<Metadata_Import> metas = null)
    {
      if (metas == null)
        _metas = new List<Metadata_Import>();
      else
        _metas = new List<Metadata_Import>(metas);
    }

    /// <summary>
    /// Creates the entry with Add set to false, whereas MergeMeta sets it to true and LinkMeta
    /// passes the caller's choice.
    /// </summary>
    public Metadata_Import AddMeta<T>(string code, T value, string tableName, string idColName = null, int? idColValue = null, string colName = null)
    {
      var m = Metadata_Import.AddMeta<T>(code, value, tableName, idColName, idColValue, colName);
      _metas.Add(m);
      return m;
    }

    public Metadata_Import MergeMeta<T>(string code, T value, string tableName, string idColName = null, int? idColValue = null, string colName = null)
    {
      var m = Metadata_Import.MergeMeta<T>(code, value, tableName, idColName, idColValue, colName);
      _metas.Add(m);
      return m;
    }

    public Metadata_Import LinkMeta<T>(bool add, string code, T value, string tableName, string idColName = null, int? idColValue = null, string colName = null)
    {
      var m = Metadata_Import.CreateMeta<T>(add, code, value, tableName, idColName, idColValue, colName);
      _metas.Add(m);
      return m;
    }
  }
}
