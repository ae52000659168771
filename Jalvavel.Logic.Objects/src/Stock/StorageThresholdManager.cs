/*
 * Gathers pending storage-threshold changes in three collections: new items to create, items to
 * update keyed by Id, and Ids to delete. The constructor fills all three with empty collections,
 * so callers can add at once.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Stock
{
  [System.Diagnostics.DebuggerDisplay("CompanyId={this.CompanyId}, CheckStockArticleId={this.CheckStockArticleId}, ToCreateList={this.ToCreateList.Count}, ToUpdateList={this.ToUpdateList.Count}, ToDeleteList={this.ToDeleteList.Count}")]
  public class StorageThresholdManager : IStorageThresholdManager, IManager<int, IStorageThresholdSave, IStorageThresholdSaveKeyList>
  {
    /// <summary>
    /// A plain list, not keyed, so several new items with the same Id are all kept.
    /// </summary>
    public List<IStorageThresholdSave> ToCreateList { get; set; }

    public IStorageThresholdSaveKeyList ToUpdateList { get; set; }

    /// <summary>
    /// Being a HashSet, adding an Id twice still records one deletion.
    /// </summary>
    public HashSet<int> ToDeleteList { get; set; }

    public StorageThresholdManager()
    {
      this.ToCreateList = new List<IStorageThresholdSave>();
      this.ToUpdateList = new StorageThresholdSaveKeyList();
      this.ToDeleteList = new HashSet<int>();
    }
  }
}
