/*
 * Drives the resource form: it loads or creates one resource row, binds it to the form and
 * restyles the form from the row's type. Open or New fills _RscTable and _RscRow, and
 * AfterOpenAndNew then binds that row, so it must run after either of them. The row comes from the
 * factory, or from OrigResTable when a caller supplies a shared table; that choice also changes
 * how cancel and delete behave. BeforeClose unbinds the form and clears all three table and row
 * fields.
 */
using System;
using System.Drawing;
using NormeLin.Plm.WorkResource.Resource;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ElnoRa.Data.Alridex.Plan;

namespace Jalvavel.Forms.Plm.WorkResource
{
    public class FormResourceManager : Data.FormStandardManager<FormResource>
    {
        /// <summary>
        /// When set, the form works inside this shared table: Open looks the row up in it, New adds
        /// the row to it, cancelling a new record removes that row again, and the delete button is
        /// disabled.
        /// </summary>
        public Resource_Table OrigResTable {get; set;}
        Resource_Table _RscTable;
        Resource_Row _RscRow;
        /// <summary>
        /// -1 means no resource; Open also gets -1 when the key does not parse as an integer.
        /// </summary>
        int _RscId = -1;
        ValvoNia.Base.WorkstationType.WorkstationTypeCollection _wstypeCollection = ValvoNia.Base.WorkstationType.WorkstationTypeCollection.GetAll();
        /// <summary>
        /// Both schedule-type lists are loaded once per manager; the one built with true is shown
        /// only for employees.
        /// </summary>
        ValvoNia.Base.TradCombos.ResourceScheduleTypeCollection _ScheduleTypeCollection = ValvoNia.Base.TradCombos.ResourceScheduleTypeCollection.GetAll(false);
        ValvoNia.Base.TradCombos.ResourceScheduleTypeCollection _ScheduleTypeCollectionExcludingFixOps = ValvoNia.Base.TradCombos.ResourceScheduleTypeCollection.GetAll(true);

        public FormResourceManager()
        {
            this.ChampObligatoire(new System.Windows.Forms.Control[] { Form.tbRscName });

            // clé de verrouillage
            this.LockStandard = new global::NormeLin.Base.Lock.LockStandard(this.Name, "Ressource");

            // Translated once here, before any CurrentChanged handler binds either list to the
            // form.
            this._ScheduleTypeCollection.DoTrad();
            this._ScheduleTypeCollectionExcludingFixOps.DoTrad();
        }

        protected override void Open(string Key)
        {
            _RscId = Key.ToInt32(-1);

            // chargement 
            if (this.OrigResTable == null)
            {
                // The row at index 0 of the table returned for this id is taken as the resource.
                _RscTable = global::NormeLin.Plm.WorkResource.Resource.Resource_Factory.GetById(_RscId);
                _RscRow = _RscTable[0];
            }
            else
            {
                _RscTable = this.OrigResTable;
                // In shared mode no query is run; the row is searched by id in the table already
                // held by the caller.
                _RscRow = this._RscTable.FindByRscId(_RscId);
            }

            // clé de verrouillage
            this.LockStandard.Key = global::NormeLin.Base.Lock.LockKey.Key(Key);

            // charge la table dans le manager de tables
            SpDatabase.Add(_RscTable);
        }

        protected override void New(string Key1)
        {
            // création de la donnée
            if (this.OrigResTable == null)
            {
                // Id -1 is used only to obtain a table that will receive the new row.
                this._RscTable = Resource_Factory.GetById(-1);
            }
            else
            {
                this._RscTable = this.OrigResTable;
            }
            this._RscRow = new Resource_Row(this._RscTable.GetTable());

            // The suggested name is cut to 60 characters, the same limit AfterOpenAndNew puts on
            // tbRscName; a 75-character key keeps its first 60.
            this._RscRow.RSC_NAM = Key1.SP_Substring(0, 60);
            this._RscRow.RSC_TYP = 0;
            // The row is put into the table here, which is why BeforeCancelNew must remove it from
            // a shared table.
            this._RscTable.NewRow(this._RscRow);

            // charge la table dans le manager de tables
            SpDatabase.Add(this._RscTable);
        }

        protected override void AfterOpenAndNew()
        {
            // evènement lors du changement de l'objet rows 
            this.Form.bsResourceRow.CurrentChanged += Form_bORow_CurrentChanged;
            // The handler is attached before the data source is set, so the style update can run
            // for the row just loaded.
            this.Form.bsResourceRow.DataSource = this._RscRow;
            this.Form.tbRscName.MaxLength = 60;
        }

        protected override void AfterSave()
        {
            // on charge la donnée en mode modif une fois sauvegardé
            this._RscId = this._RscRow.RSC_ID.ToInt32(0);
            // A new row only gets its id on save, so the lock key moves from the creation key to
            // that id.
            if (base.bEnCreation)
                this.LockStandard.Key = global::NormeLin.Base.Lock.LockKey.Key(_RscId.ToString());

            base.AfterSave();
        }
        protected override void BeforeCancelNew()
        {
            if (this.OrigResTable != null)
                this._RscTable.Remove(_RscRow);
            base.BeforeCancelNew();
        }
        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            // Queues the factory's reassign command, built from this row's id and its parent id
            // (null when RSC_PID is null or DBNull), to run before the row's own delete.
            if (!_RscRow.RSC_PID.IsNullOrDbNull())
                this._RscRow.AddDbRowCommandExecBefore(Resource_Factory.ReassignParentCommand(_RscRow.RSC_ID.ToInt32(0), _RscRow.RSC_PID.ToInt32(0)));
            else
                this._RscRow.AddDbRowCommandExecBefore(Resource_Factory.ReassignParentCommand(_RscRow.RSC_ID.ToInt32(0), null));
            // Id and row are cleared before the table deletes its current row.
            this._RscId = -1;
            this._RscRow = null;
            this._RscTable.DeleteRowCourant();
        }
        protected override void HandleEvents()
        {
            // This subscription and its removal in UnhandleEvents must stay paired.
            this.Form.dbstbResCat.Load += FormResource_resourceCategory_TableComboBox_Load;
            base.HandleEvents();
        }
        protected override void UnhandleEvents()
        {
            this.Form.dbstbResCat.Load -= FormResource_resourceCategory_TableComboBox_Load;
            base.UnhandleEvents();
        }
        protected override void FormVisible()
        {
            base.FormVisible();

            // suppression impossible avec le mode global
            if (this.OrigResTable != null)
                this.DisableBtnDelete = true;
        }
        protected override void BeforeClose()
        {
            // déchargement de la liaison de donnée 
            this.Form.bsResourceRow.DataSource = typeof(Resource_Row);

            // Clearing the shared table makes the next Open or New use the factory unless a caller
            // sets it again.
            this.OrigResTable = null;
            this._RscTable = null;
            this._RscRow = null;
            base.BeforeClose();
        }

        /// <summary>
        /// Fontion permettant de changer le style du formulaire en fonction du type de ressource 
        /// </summary>
        void Form_bORow_CurrentChanged(object sender, EventArgs e)
        {
            // A null type reads as 0. Types without a case keep whatever schedule list was bound
            // before.
            switch (_RscRow.RSC_TYP.ToInt32(0))
            {
                case (int)ResourceType.Workstation:
                    this.Form.bsResourceScheduleTypeCollection.DataSource = _ScheduleTypeCollection;
                    // A missing or unreadable sub-type falls back to Manual.
                    var wsType = this._wstypeCollection.GetByWsType((ValvoNia.Base.WorkstationType.WsType)this._RscRow.RSC_SUB_TYP.ToEnumType(typeof(ValvoNia.Base.WorkstationType.WsType), ValvoNia.Base.WorkstationType.WsType.Manual));
                    if (wsType != null)
                    {
                        // The picture is built from the type's icon.
                        this.Form.pictureBox1.Image = wsType.Icon32.ToBitmap();
                    }
                    else
                        this.Form.pictureBox1.Image = null;
                    break;
                case (int)ResourceType.Vehicle:
                    this.Form.bsResourceScheduleTypeCollection.DataSource = _ScheduleTypeCollection;
                    this.Form.pictureBox1.Image = Jalvavel.Forms.Plm.Resources.StdVehicleIcon32.ToBitmap();
                    break;
                case (int)ResourceType.Employe:
                    // Human resources always get the None schedule type, and the choice is
                    // then locked.
                    this._RscRow.RSC_SCHEDULE_TYPE = ValvoNia.Base.Enums.ResourceScheduleType.None;
                    this.Form.bsResourceScheduleTypeCollection.DataSource = _ScheduleTypeCollectionExcludingFixOps;
                    this.Form.pictureBox1.Image = Jalvavel.Forms.Plm.Properties.Resources.Employee.ToBitmap();
                    this.Form.cbScheduling.Enabled = false;
                    break;
                default:
                    this.Form.pictureBox1.Image = Jalvavel.Forms.Plm.Properties.Resources.Resource32x32.ToBitmap();
                    break;
            }
        }

        void FormResource_resourceCategory_TableComboBox_Load(object sender, EventArgs e)
        {
            // Tells the category combo which form type to open when a category is created from it.
            this.Form.dbstbResCat.UserControlCreationType = typeof(FormResourceCategoryManager);
        }
    }
}
