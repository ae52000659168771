/*
 * Drives a dialog that edits two option sets stored on CurrentCompany as serialized values: the 3D
 * dimensioning options, which Load always reads, and the shop-drawing options with a grid of flags
 * per profile category, which are read only when Show2DTab is called. Load deserializes and binds
 * the dimensioning options. Show2DTab deserializes the shop-drawing options and builds the grid:
 * one row per stored category plus a final row with an empty category. Six buttons toggle whole
 * check-box columns, and two property-change handlers switch the OK button on or off and keep a
 * unit in step. On OK the dimensioning options are saved at once and the grid is read back into
 * the shop-drawing rows. The row for the category given through setCategPart is then compared with
 * the stored one, and a confirmation prompt comes before saving when that row, the representation
 * or the view gap differs.
 */
using ElnoRa;
using ElnoRa.Graphics.Options;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using ZalneBex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Dimensioning
{
    /// <summary>
    /// The generic base supplies the Form instance whose controls every method here reads and
    /// writes, and the HandleEvents, UnhandleEvents and Load hooks that are overridden below.
    /// </summary>
    public sealed class FormDimensioningOptionManager : FormBaseDialogManager<FormDimensioningOptions>
    {
        public FormDimensioningOptionManager()
            : base()
        {
            
        }

        /// <summary>
        /// Filled by Load from CurrentCompany and bound to the 3D options control, so edits made in
        /// that control land in this object.
        /// </summary>
        private DimensioningOptions dimensioningOptions;
        public DimensioningOptions DimensioningOptions
        {
            get
            {
                return dimensioningOptions;
            }
        }

        /// <summary>
        /// Stays null until Show2DTab runs. btnOk_Click checks for null and, in that case, saves
        /// only the dimensioning options.
        /// </summary>
        private ShopDrawingOptions shopDrawingOptions;
        public ShopDrawingOptions ShopDrawingOptions
        {
            get
            {
                return shopDrawingOptions;
            }
        }

        protected override void HandleEvents()
        {
            // Each of the six buttons toggles one check-box column, addressed by the column Name
            // set in SetUpColumn.
            Form.shopDrawingOptions.buttonAme.Click += new EventHandler(TickAll_ConsiderRowAme);
            Form.shopDrawingOptions.buttonAmeArriere.Click += new EventHandler(TickAll_ConsiderRowAmeArriere);
            Form.shopDrawingOptions.buttonAileInf.Click += new EventHandler(TickAll_ConsiderRowAileInf);
            Form.shopDrawingOptions.buttonAileSuperieure.Click += new EventHandler(TickAll_ConsiderRowAileSup);
            Form.shopDrawingOptions.buttonGauche.Click += new EventHandler(TickAll_ConsiderRowLeft);
            Form.shopDrawingOptions.buttonDroite.Click += new EventHandler(TickAll_ConsiderRowRight);
            Form.btnOk.Click += new EventHandler(btnOk_Click);
            Form.btnCancel.Click += new EventHandler(btnCancel_Click);
            // Re-evaluates whether OK is allowed whenever the shop-drawing control reports a
            // change.
            Form.shopDrawingOptions.PropertyChanged += new PropertyChangedEventHandler(shopDrawingOptions_PropertyChanged);
            Form.dimensioningOptions3D.PropertyChanged += new PropertyChangedEventHandler(UnitPicker_PropertyChanged);

            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            // Removing with new delegate instances still detaches the handlers, because delegates
            // compare equal by target and method.
            Form.shopDrawingOptions.buttonAme.Click -= new EventHandler(TickAll_ConsiderRowAme);
            Form.shopDrawingOptions.buttonAmeArriere.Click -= new EventHandler(TickAll_ConsiderRowAmeArriere);
            Form.shopDrawingOptions.buttonAileInf.Click -= new EventHandler(TickAll_ConsiderRowAileInf);
            Form.shopDrawingOptions.buttonAileSuperieure.Click -= new EventHandler(TickAll_ConsiderRowAileSup);
            Form.shopDrawingOptions.buttonGauche.Click -= new EventHandler(TickAll_ConsiderRowLeft);
            Form.shopDrawingOptions.buttonDroite.Click -= new EventHandler(TickAll_ConsiderRowRight);
            Form.btnOk.Click -= new EventHandler(btnOk_Click);
            Form.btnCancel.Click -= new EventHandler(btnCancel_Click);
            Form.shopDrawingOptions.PropertyChanged -= new PropertyChangedEventHandler(shopDrawingOptions_PropertyChanged);
            Form.dimensioningOptions3D.PropertyChanged -= new PropertyChangedEventHandler(UnitPicker_PropertyChanged);

            base.UnhandleEvents();
        }

        void TickAll_ConsiderRowAme(object sender, EventArgs e)
        {
            // The flag stays true only when every row's ConsiderRowAme cell is checked. The first
            // unchecked cell sets it false and ends the scan.
            bool hasOneFalse = true;
            foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
            {
                if (!(bool)row.Cells["ConsiderRowAme"].Value)
                {
                    hasOneFalse = false;
                    break;
                }
            }
            // If all cells are checked, the column is cleared; otherwise every cell is checked, so
            // repeated clicks alternate. Example: true, false, true becomes all true, and a second
            // click makes all false. On an empty grid the flag stays true and nothing changes.
            if (hasOneFalse)
            {
                foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
                {
                    row.Cells["ConsiderRowAme"].Value = false;
                }
            }
            else
            {
                foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
                {
                    row.Cells["ConsiderRowAme"].Value = true;
                }
            }
        }

        /// <summary>
        /// Same all-checked test and toggle as the ConsiderRowAme handler, applied to the
        /// ConsiderRowAmeArriere column.
        /// </summary>
        void TickAll_ConsiderRowAmeArriere(object sender, EventArgs e)
        {
            bool hasOneFalse = true;
            foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
            {
                if (!(bool)row.Cells["ConsiderRowAmeArriere"].Value)
                {
                    hasOneFalse = false;
                    break;
                }
            }
            if (hasOneFalse)
            {
                foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
                {
                    row.Cells["ConsiderRowAmeArriere"].Value = false;
                }
            }
            else
            {
                foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
                {
                    row.Cells["ConsiderRowAmeArriere"].Value = true;
                }
            }
        }

        /// <summary>
        /// Same toggle, applied to the ConsiderRowAileInf column.
        /// </summary>
        void TickAll_ConsiderRowAileInf(object sender, EventArgs e)
        {
            bool hasOneFalse = true;
            foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
            {
                if (!(bool)row.Cells["ConsiderRowAileInf"].Value)
                {
                    hasOneFalse = false;
                    break;
                }
            }
            if (hasOneFalse)
            {
                foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
                {
                    row.Cells["ConsiderRowAileInf"].Value = false;
                }
            }
            else
            {
                foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
                {
                    row.Cells["ConsiderRowAileInf"].Value = true;
                }
            }
        }

        /// <summary>
        /// Same toggle, applied to the ConsiderRowAileSup column.
        /// </summary>
        void TickAll_ConsiderRowAileSup(object sender, EventArgs e)
        {
            bool hasOneFalse = true;
            foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
            {
                if (!(bool)row.Cells["ConsiderRowAileSup"].Value)
                {
                    hasOneFalse = false;
                    break;
                }
            }
            if (hasOneFalse)
            {
                foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
                {
                    row.Cells["ConsiderRowAileSup"].Value = false;
                }
            }
            else
            {
                foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
                {
                    row.Cells["ConsiderRowAileSup"].Value = true;
                }
            }
        }

        /// <summary>
        /// Same toggle, applied to the ConsiderRowLeft column.
        /// </summary>
        void TickAll_ConsiderRowLeft(object sender, EventArgs e)
        {
            bool hasOneFalse = true;
            foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
            {
                if (!(bool)row.Cells["ConsiderRowLeft"].Value)
                {
                    hasOneFalse = false;
                    break;
                }
            }
            if (hasOneFalse)
            {
                foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
                {
                    row.Cells["ConsiderRowLeft"].Value = false;
                }
            }
            else
            {
                foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
                {
                    row.Cells["ConsiderRowLeft"].Value = true;
                }
            }
        }

        /// <summary>
        /// Same toggle, applied to the ConsiderRowRight column.
        /// </summary>
        void TickAll_ConsiderRowRight(object sender, EventArgs e)
        {
            bool hasOneFalse = true;
            foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
            {
                if (!(bool)row.Cells["ConsiderRowRight"].Value)
                {
                    hasOneFalse = false;
                    break;
                }
            }
            if (hasOneFalse)
            {
                foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
                {
                    row.Cells["ConsiderRowRight"].Value = false;
                }
            }
            else
            {
                foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
                {
                    row.Cells["ConsiderRowRight"].Value = true;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saving the shop-drawing options either happens directly or waits for a confirmation.
        /// Cancelling that confirmation returns without setting DialogResult, so the dialog stays
        /// open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The dimensioning options are written before any prompt, so cancelling the prompt
            // later does not take this save back.
            CurrentCompany.DimensioningOptions = DimensioningOptions.Serialize(dimensioningOptions);

            if (shopDrawingOptions != null)
            {
                // The row list is emptied and rebuilt from the grid, so the grid contents replace
                // whatever the object held before.
                shopDrawingOptions.ListRowDim.Clear();

                // Called before the cells are read so that an edit still in progress in the
                // control is validated first.
                Form.shopDrawingOptions.Validate();
                // Starts true and turns false when a compared flag differs from the stored row, or
                // is unchecked when nothing is stored. False leads to the confirmation prompt.
                bool changeMustBeFlushed = true;

                foreach (DataGridViewRow row in Form.shopDrawingOptions.sP_DataGridView.Rows)
                {
                    // Cells are read by position, following the column order added in SetUpColumn:
                    // 0 is the category and 1 to 6 are the flags. The fourth and fifth constructor
                    // arguments come from cells 4 and 3, in that order.
                    shopDrawingOptions.ListRowDim.Add(new RowDim(row.Cells[0].Value.ToString(), (bool)row.Cells[1].Value, (bool)row.Cells[2].Value, (bool)row.Cells[4].Value, (bool)row.Cells[3].Value, (bool)row.Cells[5].Value, (bool)row.Cells[6].Value));
                }

                // The stored value is read again, so the comparison is against what CurrentCompany
                // held, not against the edited object.
                ShopDrawingOptions cadOptionsTmp = ShopDrawingOptions.Deserialize(CurrentCompany.ShopDrawingOptions);

                // With stored rows, the row for the current category is compared with its stored
                // copy. Without them, the edited row is compared with all-true flags.
                if (cadOptionsTmp.ListRowDim.Count > 0)
                {
                    // Each dictionary holds one entry. Its key is used only to reach the value,
                    // and only the value is compared with the profile category.
                    List<Dictionary<string, string>> lProfilCategTradCode = new List<Dictionary<string, string>>();

                    lProfilCategTradCode.Add(new Dictionary<string, string> { { "l.8", Profile_Category.L.ToString() } });
                    lProfilCategTradCode.Add(new Dictionary<string, string> { { "l.12", Profile_Category.LL.ToString() } });
                    lProfilCategTradCode.Add(new Dictionary<string, string> { { "l.16", Profile_Category.LLL.ToString() } });

                    // Two keys map to T, so for T the lookup below runs twice and gives the same
                    // rows both times.
                    lProfilCategTradCode.Add(new Dictionary<string, string> { { "tk0.8", Profile_Category.T.ToString() } });
                    lProfilCategTradCode.Add(new Dictionary<string, string> { { "tk0.9", Profile_Category.T.ToString() } });

                    lProfilCategTradCode.Add(new Dictionary<string, string> { { "tu.10", Profile_Category.TU.ToString() } });
                    lProfilCategTradCode.Add(new Dictionary<string, string> { { "tu.15", Profile_Category.TUL.ToString() } });

                    //Default
                    RowDim rowDimCadOpt = cadOptionsTmp.ListRowDim.Where(l => l.Category == string.Empty).ToList()[0];
                    // Both rows start as the empty-category row of their list. Those are the rows
                    // compared when the category has no mapped entry or no row of its own.
                    // Example: TL is not among the mapped values, so for TL the empty-category
                    // rows are compared.
                    RowDim rowDimCadOptTmp = shopDrawingOptions.ListRowDim.Where(l => l.Category == string.Empty).ToList()[0];


                    foreach (var dic in lProfilCategTradCode)
                    {
                        string key;
                        foreach (var i in dic.Keys)
                        {
                            string lCharTraduction;
                            key = i;
                            lCharTraduction = dic[key];

                            // The profile category is compared with the whole mapped name. A later
                            // match overwrites an earlier one.
                            if (lCharTraduction == profileCateg.ToString())
                            {
                                // The row is looked up by the category name; without such a row
                                // the default row is kept.
                                rowDimCadOpt = cadOptionsTmp.ListRowDim.FirstOrDefault(l => l.Category == lCharTraduction) ?? rowDimCadOpt;
                                rowDimCadOptTmp = shopDrawingOptions.ListRowDim.FirstOrDefault(l => l.Category == lCharTraduction) ?? rowDimCadOptTmp;
                            }
                        }
                    }


                    // Any of the six flags differing between the stored row and the edited row
                    // counts as a change to confirm.
                    if (rowDimCadOpt.Ame != rowDimCadOptTmp.Ame || rowDimCadOpt.AmeArriere != rowDimCadOptTmp.AmeArriere || rowDimCadOpt.AileInferieure != rowDimCadOptTmp.AileInferieure
                        || rowDimCadOpt.AileSuperieure != rowDimCadOptTmp.AileSuperieure || rowDimCadOpt.Gauche != rowDimCadOptTmp.Gauche || rowDimCadOpt.Droite != rowDimCadOptTmp.Droite)
                        {
                        changeMustBeFlushed = false;
                    }


                    // The prompt also appears when only the representation or the view gap differs
                    // from the stored options, even if every flag matches.
                    if (!changeMustBeFlushed || cadOptionsTmp.Representation != shopDrawingOptions.Representation
                        || cadOptionsTmp.ViewGap != shopDrawingOptions.ViewGap)
                    {
                        // OK serializes the edited options and closes the dialog with
                        // DialogResult.OK. Cancel returns with nothing of the shop-drawing options
                        // saved, although ListRowDim in memory already holds the grid values.
                        if (MessageBox.Show(Traduction.TradWord("Les modifications concernent l'ensemble des élements du même type que le profil visualisé : les mêmes réglages des paramètres affecteront toutes les représentations de ces éléments."), Traduction.TradWord("Confirmez les modifications ?"), SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            CurrentCompany.ShopDrawingOptions = ShopDrawingOptions.Serialize(shopDrawingOptions);
                            this.Form.DialogResult = DialogResult.OK;
                        }
                        else
                            return;
                    }
                    else
                    {
                        // Nothing compared has changed, so the options are saved without a prompt.
                        CurrentCompany.ShopDrawingOptions = ShopDrawingOptions.Serialize(shopDrawingOptions);
                        this.Form.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    // GetlistBool picks the edited row whose category equals profileCateg. This
                    // matches the all-true rows that SetUpColumn creates when nothing is stored.
                    RowDim rowTmp = shopDrawingOptions.ListRowDim.Where(GetlistBool).ToList()[0];

                    if (!rowTmp.Ame || !rowTmp.AmeArriere || !rowTmp.AileInferieure
                        || !rowTmp.AileSuperieure || !rowTmp.Gauche || !rowTmp.Droite)
                    {
                        changeMustBeFlushed = false;
                    }
                    // With nothing stored, a view gap other than 100 also leads to the prompt.
                    if (!changeMustBeFlushed || cadOptionsTmp.Representation != shopDrawingOptions.Representation
                        || shopDrawingOptions.ViewGap != 100)
                    {
                        if (MessageBox.Show(Traduction.TradWord("Les modifications concernent l'ensemble des élements du même type que le profil visualisé : les mêmes réglages des paramètres affecteront toutes les représentations de ces éléments."), Traduction.TradWord("Confirmez les modifications ?"), SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            CurrentCompany.ShopDrawingOptions = ShopDrawingOptions.Serialize(shopDrawingOptions);

                            this.Form.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        CurrentCompany.ShopDrawingOptions = ShopDrawingOptions.Serialize(shopDrawingOptions);

                        this.Form.DialogResult = DialogResult.OK;
                    }
                }
            }
            else
                this.Form.DialogResult = DialogResult.OK;
        }
        #region Events
        /// <summary>
        /// OK is enabled only when Absolute or Relative is set and at least one of the six Auto
        /// flags is set. Example: Absolute on with every Auto flag off disables OK.
        /// </summary>
        void shopDrawingOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!shopDrawingOptions.Absolute && !shopDrawingOptions.Relative)
                Form.btnOk.Enabled = false;
            else
                if (!shopDrawingOptions.AutoFront && !shopDrawingOptions.AutoTop && !shopDrawingOptions.AutoBottom && !shopDrawingOptions.AutoBack && !shopDrawingOptions.AutoLeft && !shopDrawingOptions.AutoRight)
                    Form.btnOk.Enabled = false;
                else
                    Form.btnOk.Enabled = true;
        }

        /// <summary>
        /// Copies the unit of the dimensioning options to the gap text box whenever the 3D control
        /// raises a change. The unit is assigned only when it differs.
        /// </summary>
        void UnitPicker_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (dimensioningOptions.Unit != Form.shopDrawingOptions.txtBoxDimensioningGap.SP_Unite)
                Form.shopDrawingOptions.txtBoxDimensioningGap.SP_Unite = dimensioningOptions.Unit;
        }

        #endregion
        /// <summary>
        /// Set through setCategPart and read by btnOk_Click and GetlistBool. It has to be set
        /// before OK is clicked for the matching row to be chosen.
        /// </summary>
        Profile_Category profileCateg;
        public void setCategPart(Profile_Category c)
        {
            profileCateg = c;
        }

        /// <summary>
        /// The 2D tab is hidden here and shown only by Show2DTab, so a dialog opened without that
        /// call edits only the dimensioning options.
        /// </summary>
        public override void Load()
        {
            base.Load();
            Form.superTabItem2D.Visible = false;
            // The options are deserialized from CurrentCompany and then bound, so the overrides
            // below change the bound object itself.
            dimensioningOptions = DimensioningOptions.Deserialize(CurrentCompany.DimensioningOptions);
            Form.dimensioningOptions3D.DimensioningOptionsValue = dimensioningOptions;
            // When the parameter fixes a default unit, the picker is locked and the unit is forced
            // to Param.Unite.
            if (Param.UniteDefaut)
            {
                Form.dimensioningOptions3D.unitPicker.Enabled = false;
                dimensioningOptions.Unit = Param.Unite;
            }
            // Outside the technical debug mode the show-planes controls are hidden and ShowPlanes
            // is forced to false.
            if (!Variables.IsModeDebugTech)
            {
                Form.dimensioningOptions3D.labelShowPlanes.Hide();
                Form.dimensioningOptions3D.checkBoxShowPlanes.Hide();
                dimensioningOptions.ShowPlanes = false;
            }
        }

        /// <summary>
        /// Must run after Load, while Form exists. The options are deserialized before SetUpColumn
        /// because SetUpColumn reads ShopDrawingOptions.ListRowDim.
        /// </summary>
        public void Show2DTab()
        {
            Form.superTabItem2D.Visible = true;
            shopDrawingOptions = ShopDrawingOptions.Deserialize(CurrentCompany.ShopDrawingOptions);
            Form.shopDrawingOptions.ShopDrawingOptionsValue = shopDrawingOptions;
            SetUpColumn();
        }

        void SetUpColumn()
        {
            Form.shopDrawingOptions.sP_DataGridView.ContextMenu = null;
            // The string is split at its commas into category names. A row is added only for a
            // name that matches a stored category, or for every name when nothing is stored.
            string lProCatStr = "L,LL,LLL,T,TL,TU,TUL";
            string[] lProCat = lProCatStr.Split(',');
            #region ProCat
            #region column0
            // The first column holds the category name. The six check-box columns follow in the
            // order that btnOk_Click relies on when it reads cells by index.
            SPProfileCategoryColumn ProCatColumn = new SPProfileCategoryColumn();
            DataGridViewCheckBoxColumn ConsiderRowAmeColumn = new DataGridViewCheckBoxColumn();
            DataGridViewCheckBoxColumn ConsiderRowAmeArriereColumn = new DataGridViewCheckBoxColumn();
            DataGridViewCheckBoxColumn ConsiderRowAileInfColumn = new DataGridViewCheckBoxColumn();
            DataGridViewCheckBoxColumn ConsiderRowAileSupColumn = new DataGridViewCheckBoxColumn();
            DataGridViewCheckBoxColumn ConsiderRowLeftColumn = new DataGridViewCheckBoxColumn();
            DataGridViewCheckBoxColumn ConsiderRowRightColumn = new DataGridViewCheckBoxColumn();

            ProCatColumn.Width = 70;
            ProCatColumn.Name = "ProCat";
            ProCatColumn.DataPropertyName = "ProCat";
            ProCatColumn.HeaderText = Traduction.TradWord("Profilé");
            Form.shopDrawingOptions.sP_DataGridView.Columns.Add(ProCatColumn);

            ConsiderRowAmeColumn.Width = 65;
            // This Name is the key that TickAll_ConsiderRowAme uses to address the cells. The
            // other check-box columns are named the same way for their handlers.
            ConsiderRowAmeColumn.Name = "ConsiderRowAme";
            ConsiderRowAmeColumn.DataPropertyName = "ConsiderRowAme";
            ConsiderRowAmeColumn.HeaderText = Traduction.TradWord("Avant");
            Form.shopDrawingOptions.sP_DataGridView.Columns.Add(ConsiderRowAmeColumn);

            ConsiderRowAmeArriereColumn.Width = 65;
            ConsiderRowAmeArriereColumn.Name = "ConsiderRowAmeArriere";
            ConsiderRowAmeArriereColumn.DataPropertyName = "ConsiderRowAmeArriere";
            ConsiderRowAmeArriereColumn.HeaderText = Traduction.TradWord("Arrière");
            Form.shopDrawingOptions.sP_DataGridView.Columns.Add(ConsiderRowAmeArriereColumn);

            ConsiderRowAileInfColumn.Width = 70;
            ConsiderRowAileInfColumn.Name = "ConsiderRowAileInf";
            ConsiderRowAileInfColumn.DataPropertyName = "ConsiderRowAileInf";
            ConsiderRowAileInfColumn.HeaderText = Traduction.TradWord("Bas");
            Form.shopDrawingOptions.sP_DataGridView.Columns.Add(ConsiderRowAileInfColumn);

            ConsiderRowAileSupColumn.Width = 65;
            ConsiderRowAileSupColumn.Name = "ConsiderRowAileSup";
            ConsiderRowAileSupColumn.DataPropertyName = "ConsiderRowAileSup";
            ConsiderRowAileSupColumn.HeaderText = Traduction.TradWord("Haut");
            Form.shopDrawingOptions.sP_DataGridView.Columns.Add(ConsiderRowAileSupColumn);

            ConsiderRowLeftColumn.Width = 65;
            ConsiderRowLeftColumn.Name = "ConsiderRowLeft";
            ConsiderRowLeftColumn.DataPropertyName = "ConsiderRowLeft";
            ConsiderRowLeftColumn.HeaderText = Traduction.TradWord("Gauche");
            Form.shopDrawingOptions.sP_DataGridView.Columns.Add(ConsiderRowLeftColumn);

            ConsiderRowRightColumn.Width = 65;
            ConsiderRowRightColumn.Name = "ConsiderRowRight";
            ConsiderRowRightColumn.DataPropertyName = "ConsiderRowRight";
            ConsiderRowRightColumn.HeaderText = Traduction.TradWord("Droite");
            Form.shopDrawingOptions.sP_DataGridView.Columns.Add(ConsiderRowRightColumn);
            Form.shopDrawingOptions.sP_DataGridView.RowTemplate.Height = 28;

            // Each of the seven names is processed in order, so the grid rows follow the order of
            // the split string rather than the stored list.
            for (int i = 0; i < lProCat.Length; i++)
            {
                string aux = lProCat[i];

                bool valC = true;
                bool valA = true;
                bool valP = true;
                bool valR = true;
                bool valG = true;
                bool valD = true;

                // With nothing stored, every category gets a row with all six flags checked.
                if (ShopDrawingOptions.ListRowDim.Count == 0)
                {
                    Form.shopDrawingOptions.sP_DataGridView.Rows.Add(new object[] { aux, valC, valA, valP, valR, valG, valD });
                }
                else
                {
                    // Every stored row whose category equals the name adds a grid row with its
                    // flags. Example: if only "L" and the empty category are stored, the grid
                    // shows L and then the empty-category row, and LL through TUL are left out.
                    foreach (RowDim row in ShopDrawingOptions.ListRowDim)
                    {
                        if (row.Category.ToString().Equals(aux.ToString()))
                        {
                            valC = row.Ame;
                            valA = row.AmeArriere;
                            valP = row.AileInferieure;
                            valR = row.AileSuperieure;
                            valG = row.Gauche;
                            valD = row.Droite;
                            Form.shopDrawingOptions.sP_DataGridView.Rows.Add(new object[] { aux, valC, valA, valP, valR, valG, valD });
                        }
                    }
                }
            }
            // The empty-category row always comes last. It is all true when nothing is stored, and
            // otherwise copies the stored empty-category row.
            if (ShopDrawingOptions.ListRowDim.Count == 0)
            {
                Form.shopDrawingOptions.sP_DataGridView.Rows.Add(new object[] { string.Empty, true, true, true, true, true, true });
            }
            else
            {
                //Default
                RowDim row = ShopDrawingOptions.ListRowDim.Where(e => e.Category == "").ToList()[0];

                    // This is the row that btnOk_Click finds as the empty-category row when it
                    // starts its comparison.
                    Form.shopDrawingOptions.sP_DataGridView.Rows.Add(new object[] { string.Empty, row.Ame, row.AmeArriere, row.AileInferieure, row.AileSuperieure, row.Gauche, row.Droite });
                
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Used as the filter in btnOk_Click when nothing is stored. It matches a row whose
        /// category equals the name of profileCateg.
        /// </summary>
        bool GetlistBool(RowDim a)
        {
            return a.Category == profileCateg.ToString();
        }
    }
}
