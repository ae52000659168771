/*
 * Represents one family branch as a node in an AdvTree, backed by a FamBrc_Row for the branch and
 * a Family_Row for its display text. The constructors bind the node text to the family row and
 * then place the node under the tree node whose branch ID equals this branch's parent ID, or at
 * the root if none matches. The second constructor first creates and registers a new branch row.
 * RemoveCascade deletes children depth-first, then this node's row and the node itself.
 */
using DevComponents.AdvTree;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.FamBrc;
using NormeLin.Base.Family;
using System;
using System.Windows.Forms;

namespace ElnoRa.Data
{
  ///<summary>Node for family branches</summary>
  public class SpNodeFamBranch : SpNode
  {
    private FamBrc_Row _Row;
    private Family_Row _FamilyRow;
    private String _FamilyName = String.Empty;
    private Boolean _DirtyParam;

    public Object FAM_BRC_PID
    {
      get { return _Row[nameof(FamBrc_Row.FAM_BRC_PID)]; }
      set { _Row.FAM_BRC_PID = value; }
    }

    public Object FAM_BRC_ID { get { return _Row[nameof(FamBrc_Row.FAM_BRC_ID)]; } }

    public Object FAM_ID
    {
      get { return _Row[nameof(FamBrc_Row.FAM_ID)]; }
      set { _Row[nameof(FamBrc_Row.FAM_ID)] = value; }
    }

    public String FAM_NAM
    {
      get { return _FamilyName; }
      set
      {
        _FamilyName = value;
        base.Text = _FamilyName;
      }
    }

    /// <summary>
    /// Setting true also marks every descendant, recursively through the children's setters;
    /// setting false clears only this node.
    /// </summary>
    public Boolean DirtyParam
    {
      get { return _DirtyParam; }
      set
      {
        _DirtyParam = value;
        if (value) 
          foreach (SpNodeFamBranch n in this.Nodes) 
            n.DirtyParam = value;
      }
    }
    #region Ctor
    public SpNodeFamBranch(FamBrc_Row branchRow, Family_Row familyRow, DevComponents.AdvTree.AdvTree tree)
      : base()
    {
      _Row = branchRow;
      _FamilyRow = familyRow;
      // Binds the node's Text to the family row's Text property, writing node edits back as soon
      // as they change.
      DataBindings.Add("Text", _FamilyRow, "Text", false, DataSourceUpdateMode.OnPropertyChanged);
      // The search attaches the node itself when a parent matches, so the root add happens only
      // when no match is found.
      if (!ContainsFamilyRowInCollection(this, tree.Nodes))
        tree.Nodes.Add(this);
      Expanded = true;
    }
    public SpNodeFamBranch(Object brcPID, FamBrc_Table brcTable, Family_Row familyRow, SpTreeView tree) : this(CreateRow(brcPID, brcTable, familyRow), familyRow, tree){}

    /// <summary>
    /// Copies the family's ID and type into the new row, sets its parent ID, and leaves CPY_ID as
    /// DBNull.
    /// </summary>
    private static FamBrc_Row CreateRow(Object pid, FamBrc_Table brcTable, Family_Row familyRow)
    {
      FamBrc_Row row = new FamBrc_Row(brcTable.GetTable());
      row.FAM_ID = familyRow.FAM_ID.ToInt32();
      row.FAM_TYP = familyRow.FAM_TYP.ToString();
      row.FAM_BRC_PID = pid;
      row.CPY_ID = DBNull.Value;
      brcTable.NewRow(row);
      return row;
    }
    #endregion

    #region Remove
    /// <summary>Remove this node incl all children recursive</summary>
    public void RemoveCascade()
    {
      if (this.HasChildNodes)
      {
        // Iterates backwards because each child removes itself from Nodes, which shrinks the
        // collection.
        for (int i = this.Nodes.Count - 1; i >= 0; i--)
        {
          (this.Nodes[i] as SpNodeFamBranch).RemoveCascade();
        }
      }
      if (_Row != null)
        (_Row.Table as FamBrc_Table).Remove(_Row);
      if (this.Parent != null)
        this.Parent.Nodes.Remove(this);
      else this.TreeControl.Nodes.Remove(this);
    }
    #endregion
    #region Helper
    private Boolean ContainsFamilyRowInCollection(Node baseNode, NodeCollection nodes)
    {
      foreach (DevComponents.AdvTree.Node n in nodes)
      {
        // Searches depth-first, and the first node whose FAM_BRC_ID equals the new node's
        // FAM_BRC_PID becomes its parent.
        if ((n as SpNodeFamBranch).FAM_BRC_ID.ToInt32() == (baseNode as SpNodeFamBranch).FAM_BRC_PID.ToInt32())
        {
          n.Nodes.Add(baseNode, eTreeAction.Code);
          return true;
        }
        if (n.HasChildNodes && ContainsFamilyRowInCollection(baseNode, n.Nodes))
          return true;
      }
      return false;
    }
    private void SetNodeTextByPfeilType()
    {
      // Without a family row, FAM_ID 3 and FAM_BRC_ID 7 give the text "3.7".
      if (_FamilyRow != null)
        base.Text = _FamilyRow.FAM_NAM.ToString();
      else base.Text = String.Format("{0}.{1}", _Row.FAM_ID, _Row.FAM_BRC_ID);
    }
    #endregion
  }
}
