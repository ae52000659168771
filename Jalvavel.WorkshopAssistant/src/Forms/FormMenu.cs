namespace Jalvavel.WorkshopAssistant.Forms
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.Metro;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using NormeLin.Plm.Ws;
    using Jalvavel.Edition;
    using Jalvavel.Forms;
    using Jalvavel.Forms.Base.WA;
    using Jalvavel.Forms.Metro;
    using Jalvavel.WorkshopAssistant.Modules;
    using ElnoRa;
    using MessageBox = ElnoRa.MessageBox;

    /// <summary>
    /// Main menu form
    /// </summary>
    internal sealed partial class FormMenuManager : MetroUserControlManager<FormMenu, Context>
    {
        /// <summary>Event that fires when the user selected a module</summary>
        public event SelectedModuleEventHandler Selected;

        /// <summary>The tile panel items model</summary>
        private readonly ModuleItemList moduleItemList;

        /// <summary>The business logic associated</summary>
        public FormMenuManager(Context context, ModuleItemList moduleItemList) : base(context)
        {
            // Scaling is turned off because the tile and image sizes below are fixed pixel values.
            this.Form.AutoScaleMode = AutoScaleMode.None;
            this.moduleItemList = moduleItemList;

            //Init machine name
            this.Form.lblName.Text = string.Empty;
        }

        /// <summary>Updates the user interface with the list of tiles.</summary>
        public override void Load()
        {
            base.Load();

            var wsRow = Ws_Factory.GetById(this.Context.WsId).GetFirst();
            string wsName = string.Empty;
            if (wsRow != null)
            {
                // The workstation name is trimmed and bracketed, e.g. "WS01 " becomes "[WS01]".
                // When no row is found the suffix stays empty.
                wsName = "[" + wsRow.WS_NAM.ToString().Trim() + "]";
            }

            // PLM_WA-160 - Operator's Name must be traduced Manual (EN)/Mode Personnel (FR)
            this.Form.lblName.Text = "Mode Manuel - [" + this.Context.EmpName + "]" + wsName;

            // Insert the tiles
            var tileList = new System.Collections.Generic.List<DevComponents.DotNetBar.BaseItem>();

            // Tiles follow the order of moduleItemList. Items that are not visible for this
            // context get no tile.
            foreach (var item in this.moduleItemList)
            {
                // Check visibility
                if (!item.IsVisible(this.Context))
                {
                    continue;
                }

                var mti = new MetroTileItem
                {
                    Cursor          = Cursors.Hand,
                    Tag             = item,
                    CheckBehavior   = eMetroTileCheckBehavior.Checkable,
                    ImageTextAlignment = System.Drawing.ContentAlignment.TopCenter,
                    TitleTextAlignment = System.Drawing.ContentAlignment.BottomRight,
                    Name            = "TileItem" + ((int)item.Type).ToString(),
                    Text            = item.AutoTradText ? Traduction.TradWord(item.Text) : item.Text,
                    Enabled         = item.IsEnabled(this.Context),
                    Image           = new System.Drawing.Bitmap(item.Image, new System.Drawing.Size(170, 170)),
                    TileColor       = item.TileColor,
                    TitleTextFont   = new System.Drawing.Font(this.Form.Font.FontFamily, 12),
                    TileSize        = new System.Drawing.Size(253, 253)
                };

                mti.TileStyle.TextLineAlignment         = DevComponents.DotNetBar.eStyleTextAlignment.Center;
                mti.TitleTextColor                      = System.Drawing.Color.FromArgb(0xd8, 0xd8, 0xd8);
                mti.TileStyle.Font                      = new System.Drawing.Font(this.Form.Font.FontFamily, 16);
                mti.TileStyle.TextAlignment             = DevComponents.DotNetBar.eStyleTextAlignment.Center;

                // Show the function key of the tile in CNC mode
                if (Variables.LocalSettings.ProductionFeedbackOptions.CncModeEnable())
                {
                    // In CNC mode the tile title shows its shortcut key so the operator can start
                    // it without a pointer.
                    mti.TitleText = item.ActiveFunctionKey.ToString();
                }

                tileList.Add(mti);
            }

            // The container is cleared first so that a later Load rebuilds the tiles instead of
            // appending duplicates.
            var oldTiles = this.Form.itemContainer1.SubItems.OfType<MetroTileItem>().ToList();
            this.Form.itemContainer1.SubItems.Clear();
            foreach (var oldTile in oldTiles)
            {
                oldTile.Image?.Dispose();
                oldTile.TitleTextFont?.Dispose();
                oldTile.TileStyle.Font?.Dispose();
            }

            this.Form.itemContainer1.SubItems.AddRange(tileList.ToArray());

            // Show the message button
            this.Form.btnMessage.Visible = Variables.IsMessagerieEnabled;

            // Check if loading menu shows mood popup
            if (this.Context.Employee.TodayMoodParam != MoodStatus.None)
            {
                // Always set rmEmployeeMood as visible
                this.Form.rmEmployeeMood.Visible = true;

                this.Form.rmEmployeeMood.EmployeeId = this.Context.Employee.Id;

                var employeeBindingSouce = new System.Windows.Forms.BindingSource();
                employeeBindingSouce.DataSource = this.Context.Employee;

                // With OnPropertyChanged, a change of Status in the mood control is written back
                // to Employee.TodayMoodParam at once, without waiting for validation or focus
                // loss.
                this.Form.rmEmployeeMood.DataBindings.Clear();
                this.Form.rmEmployeeMood.DataBindings.Add(new Binding("Status", employeeBindingSouce, "TodayMoodParam", true, DataSourceUpdateMode.OnPropertyChanged));

                // Returning here leaves lblName at its default dock. It is docked right only when
                // no mood control is shown, which keeps the label from sharing that side with
                // rmEmployeeMood.
                return;
            }

            this.Form.lblName.Dock = DockStyle.Right;
        }

        /// <summary>Hooks events.</summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.btnMessage.Click          += this.BtnMessageClick;
            this.Form.metroTilePanel.ItemClick  += this.MetroTilePanelItemClick;
            this.Form.btnDisconnect.Click       += this.BtnDisconnectClick;
        }

        /// <summary>Unhooks events.</summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.btnMessage.Click          -= this.BtnMessageClick;           
            this.Form.metroTilePanel.ItemClick  -= this.MetroTilePanelItemClick;
            this.Form.btnDisconnect.Click       -= this.BtnDisconnectClick;
        }

        /// <summary>Manages form closing by showing warning if configured</summary>
        protected override void OnClosing(ClosingEventArgs e)
        {
            string txtLeave   = "Voulez-vous réellement quitter le mode manuel? ";
            string txtConfirm = string.Empty;

            // Show alert message
            using (var f = new FormConfirm(txtLeave, "ALERT", true, false, txtConfirm, ConfirmMode.None) { StartPosition = FormStartPosition.CenterParent, Font = this.form.Font })
            {
                // Any result other than OK, including closing the dialog with its window button,
                // keeps the menu open.
                if (f.ShowDialog() != DialogResult.OK)
                {
                    e.Cancel = true;
                }
            }

            // Check if the employee mood must be asked when leaving
            if (!e.Cancel && Context.Employee.TodayMoodParam == MoodStatus.AskOnClose)
            {
                // Show employee mood popup
                using (var f = new FormEmployeeMood(Context.Employee, false) { StartPosition = FormStartPosition.CenterParent, Font = this.form.Font })
                {
                    if (f.ShowDialog() != DialogResult.OK)
                    {
                        // If the employee did not choose any emotion, log him out
                        if ((int)Context.Employee.TodayMoodValue == -1)
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }

            // The base closing logic runs only when neither dialog cancelled, so a refused leave
            // causes no side effects.
            if (!e.Cancel)
            {
                base.OnClosing(e);
            }
        }

        /// <summary>Process a bar code</summary>
        /// <param name="barCode">the barcode string</param>
        /// <returns>True is the barcode is a command and true, else False. The container refreshes on True.</returns>
        public override bool ProcessBarCode(string barCode)
        {
            Console.WriteLine("FormMenu received barCode " + barCode);

            try
            {
                if (Helper.GetBarcodeType(barCode) == BarcodeType.Action)
                {
                    var action = Helper.GetBarcodeAction(barCode);

                    // True tells the container to refresh, which happens for a Cancel code and for
                    // a code that matched a module.
                    return this.ProcessBarCodeAction(action);
                }

                // Barcodes of any type other than AWQ are not commands for this menu and are left
                // to the caller.
                return false;
            }
            catch (Exception exception)
            {
                // Any failure while decoding or launching is shown to the operator and reported as
                // not handled, so it never leaves this method.
                MessageBox.Show(exception);

                return false;
            }
        }

        /// <summary>Process a bar code action</summary>
        /// <param name="action">the barcode action</param>
        /// <returns>True is the barcode is a command and true, else False. The container refreshes on True.</returns>
        public bool ProcessBarCodeAction(ProdFbkBarcodeAction action)
        {
            if (action == ProdFbkBarcodeAction.Cancel)
            {
                // A Cancel code closes with DialogResult.Cancel, while Escape and the disconnect
                // button close with DialogResult.None.
                this.Close(DialogResult.Cancel);

                return true;
            }

            var item = this.moduleItemList.GetByBarCodeAction(action);
            if (item != null)
            {
                this.Launch(item);

                return true;
            }

            return false;
        }

        /// <summary>Manage events relative to key presses</summary>
        public override void ManageKeyDown(Keys keyCode)
        {
            if (keyCode == Keys.Escape)
            {
                this.Close(DialogResult.None);

                return;
            }

            // Shortcut keys are looked up in the full module list, not only among the tiles shown.
            var item = this.moduleItemList.GetBykeyCode(keyCode);
            if (item != null)
            {
                this.Launch(item);

                return;
            }

            base.ManageKeyDown(keyCode);
        }

        /// <summary>Raises the Selected event.</summary>
        private void OnSelected(WorkshopAssistantModule module)
        {
            // With no subscriber a selection does nothing. It is not an error.
            if (this.Selected == null)
            {
                return;
            }

            this.Selected(this, new SelectedModuleEventArgs(module));
        }

        /// <summary>Manage events relative to the tiles</summary>
        private void MetroTilePanelItemClick(object sender, EventArgs e)
        {
            if (sender is MetroTileItem item)
            {
                if (item.Tag is ModuleItem mi)
                {
                    this.Launch(mi);
                }
            }
        }

        /// <summary>Launch a module</summary>
        /// <param name="item">The module item to launch</param>
        private void Launch(ModuleItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // Key and barcode paths reach this point without the tile's Enabled state, so the
            // check is repeated here. A disabled module is silently ignored.
            if (!item.IsEnabled(this.Context))
            {
                return;
            }

            // Disable the crappy window while the next one takes over
            this.Form.Cursor                = Cursors.WaitCursor;
            this.Form.metroTilePanel.Enabled = false;
            this.Form.btnDisconnect.Enabled  = false;

            try
            {
                // Handlers run synchronously on the UI thread. The tiles and the disconnect button
                // stay disabled until the handler returns, which blocks a second launch by click.
                this.OnSelected(item.Type);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
            finally
            {
                // The finally block restores the panel, button and cursor even when a Selected
                // handler throws. Without it the menu would stay locked with a wait cursor.
                this.Form.metroTilePanel.Enabled = true;
                this.Form.btnDisconnect.Enabled = true;
                this.Form.Cursor             = Cursors.Arrow;
            }
        }

        /// <summary>Manages the click event on the button to disconnect</summary>
        private void BtnDisconnectClick(object sender, EventArgs e)
        {
            this.Close(DialogResult.None);
        }
    }

    /// <summary>Arguments sent when the user selected a module.</summary>
    public class SelectedModuleEventArgs : EventArgs
    {
        /// <summary>Get the selected module type</summary>
        public WorkshopAssistantModule Type
        {
            get { return this.moduletype; }
        }

        private WorkshopAssistantModule moduletype = WorkshopAssistantModule.Null;

        /// <summary>Initializes a new instance of the <see cref="SelectedModuleEventArgs"/> class.</summary>
        public SelectedModuleEventArgs(WorkshopAssistantModule type)
        {
            this.moduletype = type;
        }
    }
}
