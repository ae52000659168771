/*
 * Drives the workstation selection dialog. Load fills the form's tile panel with one tile per
 * selectable workstation in the context, and each tile carries its Workstation in Tag. A tile
 * click, an F1–F12 key or a workstation barcode all lead to HandleWorkstation. It accepts only the
 * first valid id, stores that workstation, raises WorkstationSelected and, if CloseOnSelected is
 * set, closes the dialog with OK. HandleEvents and UnhandleEvents attach and detach the tile and
 * cancel handlers as a pair.
 */
namespace Jalvavel.WorkshopAssistant.Forms
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;

    using ValvoNia.Base.Enums;
    using ValvoNia.UI;
    using Jalvavel.Forms.Base.WA;
    using Jalvavel.Processes.Api.Model;
    using Jalvavel.WorkshopAssistant.Modules;

    public class FormSelectWorkstationManager: FormDialogManager<FormSelectWorkstation>
    {
        /// <summary>
        /// Null until an id is first accepted; once set, HandleWorkstation rejects every later id,
        /// so a selection happens at most once per manager.
        /// </summary>
        private Workstation selectedWorkstation;

        /// <summary>
        /// When false, a selection leaves the dialog open, and the caller learns of it through
        /// WorkstationSelected or SelectedWorkstation.
        /// </summary>
        private bool closeOnSelected;

        public FormSelectWorkstationManager(Context context)
            : base(context)
        {
        }

        public Workstation SelectedWorkstation
        {
            get { return this.selectedWorkstation; }
        }

        public bool CloseOnSelected
        {
            get { return this.closeOnSelected; }

            set { this.closeOnSelected = value; }
        }

        /// <summary>
        /// Attached to the panel's ItemClick in HandleEvents, so it runs on a single click. Items
        /// that are not tiles are ignored, and any exception is shown in a message box instead of
        /// leaving the UI event.
        /// </summary>
        private void OnDoubleClickTileItem(object sender, EventArgs e)
        {
            try
            {
                if (sender is MetroTileItem)
                {
                    this.HandleTileItem((MetroTileItem)sender);
                }
            }
            catch (Exception exception)
            {
                ElnoRa.MessageBox.Show(exception);
            }
        }

        /// <summary>
        /// Writes the log entry before closing, so the click is logged even if closing throws.
        /// </summary>
        private void OnClickButtonCancel(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.BtnCancel);

            try
            {
                this.Close(DialogResult.Cancel);
            }
            catch (Exception exception)
            {
                ElnoRa.MessageBox.Show(exception);
            }
        }

        /// <summary>
        /// Tag is the Workstation that Load built this tile for; only its id is passed on.
        /// </summary>
        private void HandleTileItem(MetroTileItem metroTileItem)
        {
            if (metroTileItem == null)
            {
                throw new ArgumentNullException("was_25");
            }

            this.HandleWorkstation(((Workstation)metroTileItem.Tag).Id);
        }

        /// <summary>
        /// Returns true only when nothing is selected yet and the id is found among the context's
        /// selectable workstations, through Contains and then the indexer. Otherwise it returns
        /// false and changes nothing. Example: after id 7 is accepted, a call with id 9 returns
        /// false.
        /// </summary>
        private bool HandleWorkstation(int workstationId)
        {
            if (this.selectedWorkstation == null)
            {
                if (this.Context.SelectableWorkstations.Contains(workstationId))
                {
                    this.OnWorkstationSelected();
                    this.selectedWorkstation = this.Context.SelectableWorkstations[workstationId];

                    // The dialog closes with OK right after the workstation is stored.
                    if (this.closeOnSelected)
                    {
                        this.Close(DialogResult.OK);
                    }

                    return true;
                }
            }

            return false;
        }

        protected virtual void OnWorkstationSelected()
        {
            if (this.WorkstationSelected != null)
            {
                this.WorkstationSelected(this, new EventArgs());
            }
        }

        /// <summary>
        /// Runs base.Load first, then adds tiles in the enumeration order of the selectable
        /// workstations, so a tile's position decides which function key picks it.
        /// </summary>
        public override void Load()
        {
            base.Load();

            // Clearing first means repeated loads don't leave tiles from an earlier load behind.
            base.Form.metroTilePanel.Items.Clear();

            int index = 0;

            foreach (
                Workstation workstation in
                    this.Context.SelectableWorkstations)
            {
                Image image = workstation.Image;

                // Matches the twelve function keys handled in ManageKeyDown; only the first twelve
                // tiles get a key number.
                const int maxCount = 12;

                // Workstations without their own image use the manual workstation icon.
                if (image == null)
                {
                    image = ValvoNia.Base.TradCombos.WorkstationTypeResource.WorkstationType_Manual_Icon_32x32.ToBitmap();
                }

                // Incremented before use, so tile numbers start at 1 while ManageKeyDown counts
                // from 0: tile (1) is item 0 and is picked by F1.
                index++;

                MetroTileItem metroTileItem = new MetroTileItem
                                                                {
                                                                    Image = image,
                                                                    ImageTextAlignment = ContentAlignment.TopCenter,
                                                                    ImageIndent = new Point(0, 15),
                                                                    TitleText = workstation.Name,
                                                                    TitleTextAlignment = ContentAlignment.BottomCenter,
                                                                    CheckBehavior = eMetroTileCheckBehavior.CheckOnClick,
                                                                    TileColor = eMetroTileColor.Green,

                                                                    TileStyle =
                                                                        {
                                                                            BackColor = Color.FromArgb(255, 255, 255),
                                                                            BackColor2 = Color.FromArgb(255, 255, 255),
                                                                            BorderLeft = eStyleBorderType.Solid,
                                                                            BorderRight = eStyleBorderType.Solid,
                                                                            BorderTop = eStyleBorderType.Solid,
                                                                            BorderBottom = eStyleBorderType.Solid,
                                                                            BorderColor = Color.FromArgb(231, 227, 231),
                                                                            BorderColor2 = Color.FromArgb(231, 227, 231),
                                                                            TextColor = Color.FromArgb(0, 0, 0),
                                                                            PaddingBottom = 20,
                                                                            CornerType = eCornerType.Square
                                                                        },

                                                                    SymbolColor = Color.Empty,
                                                                    Tag = workstation
                                                                };

                // Example: with 15 workstations, tiles 1–12 show (1) to (12); tiles 13–15 show no
                // number and can only be clicked or scanned.
                if (index <= maxCount)
                {
                    metroTileItem.Text = string.Format("({0})", index);
                }

                base.Form.metroTilePanel.Items.Add(metroTileItem);
            }
        }

        public override void ManageKeyDown(Keys keyCode)
        {
            int? index = null;

            switch (keyCode)
            {
                case Keys.F1:
                    index = 0;
                    break;
                case Keys.F2:
                    index = 1;
                    break;
                case Keys.F3:
                    index = 2;
                    break;
                case Keys.F4:
                    index = 3;
                    break;
                case Keys.F5:
                    index = 4;
                    break;
                case Keys.F6:
                    index = 5;
                    break;
                case Keys.F7:
                    index = 6;
                    break;
                case Keys.F8:
                    index = 7;
                    break;
                case Keys.F9:
                    index = 8;
                    break;
                case Keys.F10:
                    index = 9;
                    break;
                case Keys.F11:
                    index = 10;
                    break;
                case Keys.F12:
                    index = 11;
                    break;
            }

            // A function key is consumed here even when no tile sits at its position, so it never
            // reaches the base handler. Example: with 5 tiles, F6 gives index 5, Count 5 is not
            // greater, and nothing happens.
            if (index != null)
            {
                if (base.Form.metroTilePanel.Items.Count > index)
                {
                    int required = (int)index;
                    this.HandleTileItem((MetroTileItem)base.Form.metroTilePanel.Items[required]);
                }
                return;
            }

            // Only keys other than F1–F12 get here.
            base.ManageKeyDown(keyCode);
        }

        /// <summary>
        /// Only Workstation-type barcodes are handled, with the barcode's inner id used as the
        /// workstation id. The result is whatever HandleWorkstation returns, or false for other
        /// barcode types and after an exception has been shown.
        /// </summary>
        public override bool ProcessBarCode(string barCode)
        {
            try
            {
                if (Helper.GetBarcodeType(barCode) == BarcodeType.Workstation)
                {
                    return this.HandleWorkstation(barCode.InnerId());
                }
                return false;
            }
            catch (Exception exception)
            {
                ElnoRa.MessageBox.Show(exception);
                return false;
            }
        }

        /// <summary>
        /// UnhandleEvents removes exactly these two handlers; a second HandleEvents without it in
        /// between would make each click run twice.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            var required = base.Form;
            required.metroTilePanel.ItemClick += this.OnDoubleClickTileItem;
            required.BtnCancel.Click += this.OnClickButtonCancel;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            var required = base.Form;
            required.metroTilePanel.ItemClick -= this.OnDoubleClickTileItem;
            required.BtnCancel.Click -= this.OnClickButtonCancel;
        }

        /// <summary>
        /// Raised by HandleWorkstation when an id is accepted, whether or not the dialog then
        /// closes.
        /// </summary>
        public event EventHandler WorkstationSelected;
    }
}
