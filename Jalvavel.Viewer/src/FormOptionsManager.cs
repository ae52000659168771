/*
 * Drives an options dialog that edits a private copy of the viewer options and writes it back to
 * the shared options only when OK is pressed. The constructor takes the copy. Initialize builds
 * the 2D style, 3D style and key server lists, binds them and the copy to the form's binding
 * sources, and selects the current values. HandleEvents and UnhandleEvents attach and detach the
 * button, key, combo and unit handlers. The key server list keeps a last entry whose selection
 * runs a server lookup that rebuilds the list, and unit changes are pushed to the distance text
 * boxes of the display panel.
 */
using DevComponents.Editors;
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.TradComboList;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Viewer.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Viewer
{
    // 169 declares a namespace Jalvavel.Resources, which hides the using of this part's Properties for the name Resources.
    using Resources = Jalvavel.Viewer.Properties.Resources;

    /// <summary>
    /// Form manager of <see cref="FormOptions"/> dialog
    /// </summary>
    public sealed class FormOptionsManager : FormBaseDialogManager<FormOptions>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FormOptionsManager(ViewerOptions options)
        {
            SetTradControlException(Form.cboStyle2D);
            SetTradControlException(Form.cboStyle3D);
            SetTradControlException(Form.cboKeyServer);

            optionsShared = options;
            // Edits go to this copy so that Cancel leaves the caller's options untouched; only
            // BtnOk_Click merges it back.
            optionsEdit = options.Copy();
        }

        /// <summary>
        /// Instance handed in by the caller; this class changes it only in BtnOk_Click.
        /// </summary>
        private ViewerOptions optionsShared;
        /// <summary>
        /// Copy bound to bsViewerOptions, so the dialog's bound controls edit this one.
        /// </summary>
        private ViewerOptions optionsEdit;
        private GraphicStyleCollection styles2D;
        private GraphicStyleCollection styles3D;
        /// <summary>
        /// Data source of bsKeyServer; a lookup replaces the whole list, so the binding source is
        /// reassigned afterwards.
        /// </summary>
        private List<ComboItem> keyServers;

        #region ================= Inherited from FormBaseDialogManager =================
        /// <summary>
        /// Methods called by <see cref="FormBaseManager.Form_Shown"/> :
        /// Handle events
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.cboKeyServer.SelectedIndexChanged += Combox_SelectedIndexChanged;
            Form.unitPicker.UnitChanged += unitPicker_UnitChanged;

            Form.btnCancel.Click += BtnCancel_Click;
            Form.btnOk.Click += BtnOk_Click;
            Form.KeyDown += Form_KeyDown;
        }

        /// <summary>
        /// Method called by <see cref="FormBaseManager.Form_FormClosed"/> :
        /// Unhandle events
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.KeyDown -= Form_KeyDown;
            Form.unitPicker.UnitChanged -= unitPicker_UnitChanged;
            Form.cboKeyServer.SelectedIndexChanged -= Combox_SelectedIndexChanged;
            Form.btnOk.Click -= BtnOk_Click;
            Form.btnCancel.Click -= BtnCancel_Click;
        }

        /// <summary>
        /// Initialize data sources
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // Get graphic style lists
            styles2D = GraphicStyleCollection.GetAll();
            // GetAll is called again rather than reusing styles2D, so each binding source gets the
            // result of its own call.
            styles3D = GraphicStyleCollection.GetAll();
            // Built as italic placeholder first, the saved server next if there is one, and the
            // italic lookup entry last; Combox_SelectedIndexChanged relies on the lookup entry
            // being last. With a saved server there are 3 items and index 2 starts a lookup;
            // without one there are 2 items and index 1 does.
            keyServers = new List<ComboItem>();
            keyServers.Add(new ComboItem(Resources.CONST_LWRD000000)
            {
                FontStyle = System.Drawing.FontStyle.Italic
                ,
                Value = string.Empty
            }
            );
            if (string.IsNullOrWhiteSpace(optionsEdit.KeyServer) == false)
            {
                ComboItem currentServer = new ComboItem(optionsEdit.KeyServer)
                {
                    Value = optionsEdit.KeyServer
                };
                keyServers.Add(currentServer);
                Form.cboKeyServer.SelectedItem = currentServer;
            }
            ;
            // Last item = lookup for server
            keyServers.Add(new ComboItem(Resources.CONST_LWRD000003)
            {
                FontStyle = System.Drawing.FontStyle.Italic
                ,
                Value = string.Empty
            }
            );
            // Binding the copy makes bound control edits land in optionsEdit, not in
            // optionsShared.
            Form.bsViewerOptions.DataSource = optionsEdit;
            Form.bsGraphicStyle2DCollection.DataSource = styles2D;
            Form.bsGraphicStyle3DCollection.DataSource = styles3D;
            Form.bsKeyServer.DataSource = keyServers;
            // Update UI
            Form.cboStyle2D.SelectedItem = styles2D[0];
            foreach (GraphicStyleItem user in styles2D)
            {
                if (optionsEdit.GraphicStyle2D == user.GraphicStyle)
                {
                    Form.cboStyle2D.SelectedItem = user;
                }
            }
            // Same selection as for 2D, matched against GraphicStyle3D.
            Form.cboStyle3D.SelectedItem = styles3D[0];
            foreach (GraphicStyleItem user in styles3D)
            {
                if (optionsEdit.GraphicStyle3D == user.GraphicStyle)
                {
                    Form.cboStyle3D.SelectedItem = user;
                }
            }

            // Set before UpdateMeasures, which reads the picker's unit, so the distance boxes
            // start in the saved unit.
            Form.unitPicker.SP_Unite = optionsEdit.Unit;

            Form.tsOptions.SelectedTab = Form.tabGeneral;
            UpdateMeasures();
        }

        #region ================= Excpetions clic manager =================
        /// <summary>
        /// Cancel with keyboard
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Cancel with keyboard
            if (e.KeyData == Keys.Escape)
            {
                // Escape acts only while Cancel is enabled and raises its Click, so it follows the
                // same path as a mouse click.
                if (Form.btnCancel.Enabled == true)
                {
                    Form.btnCancel.RaiseClick();
                }
            }
        }

        /// <summary>
        /// Ok clicked
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            // The copy is merged into the shared options before saving, so the config file holds
            // the new values; SetInVar runs last, and setting DialogResult then closes the modal
            // dialog.
            if (Form.btnOk.Enabled == true)
            {
                optionsShared.UpdateWith(optionsEdit);
                optionsShared.SaveToConfigFile();
                optionsShared.SetInVar();
                Form.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Cancel clicked
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            if (Form.btnCancel.Enabled == true)
            {
                // Closing with Cancel discards optionsEdit; the shared options were never changed.
                Form.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// KyeServer combox item selected
        /// </summary>
        private void Combox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Last item = lookup for server
            if (Form.cboKeyServer.SelectedIndex == (Form.bsKeyServer.Count - 1))
            {
                // The test uses bsKeyServer.Count - 1, so it fires whenever the last entry is
                // picked: the lookup entry at first, and after a lookup the CONST_LWRD000004
                // entry, which therefore starts another lookup.
                Form.Cursor = Cursors.WaitCursor;
                // Each returned server becomes an entry with itself as text and Value; this
                // replaces the list built in Initialize, so the saved server stays only if the
                // lookup returns it.
                keyServers = Manager.GetLicenseServerList()
                    .Select(s => new ComboItem(s)
                    {
                        Value = s
                    }
                    )
                    .ToList();
                // Update combobox UI
                keyServers.Insert(0, new ComboItem(Resources.CONST_LWRD000002)
                {
                    FontStyle = System.Drawing.FontStyle.Italic
                });
                keyServers.Add(new ComboItem(Resources.CONST_LWRD000004)
                {
                    FontStyle = System.Drawing.FontStyle.Italic
                });
                Form.bsKeyServer.DataSource = keyServers;
                // More than 2 items means at least one server sits between the placeholder and the
                // last entry. For a lookup returning A and B, the list is placeholder, A, B, last;
                // Count is 4 and index 1 selects A. An empty lookup gives Count 2 and selects the
                // placeholder. Neither index is the last one, so the re-raised
                // SelectedIndexChanged does not start another lookup.
                if (keyServers.Count > 2)
                {
                    Form.cboKeyServer.SelectedIndex = 1;
                }
                else
                {
                    Form.cboKeyServer.SelectedIndex = 0;
                }
                Form.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Unit changed
        /// </summary>
        private void unitPicker_UnitChanged(object sender, EventArgs e)
        {
            // Re-applies the picked unit to the distance boxes on every unit change.
            UpdateMeasures();
        }

        #endregion

        /// <summary>
        /// Set unit on measured txt box
        /// </summary>
        private void UpdateMeasures()
        {
            // Only direct children of pnlDisplay are visited, so boxes inside nested containers
            // are not reached. Boxes of other measurement types keep their own unit.
            foreach (Control ctrl in Form.pnlDisplay.Controls)
            {
                if (ctrl is TexteBoxMesure)
                {
                    TexteBoxMesure txtBox = (TexteBoxMesure)ctrl;
                    if (txtBox != null)
                    {
                        if (txtBox.SP_Type == MeasurementType.Distance)
                        {
                            txtBox.SP_Unite = Form.unitPicker.SP_Unite;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
