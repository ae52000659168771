using DevComponents.AdvTree;
using System;
using ElnoRa;
using Jalvavel.Processes.Plm.PartAction.Actions;
using static aps;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
  /// <summary>
  /// Control representing a list of <see cref="MarkNameType"/> values.    
  /// </summary>
  public class AutoMarkNameControl : EnumItemSelectorControl<MarkNameType>
  {
    #region constructors

    /// <summary>
    /// Initializes a new instance the <see cref="AutoMarkNameControl"/> class.
    /// </summary>
    public AutoMarkNameControl()
    {
      // Each edit ends with FixMarkNames, so rows with marker image 3 get their fixed text back
      // even if the editor changed it.
      lvCurrentValues.AfterCellEditComplete += OnCellEditComplete;
      Extended2ValueChanged += OnExtended2ValueChanged;
      CellValueChanging += OnCellValueChanging;
    }

    #endregion

    #region private and protected methods

    private void OnExtended2ValueChanged(object sender, EventArgs e)
    {
      var node = lvCurrentValues.SelectedNode;
      if (node != null)
      {
        if (node.Cells[2].Images.ImageIndex != -1)
        {
          // Only rows whose column 2 carries an image refresh the selector state, and only for the
          // selected node; with no selection nothing happens.
          RefreshEnumItemSelectorControlState(node.Cells[1], с0xc6);
        }
      }
    }

    private void OnCellEditComplete(object sender, CellEditEventArgs e)
    {
      FixMarkNames();
    }

    private void OnCellValueChanging(object sender, CellValueChangingEventArgs e)
    {
      var node = e.ListViewItem;

      //disable selection of non AUTO items (prefix, suffiex x3)      
      if (node.Cells[2].Images.ImageIndex == 3)
      {
        // The displayed text is reset here as well, because overriding the value alone would not
        // restore what the cell shows.
        node.Cells[1].Text = с0xc46;
        e.OverwriteValue = true;          
        // Any change to a row with marker image 3 is forced to zero.
        e.OverwrittedValue = 0;
      }
    }

    private void FixMarkNames()
    {
      foreach (Node n in lvCurrentValues.Nodes)
      {
        if (n.Cells[2].Images.ImageIndex == 3)
        {
          n.Cells[1].Text = с0xc93;
        }
      }
    }

    /// <summary>
    /// Releases the unmanaged resources used by the control and optionally releases the managed resources.
    /// </summary>        
    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);

      // Handlers are detached after base disposal, so the list must still accept removal at that
      // point.
      lvCurrentValues.AfterCellEditComplete -= OnCellEditComplete;
      CellValueChanging -= OnCellValueChanging;
      Extended2ValueChanged -= OnExtended2ValueChanged;
    }

    #endregion
  }
}
