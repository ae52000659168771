/*
 * Shows the assembly weld types as a drop-down tree and exposes the chosen type's integer Value
 * for data binding. The constructor loads every weld type, calls DoTrad on the collection and adds
 * one root node per item, each with its icon and TradText and with the item kept in Tag.
 * SelectedWeldingType reads and writes the selection through that Tag, and each selection change
 * raises PropertyChanged for it.
 */
using ValvoNia.Cad.Cam3D; 
using System;
using System.ComponentModel;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using TradComboList = ValvoNia.Cad.Cam3D.TradComboList;

namespace Jalvavel.Forms.Plm.ProjectManager.Welding
{
    [DefaultBindingProperty("SelectedWeldingType")]
    public class WeldTypeComboBox : ComboTree, INotifyPropertyChanged
    {
        private TradComboList.AssemblyWeldTypeCollection _items;

        [Browsable(true), Bindable(true), Description("Type de soudure sélectionné.")]
        public int SelectedWeldingType
        {
            get
            {
                // With no node selected the getter returns 0, and the cast relies on every Tag
                // holding an AssemblyWeldType.
                if(this.SelectedNode != null)
                return ((TradComboList.AssemblyWeldType)SelectedNode.Tag).Value;
                return 0;
            }
            set
            {
                try
                {
                    // Only root nodes are searched and the first matching Value wins; with no
                    // match the selection is cleared.
                    foreach(Node node in Nodes)
                    {
                        if(((TradComboList.AssemblyWeldType)node.Tag).Value == value)
                        {
                            this.SelectedNode = node;
                            return;
                        }
                    }
                    this.SelectedNode = null;
                }
                catch
                {
                    // Any exception during the search, such as a Tag of another type, clears the
                    // selection instead of propagating.
                    this.SelectedNode = null;
                    return;
                }
            }
        }

        public WeldTypeComboBox() : base()
        {
            ColumnHeader column0 = new ColumnHeader();


            _items = ValvoNia.Cad.Cam3D.TradComboList.AssemblyWeldTypeCollection.GetAll();
            _items.DoTrad();

            base.ValueMember = "Value";

            // The first column is 50 pixels wide and the text column is 420 pixels.
            column0.Width.Absolute = 50;
            base.Columns.Add(column0);

            ColumnHeader column1 = new ColumnHeader();
            column1.Width.Absolute = 420;
            base.Columns.Add(column1);

            base.ColumnsVisible = false;

            base.AdvTree.ExpandWidth = 5;

            foreach(var item in _items)
            {
                Node nd = new Node();
                if(item.Icon16x16 != null)
                    nd.Image = item.Icon16x16.ToBitmap();
                else
                    nd.Image = null;

                Cell cellule = new Cell();
                cellule.Text = item.TradText;
                nd.Cells.Add(cellule);
                // The setter and getter both read Value back from this Tag.
                nd.Tag = item;

                base.Nodes.Add(nd);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // This runs after the base handler, so binding clients read the new selection.
            OnPropertyChanged("SelectedWeldingType");
        }


        #region INotifyPropertyChanged Members
        private PropertyChangedEventHandler PropertyChangedEvent;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { PropertyChangedEvent += value; }
            remove { PropertyChangedEvent -= value; }
        }
        #endregion

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Raising is skipped when no handler is attached.
            if(PropertyChangedEvent != null)
            {
                PropertyChangedEvent(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
