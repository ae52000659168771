/*
 * Carries data for a late-loading event: the arguments hold a list, a connection and a new, empty
 * collection that handlers fill by grouping property names under each DataView. Add appends a name
 * to its view's list and creates that list on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using NormeLin;
namespace ElnoRa.Data.Alridex { 
  public class LateLoadingDataRequiredEventArgs: EventArgs {
    public IList Table { get;} = null;
    public LateLoadingDataDataList Data { get;} = null;
    public ConnectionFlavorBase Connection { get;private set; } = null;
    public LateLoadingDataRequiredEventArgs(IList table,ConnectionFlavorBase connection) {
      Table = table;
      Connection = connection;
      Data=new LateLoadingDataDataList();
    }
  }
  public class LateLoadingDataDataList  {
    private Dictionary<DataView, List<string>> DataL { get; } = null;
    public Dictionary<DataView, List<string>> DataList { get => DataL;}
    /// <summary>
    /// Duplicate names are kept, so the same property can appear twice for one view.
    /// </summary>
    public void Add(string propertyName,DataView view) {
      if (DataL.ContainsKey(view)) {
        var List = DataL[view];
        // A null list is possible because DataList returns the dictionary itself, which callers
        // can change.
        if (List == null) {
          List = new List<string>();
          DataL[view] = List;
        }
        List.Add(propertyName);
        return;
      }
      DataL.Add(view, new List<string>() { propertyName });
    }
    public LateLoadingDataDataList() {
      DataL = new Dictionary<DataView, List<string>>();
    }
  }
}
