/*
 * Tree nodes for the palletizing compare screens, built on the DevComponents AdvTree node with a
 * compare state. Setting StateNode recolours the node's cells from its first cell and, for an
 * incomplete node, hosts a small add button in a new cell. CopyStateNode does the same recolouring
 * on demand and can add an update button. Clicks on either button come back out as the
 * SmallAddButtonClick and SmallUpdateButtonClick events. Subclasses cover workstations,
 * configuration roots and single configuration items.
 */
using System;
using System.Drawing;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ElnoRa.Data;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Forms.Plm.Palletizing
{
    public class BaseCompareNode : SpCompareNode
    {
        /// <summary>
        /// Hides the base property so that setting a state also restyles cells and may add a
        /// button; callers holding the node as SpCompareNode reach only the base setter.
        /// </summary>
        new public StateNode StateNode
        {
            get { return base.StateNode; }
            set
            {
                base.StateNode = value;

                // A Different node keeps its own per-cell styles, so whatever marks the differing
                // cells is not overwritten.
                if (value == StateNode.Different)
                    return;

                foreach (DevComponents.AdvTree.Cell cell in this.Cells)
                {
                    cell.StyleNormal = this.Cells[0].StyleNormal;
                }

                // Each set to Incomplete adds one more button cell, so setting it twice leaves two
                // add buttons.
                if (value == StateNode.Incomplete)
                    {
                        this.AddSmallBtnAdd();
                    }
            }
        }

        public BaseCompareNode(string name, string text, int id)
        {
            this.Text = text;
            this.ID = id;
            this.Name = name;
            // -1 means no image from the image list; subclasses pick their image by ImageKey
            // instead.
            this.ImageIndex = -1;
            this.Expanded = false;
        }

        /// <summary>
        /// The cell is named "imgNew" so HideSmallButton can find it later.
        /// </summary>
        protected void AddSmallBtnAdd()
        {
            DevComponents.AdvTree.Cell smallBtnsCell = new DevComponents.AdvTree.Cell();
            ButtonItem smallBtnAdd = new DevComponents.DotNetBar.ButtonItem
            {
                FixedSize = new Size(26, 14),
                Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005,
                Text = "",
                Tooltip = Traduction.TradWord("txt.button.add"),
                ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground
            };

            smallBtnAdd.Click += this.ItemAdd_Click;
            this.Cells.Add(smallBtnsCell);

            smallBtnsCell.HostedItem = smallBtnAdd;
            smallBtnsCell.Name = "imgNew";
        }

        /// <summary>
        /// Same pattern as AddSmallBtnAdd, but the cell is named "imgModif" and the click raises
        /// SmallUpdateButtonClick.
        /// </summary>
        protected void AddSmallBtnUpdate()
        {
            DevComponents.AdvTree.Cell smallBtnsCell = new DevComponents.AdvTree.Cell();
            ButtonItem smallBtnUpdate = new DevComponents.DotNetBar.ButtonItem
            {
                FixedSize = new Size(26, 14),
                Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005,
                Text = "",
                Tooltip = Traduction.TradWord("txt.button.update"),
                ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground
            };

            smallBtnUpdate.Click += this.ItemUpdate_Click;
            this.Cells.Add(smallBtnsCell);

            smallBtnsCell.HostedItem = smallBtnUpdate;
            smallBtnsCell.Name = "imgModif";

        }

        public event EventHandler SmallAddButtonClick;
        public event EventHandler SmallUpdateButtonClick;

        /// <summary>
        /// Nothing happens when no handler is attached; the sender is this node.
        /// </summary>
        protected void RaiseSmallAddButtonClick()
        {
            if (SmallAddButtonClick != null)
            {
                SmallAddButtonClick(this, new EventArgs());
            }
        }

        protected void RaiseSmallUpdateButtonClick()
        {
            if (SmallUpdateButtonClick != null)
            {
                SmallUpdateButtonClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// With null or empty cellNames every cell takes the first cell's style; otherwise only the
        /// named cells do, and names with no matching cell are skipped.
        /// </summary>
        public void CopyStateNode(string[] cellNames, bool addBtnUpdate)
        {
            if (cellNames != null && cellNames.Length > 0)
            {

                foreach (string cellName in cellNames)
                {
                    if (this.Cells[cellName] != null)
                    {
                        this.Cells[cellName].StyleNormal = this.Cells[0].StyleNormal;
                    }
                }
            }
            else
            {
                foreach (DevComponents.AdvTree.Cell cell in this.Cells)
                {
                    cell.StyleNormal = this.Cells[0].StyleNormal;
                }
            }

            // The update button is added only for a Different node, e.g. addBtnUpdate true with
            // state Incomplete adds nothing.
            if (addBtnUpdate == true
                && this.StateNode == StateNode.Different)
            {
                this.AddSmallBtnUpdate();
            }
        }

        public void HideSmallButton()
        {
            DevComponents.AdvTree.Cell imgCell = this.Cells["imgNew"];
            if (imgCell != null)
            {
                // Only the hosted button is dropped; the empty cell stays, so the node keeps its
                // column count.
                imgCell.HostedItem = null;
            }
        }

        void ItemAdd_Click(object sender, System.EventArgs e)
        {
            this.RaiseSmallAddButtonClick();
        }

        void ItemUpdate_Click(object sender, System.EventArgs e)
        {
            this.RaiseSmallUpdateButtonClick();
        }

    }

    public class WsNode : BaseCompareNode
    {
        /// <summary>
        /// The name is "Ws" followed by the id, e.g. id 12 gives "Ws12".
        /// </summary>
        public WsNode(int wsId, string wsName)
            : base("Ws" + wsId.ToString(), wsName, wsId)
        {
            this.Editable = false;
            this.ImageKey = "WsNode.PNG";
        }

    }

    public class ConfigParamsRootNode : BaseCompareNode
    {

        /// <summary>
        /// Name, text and image key all come from the enum name, and the id is its integer value.
        /// </summary>
        public ConfigParamsRootNode(SolrozoConfigItemType rootType) : base(rootType.ToString(), rootType.ToString(), (int)rootType)
        {
            this.Editable = false;
            this.ImageKey = rootType.ToString();
        }
    }

    public class ConfigParamsNode : BaseCompareNode
    {
        UnitConverter unitMgr = new UnitConverter();

        Interface.GenericConfigParams configParams;
        public Interface.GenericConfigParams ConfigParams
        {
            get { return configParams; }
            set { configParams = value; }
        }

        protected UnitConverter UnitMgr
        {
            get { return unitMgr; }
        }

        /// <summary>
        /// Leaves ConfigParams null, so it must be assigned before UpdateCells is called.
        /// </summary>
        public ConfigParamsNode(string name, string text, int id)
            : base(name, text, id)
        {
        }

        /// <summary>
        /// The node of one configuration item, as the compare screens create it: named after the item, so the two trees
        /// pair their nodes by it (and the padding item the comparer puts in for a missing one carries the same name),
        /// its first cell showing the item's external ident; its other cells are built from the item at once.
        /// </summary>
        public ConfigParamsNode(Interface.GenericConfigParams configParams, UnitConverter unitMgr)
            : base(configParams.Name, configParams.IdExterne, -1)
        {
            this.configParams = configParams;
            this.unitMgr = unitMgr;
            this.UpdateCells();
        }

        public virtual void UpdateCells()
        {
            // A Dummy item shows an empty text cell, so it holds its row without showing a name.
            string txt = String.Empty;
            if (this.ConfigParams.State != ItemState.Dummy)
            {
                txt = this.ConfigParams.Name;
            }

            DevComponents.AdvTree.Cell txtCell = this.Cells["txt"];
            // The "txt" cell is created only on the first call; later calls just rewrite its text.
            if ((txtCell == null) == true)
            {
                txtCell = new DevComponents.AdvTree.Cell(txt);
                this.Cells.Add(txtCell);
                txtCell.Name = "txt";

            }

            txtCell.Text = txt;

        }

        /// <summary>
        /// Returns the item type's enum name, the same ToString form ConfigParamsRootNode uses for
        /// its Name.
        /// </summary>
        public virtual string GetParentSearchName()
        {
            return configParams.ItemType.ToString();
        }

    }
}
