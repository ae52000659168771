/*
 * Manages the export options form: the constructor binds an ExportOptions object and its
 * MachineEquiv list of workstation mappings to the form, and loads the current company's
 * workstation table. When the form loads, one button item per workstation is created under
 * btnTank, then every workstation without a mapping is moved under btnPlaceHolder. The grid's New
 * button opens btnPlaceHolder's list. Clicking a workstation there adds a mapping row through
 * bsMachineMap and re-sorts the items, so only unmapped workstations stay offered.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data.Link;
using System;
using System.Linq;
using NormeLin.Plm.Ws;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Garvevan.Sap.FabJobExport
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        ExportOptions exportOptions;
        /// <summary>
        /// Workstation rows read once in the constructor; BuildWsList makes one button item per
        /// row.
        /// </summary>
        NormeLin.Plm.Ws.Ws_Table wsTable;

        public FormExportOptionsManager(ExportOptions exportOptions, Boolean isReadOnly ) : base(isReadOnly)
        {
            // Columns are set up before the data sources are bound, so the grid never generates
            // columns from the bound items' properties.
            this.BuildDgv();
            this.exportOptions = exportOptions;
            this.Form.sapConnectionOptionsControl.Options = this.exportOptions.ConnectionOptions;
            this.Form.bsOptions.DataSource = exportOptions;
            this.Form.bsMachineMap.DataSource = exportOptions.MachineEquiv;
            this.wsTable = Ws_Factory.GetByCpyId(CurrentCompany.ID, true, false, false, false);
        }

        #region FormBaseOptionsManager

        protected override void OnLoaded()
        {
            base.OnLoaded();

            // Buttons must exist under btnTank before UpdateWsListItemVisibility can sort them by
            // mapping.
            this.BuildWsList();
            this.UpdateWsListItemVisibility();
            this.Form.superTabControl1.SelectedPanel = this.Form.stcpMain;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.spdgvexMachineMap.ClickBtnNew += new ElnoRa.SP_DataGridViewEx.BtnNewClickEventHandler(SpdgvexTestClickBtnNew);

        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // A new delegate with the same target and method removes the handler added in
            // HandleEvents.
            this.Form.spdgvexMachineMap.ClickBtnNew -= new ElnoRa.SP_DataGridViewEx.BtnNewClickEventHandler(SpdgvexTestClickBtnNew);
            this.ClearWsList();
        }

        #endregion FormBaseOptionsManager

        #region private Methods

        private void BuildDgv()
        {
            ((ElnoRa.SP_DataGridViewX)this.Form.spdgvexMachineMap).AutoGenerateColumns = false;
            this.Form.spdgvexMachineMap.Columns.Clear();
            this.Form.spdgvexMachineMap.Columns.AddRange(new DataGridViewColumn [] {
                         new DataGridViewTextBoxColumn {
                            // WsName is filled from the clicked workstation and kept read-only;
                            // only ClName, shown as SapMachineId, is typed by the user. Equal fill
                            // weights split the width in half.
                            DataPropertyName = "WsName",
                            HeaderText = "Name",
                            Name = "WsName",
                            ReadOnly = true,
                            FillWeight = 50f,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                        },
                        new DataGridViewTextBoxColumn {
                            DataPropertyName = "ClName",
                            HeaderText = "SapMachineId",
                            Name = "ClName",
                            ReadOnly = false,
                            FillWeight = 50f,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                        }});
            this.Form.spdgvexMachineMap.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        private void BuildWsList()
        {
            this.ClearWsList();
            int i = 0;
            // The counter only keeps item names distinct; Tag holds the workstation id as an int,
            // which the later (int) casts depend on.
            foreach (var row in this.wsTable)
            {
                DevComponents.DotNetBar.ButtonItem newItem = new DevComponents.DotNetBar.ButtonItem()
                {
                    Name = string.Format("buttonItem{0}", i++),
                    Text = row.WS_NAM.ToString(),
                    Tag = row.WS_ID.ToInt32(),
                    Visible = true
                };
                newItem.Click += new EventHandler(MachineBtnItemClick);
                this.Form.btnTank.SubItems.Add(newItem);
            }
        }

        private void ClearWsList()
        {
            // Only items currently under btnPlaceHolder lose their Click handler here.
            foreach (DevComponents.DotNetBar.ButtonItem item in this.Form.btnPlaceHolder.SubItems)
            {
                if (item != null)
                {
                    item.Click -= new EventHandler(MachineBtnItemClick);
                }
            }
        }

        private void UpdateWsListItemVisibility()
        {
            // Gathers every item back under btnTank first; the loop ends only if adding an item to
            // btnTank takes it out of btnPlaceHolder.
            while (this.Form.btnPlaceHolder.SubItems.Count > 0)
            {
                this.Form.btnTank.SubItems.Add(this.Form.btnPlaceHolder.SubItems[0]);
            }
            for (int i = 0; i < this.Form.btnTank.SubItems.Count; i++)
            {
                var item = this.Form.btnTank.SubItems[i] as DevComponents.DotNetBar.ButtonItem;
                if (item != null)
                {
                    var wsId = (int)item.Tag;
                    // A workstation with no mapping moves to btnPlaceHolder, the list offered by
                    // the New button; i is stepped back because the move shifts the next item into
                    // slot i. E.g. tank [A,B] with only B mapped: A moves, B drops to index 0, and
                    // i-- makes the next pass check it.
                    if (!this.exportOptions.MachineEquiv.Any(me => me.WsId == wsId))
                    {
                        this.Form.btnPlaceHolder.SubItems.Add(item);
                        i--;
                    }
                }
            }
        }

        private void SpdgvexTestClickBtnNew(object sender, EventArgs e)
        {
            var location = this.Form.spdgvexMachineMap.searchBar.Parent.Location;
            this.Form.btnPlaceHolder.Location = location;
            // The button itself stays hidden; setting Expanded opens its list of unmapped
            // workstations at the grid's search bar.
            this.Form.btnPlaceHolder.Visible = false;
            this.Form.btnPlaceHolder.Expanded = true;
        }

        private void MachineBtnItemClick(Object sender, System.EventArgs e)
        {
            if (sender is DevComponents.DotNetBar.ButtonItem button)
            {
                // Adding through bsMachineMap puts the row into exportOptions.MachineEquiv; ClName
                // starts empty for the user to fill in the grid.
                this.Form.bsMachineMap.Add(new WorkStationCenter()
                {
                    WsId = (int)button.Tag,
                    WsName = button.Text,
                    ClName = string.Empty
                });
                // Re-sorting moves the clicked workstation to btnTank, so it is no longer offered
                // for mapping.
                this.UpdateWsListItemVisibility();
            }
        }
        #endregion
    }

}
