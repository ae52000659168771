/*
 * Drives the form that creates, opens, edits, deletes and saves one material type row. New or Open
 * loads all material types and picks or creates the current row, then AfterOpenAndNew binds that
 * row to the form and registers the tables with SpDatabase. When the PlateNesting feature is
 * present, it also loads the company's material codes and their links to this type, and shows them
 * in the sdMatCod list, whose add and remove events create or remove link rows. BeforeSave rejects
 * a duplicate name, and BeforeClose hands back the row's id and name.
 */
using System;
using System.ComponentModel;
using System.Data;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Material_Cod_Typ;
using NormeLin.Base.Material_Typ;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
    public sealed class FormMaterialTypeManager : FormStandardManager<FormMaterialType>
    {
        /// <summary>
        /// Holds every material type; the current row belongs to it, and BeforeSave and Cancel
        /// search it.
        /// </summary>
        private Material_Typ_Table _Material_TypTable;

        /// <summary>
        /// The row being edited; bsMaterialTypRow is bound to it, so the controls read and write
        /// its fields.
        /// </summary>
        private Material_Typ_Row _Material_TypRow;

        /// <summary>
        /// Material codes of the current company, loaded only when PlateNesting is present.
        /// </summary>
        private Material_Cod_Table _Material_CodTable;

        /// <summary>
        /// Links between material codes and material types, looked up by code id and type id;
        /// MatCodAdd and MatCodRemove edit it.
        /// </summary>
        private Material_Cod_Typ_Table _Material_Cod_TypTable;


        /// <summary>
        /// CONSTRUCTEUR
        /// </summary>
        public FormMaterialTypeManager()
            : base()
        {
            ChampObligatoire(Form.tbMatTypNam);

            // The lock starts without a key; Open sets it for an existing row, and AfterSave sets
            // it once a new row has been saved.
            this.LockStandard = new LockStandard(Form.Name, SpChms.MaterialType);
        }

        #region ACTION FORMULAIRE

        protected override void New(string Nom)
        {
            base.New(Nom);

            _Material_TypTable = Material_Typ_Factory.GetAll();
            _Material_TypRow = new Material_Typ_Row(_Material_TypTable.GetTable());

            if (Nom != null)
            {
                // The name is cut to 31 characters, the same limit set on tbMatTypNam, so a
                // 40-character name keeps its first 31; a null name is kept as it is.
                if (Nom.Length > 31)
                    Nom = Nom.Substring(0, 31);
            }
            _Material_TypRow.MAT_TYP_NAM = Nom;
            // The new row is added to the table, so it is saved with it.
            _Material_TypTable.NewRow(_Material_TypRow);
        }

        protected override void Open(string Key)
        {
            base.Open(Key);

            this._Material_TypTable = Material_Typ_Factory.GetAll();
            this._Material_TypRow = this._Material_TypTable.FindPrimaryKey(Key.ToInt32(0));
            // The lock is keyed on the id of the row that was found.
            this.LockStandard.Key = LockKey.Key(this._Material_TypRow.MAT_TYP_ID.ToString());
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            Form.tbMatTypDes.MaxLength = 31;
            Form.cbMatTypeMat.DataSource = TradComboListHelper.GetAllWithTrad(typeof(MaterialCodeType));
            Form.tabStrip.SelectedTab = Form.tiGeneral;

            // Binding
            Form.bsMaterialTypRow.DataSource = this._Material_TypRow;

            // Data
            Form.tbMatTypNam.MaxLength = 31;

            // With PlateNesting, the link table is registered before the material type table,
            // together with the foreign key between them on MAT_TYP_ID, and the code tab is shown;
            // otherwise only the material type table is registered and the tab is hidden.
            if (ModuleManager.Manager.HaveModule(Features.PlateNesting))
            {
                _Material_CodTable = Material_Cod_Factory.GetByCpyId(CurrentCompany.ID);
                _Material_Cod_TypTable = Material_Cod_Typ_Factory.GetByTypId(_Material_TypRow.MAT_TYP_ID.ToInt32(0));
                if (_Material_Cod_TypTable != null)
                {
                    this.SpDatabase.Add(_Material_Cod_TypTable);
                    this.SpDatabase.Add(_Material_TypTable);
                    this.SpDatabase.AddDependency(_Material_Cod_TypTable, new string[] { "MAT_TYP_ID" }, _Material_TypTable, new string[] { "MAT_TYP_ID" }, "FK_Material_Cod_Typ_Material_Typ");
                }
                else
                {
                    this.SpDatabase.Add(_Material_TypTable);
                }
                if (_Material_CodTable != null)
                {
                    this.SpDatabase.Add(_Material_CodTable);
                }
                Form.tiMatCod.Visible = true;
                FillSdMtCode();
            }
            else
            {
                this.SpDatabase.Add(_Material_TypTable);
                Form.tiMatCod.Visible = false;
            }
        }

        protected override void Delete(CancelEventArgs e)
        {
            base.Delete(e);

            if (this._Material_TypTable != null)
                if (_Material_TypRow != null)
                    _Material_TypTable.Remove(_Material_TypRow);
        }

        protected override void Cancel()
        {
            // If the current row is no longer attached to its table, the form rebinds to the
            // table's first row. The code list is then rebuilt from the tables.
            if (this._Material_TypRow.State == DataRowState.Detached)
            {
                this._Material_TypRow = this._Material_TypTable.GetFirst();
                Form.bsMaterialTypRow.DataSource = this._Material_TypRow;
            }

            FillSdMtCode();
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // Focus returns false when the control cannot take focus yet; setting ActiveControl
            // gives the name field focus once the form is active.
            if (!Form.tbMatTypNam.Focus())
                Form.ActiveControl = Form.tbMatTypNam;
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            // Vérifie qu'il n'y a pas deux fois le même nom avec le même type
            if (_Material_TypRow.MAT_TYP_COD_TYP.ToInt32(0) < 3)
            {
                // Single quotes are doubled to keep the filter expression valid, and the current
                // row is left out by its own id.
                if (this._Material_TypTable.SelectDataRows("MAT_TYP_NAM = '" + Convert.ToString(_Material_TypRow.MAT_TYP_NAM).Replace("'", "''") + "' AND MAT_TYP_COD_TYP = " + _Material_TypRow.MAT_TYP_COD_TYP.ToInt32(0) + " AND MAT_TYP_ID !=" + _Material_TypRow.MAT_TYP_ID).Length != 0)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(SpChms.Megabox_MatTyp_LeTypeMatExiste), Form.Titre, SP_Message_Image.Error, System.Windows.Forms.MessageBoxButtons.OK);
                    e.Cancel = true;
                }
            }

            // The base save steps run only when the name check passed.
            if (!e.Cancel)
                base.BeforeSave(e);
        }

        protected override void AfterSave()
        {
            base.AfterSave();

            // A newly created row only gets its id when it is saved, so the lock key is set here.
            if (this.bEnCreation)
            {
                this.LockStandard.Key = LockKey.Key(this._Material_TypRow.MAT_TYP_ID.ToString());
            }
        }

        protected override void BeforeClose()
        {
            if (this._Material_TypRow != null)
            {
                DataRowState drs = this._Material_TypRow.State;

                // Only a row that is neither Added nor Detached gives a Retour, so an unsaved or
                // removed row returns nothing.
                if (drs == DataRowState.Added)
                {
                    // ...aucun enregistrement
                }
                else if (drs == DataRowState.Detached)
                {
                    // ...Enregistrement supprimé
                }
                else
                {
                    // ...Enregistrement visible
                    Retour = new FormRetour(_Material_TypRow.MAT_TYP_ID.ToString(), _Material_TypRow.MAT_TYP_NAM.ToString());
                }
            }

            base.BeforeClose();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.sdMatCod.DestRemove += MatCodRemove;
            Form.sdMatCod.DestAdd += MatCodAdd;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.sdMatCod.DestAdd -= MatCodAdd;
            Form.sdMatCod.DestRemove -= MatCodRemove;
        }

        protected override void Trad()
        {
            base.Trad();

            Form.sdMatCod.EnTeteSource = Traduction.TradWord(SA.MaterialCte);
        }

        #endregion

        private void FillSdMtCode()
        {
            // Each company code is listed with a flag that is true when a link row for that code
            // and this type exists. When either table is missing, the code panel is disabled
            // instead.
            Form.sdMatCod.Clear();

            if (_Material_CodTable != null && _Material_Cod_TypTable != null)
            {
                foreach (Material_Cod_Row r in _Material_CodTable)
                {
                    Form.sdMatCod.AddToListView(r.MAT_COD_ID.ToString(), r.MAT_COD_NAM.ToString(), _Material_Cod_TypTable.FindPrimaryKey(r.MAT_COD_ID, _Material_TypRow.MAT_TYP_ID) != null);
                }
            }
            else
            {
                Form.pnlMatCod.Enabled = false;
            }
        }

        #region EVENT DANS FORM

        private void MatCodRemove(object sender, SPRowMoveEventArgs e)
        {
            // The event key is read as the code id; nothing is removed when no link row exists for
            // it and this type.
            Material_Cod_Typ_Row row = _Material_Cod_TypTable.FindPrimaryKey(e.Key.ToInt32(0), _Material_TypRow.MAT_TYP_ID);

            if (row != null)
            {
                _Material_Cod_TypTable.Remove(row);
            }
        }

        private void MatCodAdd(object sender, SPRowMoveEventArgs e)
        {
            // The link row is built on the link table's schema from the moved code's id and the
            // current type's id, then added to the table so it is saved with the other tables.
            Material_Cod_Typ_Row _Material_Cod_TypRow = new Material_Cod_Typ_Row(_Material_Cod_TypTable.GetTable());
            _Material_Cod_TypRow.MAT_COD_ID = e.Key.ToInt32(0);
            _Material_Cod_TypRow.MAT_TYP_ID = _Material_TypRow.MAT_TYP_ID;
            _Material_Cod_TypTable.NewRow(_Material_Cod_TypRow);
        }

        #endregion
    }
}
