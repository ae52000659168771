/*
 * Shows one CAD block as a node in an AdvTree, with a name cell, an empty middle cell and a hosted
 * checkbox cell that toggles the visibility of the block's entities. CreateNode must run before
 * Visible or CheckNode are used, because both read the checkbox from the third cell. When the
 * checkbox changes, each entity of the block gets the checkbox state and VisibleChanged fires with
 * the block as sender. Selecting or deselecting the node marks the block's entities as selected or
 * unselected and raises VisibleChanged the same way. The throwEvent flag lets code set the
 * checkbox without listeners being told.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using devDept.Eyeshot;
using DevComponents.AdvTree;
using ValvoNia;
using ValvoNia.Cad;

namespace ElnoRa.Graphics.Cad
{
    using ElnoRa.Graphics.Dimensioning;
    internal class BlockNode : SpNode
    {
        #region Variables

        private Block block;

        /// <summary>
        /// When false, the next checkbox change updates the entities but does not raise
        /// VisibleChanged; the handler then sets it back to true.
        /// </summary>
        private bool throwEvent;

        #endregion

        #region Events

        public event EventHandler VisibleChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Only stores the new block; the name cell keeps its old text until CreateNode runs again.
        /// </summary>
        public Block Block
        {
            get
            {
                return this.block;
            }

            set
            {
                if (this.block != value)
                {
                    this.block = value;
                }
            }
        }

        /// <summary>
        /// Throws if CreateNode has not built the cells yet, since the checkbox is taken from
        /// Cells[2].
        /// </summary>
        public bool Visible
        {
            get
            {
                return ((DevComponents.DotNetBar.Controls.CheckBoxX)this.Cells[2].HostedControl).Checked;
            }
        }

        #endregion

        #region Constructors

        internal BlockNode(Block block) : base()
        {
            this.block = block;

            this.Expanded = false;

            this.throwEvent = true;
        }

        #endregion

        #region Methods

        public void CreateNode()
        {
            // Clearing first means a repeated call rebuilds the three cells instead of appending
            // more.
            this.Cells.Clear();

            SpCell cell1 = new SpCell();
            SpCell cell2 = new SpCell();

            SpCell cell3 = new SpCell();
            DevComponents.DotNetBar.Controls.CheckBoxX check = new DevComponents.DotNetBar.Controls.CheckBoxX();
            check.BackColor = Color.Transparent;
            // The checkbox is checked before the handler is attached, so this first setting does
            // not touch the entities or raise VisibleChanged.
            check.Checked = true;
            check.CheckValueChanged += this.CheckValueChanged;

            cell3.HostedControl = check;

            check.CreateControl();

            cell1.Text = this.block.Name;

            this.Cells.Add(cell1);
            this.Cells.Add(cell2);
            this.Cells.Add(cell3);
            
        }

        private void CheckValueChanged(object sender, EventArgs e)
        {
            // With no subscriber to VisibleChanged, the entities' visibility is left unchanged as
            // well.
            if (this.VisibleChanged != null)
            {
                foreach (var entity in this.block.Entities)
                {
                    entity.Visible = this.Visible;
                }

                if (this.throwEvent)
                {
                    this.VisibleChanged(this.block, new EventArgs());
                }
            }

            this.throwEvent = true;
        }

        /// <summary>
        /// Pass throwUpdate false to change the checkbox from code without raising VisibleChanged.
        /// The flag is reset to true once the checkbox has been set, whether or not a change event fired.
        /// </summary>
        public void CheckNode(bool value, bool throwUpdate = true)
        {
            // The flag is read inside CheckValueChanged while the Checked setter runs.
            this.throwEvent = throwUpdate;

            ((DevComponents.DotNetBar.Controls.CheckBoxX)this.Cells[2].HostedControl).Checked = value;

            this.throwEvent = true;
        }

        protected override void OnSelected(eTreeAction action)
        {
            base.OnSelected(action);

            // Skipped while the node is not in a tree, so entity selection is left unchanged.
            if (this.TreeControl != null)
            {
                foreach (var entity in this.block.Entities)
                {
                    entity.Selected = true;
                }

                if(this.VisibleChanged != null)
                {
                    if (this.throwEvent)
                    {
                        this.VisibleChanged(this.block, new EventArgs());
                    }
                }
            }
        }

        protected override void OnDeselected(eTreeAction action)
        {
            base.OnDeselected(action);

            if (this.TreeControl != null)
            {
                foreach (var entity in this.block.Entities)
                {
                    entity.Selected = false;
                }

                if (this.VisibleChanged != null)
                {
                    if (this.throwEvent)
                    {
                        this.VisibleChanged(this.block, new EventArgs());
                    }
                }
            }
        }

        #endregion
    }
}
