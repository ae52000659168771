/*
 * A drop-down button whose popup content is rebuilt every time it opens. Opening discards the
 * previous table and raises LoadData, whose handler is expected to call LoadDataTable to fill a
 * new SPVentilationTable built from the column list. The popup then shows that table, or an empty
 * ButtonItem if no rows were loaded. When ButtonEnable is true, the column-settings button is
 * appended below the table. Clicking a row collapses the popup and re-raises the click as this
 * button's VentilationRowClic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ZalneBex.Enums;

namespace ElnoRa.Data
{
    public class SPVentilationButton : ButtonItem

    {
        #region -- Variables -------------------------------------------------------------------------------------    
        private List<ElnoRa.Data.SPVentilationColumn> bradavanColumn;
        private SPVentilationTable tableGroupItem;
        private bool buttonEnable;
        private ButtonItem buttonColumSetting;
        #endregion
        #region -- Evenements -------------------------------------------------------------------------------------
        public event SPVentilationRowClicEventHandler VentilationRowClic;
        public event EventHandler LoadData;
        #endregion

        #region -- Attributs -------------------------------------------------------------------------------------
        [Description("Permet d'ajouter un bouton en fin de liste")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Fabrikam Works")]
        public bool ButtonEnable
        {
            get { return this.buttonEnable; }
            set { this.buttonEnable = value; }
        }
        [Description("Bouton en fin de liste")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content )]
        [Category("Fabrikam Works")]
        public ButtonItem Button
        {
            get { return this.buttonColumSetting; }
        }
        public List<ElnoRa.Data.SPVentilationColumn> Columns
        {
            get { return this.bradavanColumn; }
        }

        #endregion

        #region -- Constructeur -------------------------------------------------------------------------------------  
        public SPVentilationButton()
            : base()
        {        
            #region -- --
            this.bradavanColumn = new List<SPVentilationColumn>();
            // Placeholder sub-item. It is removed by the Clear at the start of every OnPopupOpen.
            SubItems.Add(new LabelItem(String.Empty));
            this.buttonColumSetting = new ButtonItem();
            #endregion                    
        }
        private void LoadDataBefore()
        {
            if (LoadData != null)
                LoadData(this, new EventArgs());
        }

        #endregion
        #region -- Methodes -------------------------------------------------------------------------------------
        protected override void OnPopupOpen(PopupOpenEventArgs e)
        {
            // Dropping all items first means the table, placeholder or settings container from an
            // earlier opening never stays in the list.
            this.SubItems.Clear();

            #region -- tableGroupItem --
            // The old table is unsubscribed and disposed so it cannot forward clicks later.
            // Setting it to null makes LoadDataTable build a fresh table instead of adding rows to
            // the old one.
            if (tableGroupItem != null)
            {
                tableGroupItem.VentilationRowClic -= tableGroupItem_VentilationRowClic;
                tableGroupItem.Dispose();
                tableGroupItem = null;
            }           
            // A LoadData handler fills tableGroupItem through LoadDataTable. With no handler, or
            // with data that yields no rows, tableGroupItem stays null here.
            LoadDataBefore();      
       
            // With no table, an empty ButtonItem is added instead, so the popup still has an item.
            if (tableGroupItem != null) 
            {            
                tableGroupItem.VentilationRowClic += tableGroupItem_VentilationRowClic;
                this.SubItems.Add(tableGroupItem);
            }
            else this.SubItems.Add(new ButtonItem());
            #endregion

            #region -- buttonColumSetting --
            if (this.buttonEnable)
            {
                // The same settings button is reused on every opening, but it gets a new container
                // each time because the old one was cleared above.
                buttonColumSetting.FixedSize = new Size();
                ItemContainer itc = new ItemContainer();
                itc.BeginGroup = true;
                buttonColumSetting.Text = Traduction.TradWord("Modifier les colonnes");
                itc.LayoutOrientation = eOrientation.Vertical;
                itc.SubItems.Add(buttonColumSetting);            
                itc.Orientation = eOrientation.Vertical;
                this.SubItems.Add(itc);
            }
            #endregion
            #region -- --
            base.OnPopupOpen(e);
            #endregion
        }
        void tableGroupItem_VentilationRowClic(object sender, SPVentilationRowClicEventArgs e)
        {
            // The popup is collapsed before the click is forwarded.
            this.Expanded = false;
            this.OnVentilationRowClic(e);
        }

        protected virtual void OnVentilationRowClic(SPVentilationRowClicEventArgs e)
        {
            if (VentilationRowClic != null) VentilationRowClic(this, e);
        }

        /// <summary>
        /// Repeated calls during one LoadData add their rows to the same table. If the table still
        /// has no sub-items afterwards, it is disposed and reset to null, so an empty DataTable
        /// leads to the fallback item. A table loaded outside LoadData is thrown away at the next
        /// opening.
        /// </summary>
        public void LoadDataTable(DataTable table)
        {
            if (tableGroupItem == null)
            {
                tableGroupItem = new SPVentilationTable(bradavanColumn);
            }
            tableGroupItem.AddData(table);
            if (tableGroupItem.SubItems.Count == 0)
            {
                tableGroupItem.Dispose();
                tableGroupItem = null;
            }
        }
        /// <summary>
        /// Columns go into the list that is handed to each new SPVentilationTable when it is
        /// created.
        /// </summary>
        public void AddColumn(string champ, string table, bool total)
        {
            bradavanColumn.Add(new SPVentilationColumn(champ, table, total));

        }


        public void AddColumn(SPVentilationColumn column)
        {
            bradavanColumn.Add(column);

        }
        #endregion
    }
}
