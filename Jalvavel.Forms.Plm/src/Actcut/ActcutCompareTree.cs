/*
 * Provides comparison-tree nodes that match their cells' styles to the first cell according to a
 * comparison state, and that can host small buttons in extra cells. Clicks on those buttons are
 * raised again as the node's own SmallAddButtonClick and SmallUpdateButtonClick events. Setting
 * StateNode can append a ">" button cell, and CopyStateNode can append a "<" button cell.
 * HideSmallButton detaches the hosted buttons. WsNode is a read-only node whose name and ID come
 * from a numeric id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;


namespace Jalvavel.Forms.Plm.Actcut
{
    /// <summary>
    /// Class ActcutCompareNode
    /// </summary>
    public class ActcutCompareNode:SpCompareNode
    {
        // SmallAddButtonClick
        public event EventHandler SmallAddButtonClick;
        // SmallUpdateButtonClick
        public event EventHandler SmallUpdateButtonClick;
        // StateNode
        public new ValvoNia.Base.Enums.StateNode StateNode
        {
            get
            {
                return base.StateNode;
            }
            set
            {
                // The base state is stored first, so the Different early return below still
                // records the new value.
                base.StateNode = value;
                // Different leaves each cell's own style in place, so cells that differ keep their
                // individual look.
                if (value == ValvoNia.Base.Enums.StateNode.Different)
                {
                    return;
                }
                // Starts at 1 because cell 0 is the style source copied onto every later cell.
                int i = 1;
                while (i < this.Cells.Count)
                {
                    base.Cells[i].StyleNormal = base.Cells[0].StyleNormal;
                    i++;
                }
                // Each assignment of Incomplete appends a further button cell, since nothing here
                // checks for an existing one.
                if (value == ValvoNia.Base.Enums.StateNode.Incomplete)
                {
                    AddSmallBtnAdd();
                }
            }
        }

        // CompareNode
        public ActcutCompareNode(string name, string text, int id)
      {
         // ImageIndex -1 and Expanded false start the node with no index-based image and
         // collapsed.
         this.Text = text;
         this.ID = id;
         this.ImageIndex = -1;
         this.Expanded = false;
         this.Name = name;
      }
      // AddSmallBtnAdd
      protected void AddSmallBtnAdd()
      {
         ButtonItem buttonItem = new DevComponents.DotNetBar.ButtonItem();
         buttonItem.Tooltip = ValvoNia.Base.Traduction.TradWord("Consultar");
         buttonItem.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
         buttonItem.FixedSize = new System.Drawing.Size(26, 14);
         buttonItem.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
         buttonItem.Click += new System.EventHandler(this.ButtonItemAdd_Click);
         buttonItem.Text = ">";
         // The new cell is appended last, so Count - 1 addresses it in the next two lines.
         base.Cells.Add(new Cell());
         // The name "Width" is what HideSmallButton later looks up to detach this button.
         base.Cells[base.Cells.Count - 1].Name = "Width";
         base.Cells[base.Cells.Count - 1].HostedItem = buttonItem;
      }
      // AddSmallBtnUpdate
      protected void AddSmallBtnUpdate()
      {
         ButtonItem buttonItem = new DevComponents.DotNetBar.ButtonItem();
         buttonItem.Tooltip = ValvoNia.Base.Traduction.TradWord("Actualizar");
         buttonItem.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
         buttonItem.FixedSize = new System.Drawing.Size(26, 14);
         buttonItem.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
         buttonItem.Click += new System.EventHandler(this.ButtonItemUpdate_Click);
         buttonItem.Text = "<";
         base.Cells.Add(new Cell());
         // Named "Angulo" so HideSmallButton can find and detach this button.
         base.Cells[base.Cells.Count - 1].Name = "Angulo";
         base.Cells[base.Cells.Count - 1].HostedItem = buttonItem;
      }
      // RaiseSmallAddButtonClick
      protected void RaiseSmallAddButtonClick()
      {
         // With no subscribers the click is simply dropped.
         if (this.SmallAddButtonClick != null)
         {
            this.SmallAddButtonClick(this, new EventArgs());
         }
      }
      // RaiseSmallUpdateButtonClick
      protected void RaiseSmallUpdateButtonClick()
      {
         if (this.SmallUpdateButtonClick != null)
         {
            this.SmallUpdateButtonClick(this, new EventArgs());
         }
      }
      // CopyStateNode
      public void CopyStateNode(string[] cellNames, bool addBtnUpdate)
      {
         // A null or empty array falls through to restyling every cell instead of only named ones.
         if (cellNames != null && cellNames.Length > 0)
         {
            Cell cell;
            string text;
            for (int i = 0; i < cellNames.Length; i++)
            {
               text = cellNames[i];
               // Cells are looked up by name, and a null result is skipped rather than restyled.
               cell = base.Cells[text];
               if (cell != null)
               {
                  cell.StyleNormal = base.Cells[0].StyleNormal;
               }
            }
         }
         else
         {
            // Enumerates all cells including cell 0, which is assigned its own style.
            IEnumerator enumerator = base.Cells.GetEnumerator();
            try
            {
               while (enumerator.MoveNext())
               {
                  Cell cell = (Cell)enumerator.Current;
                  cell.StyleNormal = base.Cells[0].StyleNormal;
               }
            }
            finally
            {
               IDisposable disposable = enumerator as System.IDisposable;
               if (disposable != null)
               {
                  disposable.Dispose();
               }
            }
         }
         // The update button is added only when both the flag is set and the current state is
         // Different, e.g. addBtnUpdate true with state Incomplete adds nothing.
         if (addBtnUpdate && this.StateNode == ValvoNia.Base.Enums.StateNode.Different)
         {
            AddSmallBtnUpdate();
         }
      }
      // HideSmallButton
      public void HideSmallButton()
      {
         // Clears a cell named "SmallButton" and the cells named "Width" and "Angulo" that hold
         // the buttons added by this class.
         foreach (string name in new string[] { "SmallButton", "Width", "Angulo" })
         {
            Cell cell = base.Cells[name];
            if (cell != null)
            {
               // Only the hosted button is removed; the cell itself stays in the node.
               cell.HostedItem = null;
            }
         }
      }
      // ButtonItemAdd_Click
         private void ButtonItemAdd_Click(object sender, System.EventArgs e)
      {
         // Re-raises the click with this node as sender rather than the ButtonItem.
         RaiseSmallAddButtonClick();
      }
      // ButtonItemUpdate_Click
         private void ButtonItemUpdate_Click(object sender, System.EventArgs e)
      {
         // Re-raises the click with this node as sender, so handlers receive the node rather than
         // the button.
         RaiseSmallUpdateButtonClick();
      }
   }
    /// <summary>
    /// A workstation-style node: for wsId 7 and "Press" it gets name "WsNode_7", text "Press" and
    /// ID 7.
    /// </summary>
    public class WsNode : ActcutCompareNode
    {
        // WsNode
        public WsNode(int wsId, string wsName) : base("WsNode_" + wsId.ToString(), wsName, wsId)
        {
            // Editing is turned off so the displayed name cannot be changed in the tree.
            this.Editable = false;
            this.ImageKey = "ws";
        }
    }
}
