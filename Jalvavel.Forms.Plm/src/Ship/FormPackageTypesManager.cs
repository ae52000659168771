/*
 * Edits one package-type record: it creates or loads a row, binds it to the form, registers its
 * table with SpDatabase, and hands the row's id and name back when the form closes. New or Open
 * fills tablePackageType and rowPackageType, either from a table set through PackageTypeTableEnter
 * or from PackageType_Factory. AfterOpenAndNew then binds the row and subscribes to its
 * PropertyChanged, so a "State" change sets packageChangeColumn. BeforeSave reads that flag to
 * queue an extra ShipmentDet command, and AfterSave clears it. The lock key comes from the row id
 * on Open, and again after the first save of a new row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.UI.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship.PackageType;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Ship;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    public class FormPackageTypesManager : FormStandardManager<FormPackageTypes>
    {
        #region Variables locales.
        /// <summary>
        /// Table being edited: either tableEntree or one loaded by PackageType_Factory.
        /// </summary>
        private PackageType_Table tablePackageType;
        /// <summary>
        /// Caller-supplied table; when set, New and Open work on it instead of loading one.
        /// </summary>
        private PackageType_Table tableEntree;
        private PackageType_Row rowPackageType;
        /// <summary>
        /// Set by a "State" property change on the row, read by BeforeSave and reset by AfterSave.
        /// </summary>
        private Boolean packageChangeColumn = false;
        #endregion

        #region Constructeur
        /// <summary>
        /// Set this before New or Open to make the manager add to or find rows in that table.
        /// </summary>
        public PackageType_Table PackageTypeTableEnter
        {
            get { return tableEntree; }
            set { tableEntree = value; }
        }

        /// <summary>
        /// Caps the name box at the column length, marks it mandatory and takes locks under
        /// "PACKAGE_LOCK".
        /// </summary>
        public FormPackageTypesManager()
        {
            form.tbxPKG_TYP_NAM.MaxLength = PackageType_Table.PKG_TYP_NAM_LENGTH;
            ChampObligatoire(form.tbxPKG_TYP_NAM);
            LockStandard = new LockStandard(Name, "PACKAGE_LOCK");
        }
        #endregion

        #region Methodes protected override
        
        protected override void New(string key1, string nom)
        {
            #region Init locales vars for table param
            if (tableEntree != null)
                tablePackageType = tableEntree;
            else
                tablePackageType = PackageType_Factory.GetById(-1); //By default a white table.

            #endregion
            #region Init locales vars for Row param

            rowPackageType = new PackageType_Row(tablePackageType.GetTable());
            // A name longer than PKG_TYP_NAM_LENGTH is cut to its first PKG_TYP_NAM_LENGTH
            // characters; null or shorter names pass unchanged.
            if (nom != null && nom.Length > PackageType_Table.PKG_TYP_NAM_LENGTH) nom=nom.Substring(0, PackageType_Table.PKG_TYP_NAM_LENGTH);
            rowPackageType.PKG_TYP_NAM = nom;
            // key1 is parsed as the company id; Convert.ToInt32 gives 0 for null and throws on
            // non-numeric text.
            rowPackageType.CPY_ID = Convert.ToInt32(key1);
            tablePackageType.NewRow(rowPackageType);
            #endregion
        }

        protected override void Open(string key1, string key2)
        {
            #region Init locales vars for table param
            if (tableEntree != null)
            {
                tablePackageType = tableEntree;
            }
            else
            {
               
                // key2 is parsed as the package-type id to load.
                tablePackageType = PackageType_Factory.GetById(Convert.ToInt32(key2));
                
            }
           
            #endregion
            

            #region Init locales vars for Row param
            // With a supplied table the row is found by key2; otherwise the loaded table's first
            // row is used.
            if (tableEntree != null)
            {
                
                rowPackageType = tablePackageType.FindPrimaryKey(key2);
            }
            else
            {
                rowPackageType = tablePackageType.GetFirst();
            }
            #endregion

            // Open sets the lock from the row id; New sets none until AfterSave.
            LockStandard.Key = LockKey.Key(rowPackageType.PKG_TYP_ID.ToString());

        }

        protected override void AfterOpenAndNew()
        {
            
            form.packageType_RowBindingSource.DataSource = rowPackageType;
            
            // Registers the table with SpDatabase, whose dbcExecAfterLastTable list BeforeSave
            // fills.
            SpDatabase.Add(tablePackageType);
            
            
            if (rowPackageType != null)
                rowPackageType.PropertyChanged += PackageTypeState_PropertyChanged;

            // Markup links, including Select all, are active only when the form is editable.
            form.lblSelectAll.EnableMarkup = !isReadOnly;

        }

        protected override void Delete(CancelEventArgs e)
        {
            if (rowPackageType != null)
            {
                #region Detache la méthode de changement du state pour la ligne
                // Detaching first means later changes to this row no longer set
                // packageChangeColumn.
                rowPackageType.PropertyChanged -= PackageTypeState_PropertyChanged;
                #endregion
                tablePackageType.Remove(rowPackageType);
            }
        }

        protected override void FormVisible()
        {
            if (isReadOnly == false)
            {
                form.lblSelectAll.Text = string.Format(MsgReader.GetString("FormPackageType_lblSelectAll"), Traduction.TradWord("Select_all"));
            }

            // Every dimension and weight box shows the same unit from Param.Unite.
            form.tbmNetHeight.SP_Unite = Param.Unite;
            form.tbmNetLen.SP_Unite = Param.Unite;
            form.tbmNetWidth.SP_Unite = Param.Unite;
            form.tbmGrsHeight.SP_Unite = Param.Unite;
            form.tbmGrsLen.SP_Unite = Param.Unite;
            form.tbmGrsWidth.SP_Unite = Param.Unite;
            form.tbmMaxWgt.SP_Unite = Param.Unite;
            form.tbmTareWgt.SP_Unite = Param.Unite;
            form.tbxPKG_TYP_NAM.Focus();
        }

        protected override void AfterSave()
        {
            packageChangeColumn = false;
            // A row created by New gets its lock key only here, once it has been saved.
            if (bEnCreation)
                LockStandard.Key = LockKey.Key(rowPackageType.PKG_TYP_ID.ToString());
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            SpDatabase.dbcExecAfterLastTable.Clear(); //Pour nettoyer la liste en cas de perte de mémoire entre New et Save.
            // to create update after last sql
            if (!rowPackageType.PKG_TYP_ID.IsNullOrDbNull())
            {
                // Only an existing row whose State changed queues the ShipmentDet update for its
                // id, run after the last table is saved.
                if (packageChangeColumn)
                {
                    SpDatabase.dbcExecAfterLastTable.Add(NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory.GetCommandUpdateChkByPkgTypId(rowPackageType.PKG_TYP_ID.ToInt32()));
                }
            }
            base.BeforeSave(e);
        }

        protected override void BeforeClose()
        {
            if (rowPackageType != null)
            {
                // Rows that are unsaved (Added) or removed (Detached) return nothing; others
                // return their id and name through Retour.
                if (rowPackageType.State != DataRowState.Added && rowPackageType.State != DataRowState.Detached)
                {
                    #region Fonction de Retour PackageType --> ShipmentDet
                    Retour = new FormRetour(rowPackageType.PKG_TYP_ID.ToString(), rowPackageType.PKG_TYP_NAM.ToString());
                    #endregion
                }
            }

            base.BeforeClose();
        }

        protected override void HandleEvents()
        {
            // Each key box sets its query on entry, so ecCle1 lists package types of whatever
            // company ecCle0 then holds.
            form.ecCle0.Enter += EcCle0_Enter;
            form.ecCle1.Enter += EcCle1_Enter;
            form.lblSelectAll.MarkupLinkClick += LblSelectAll_MarkupLinkClick;
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            form.ecCle0.Enter -= EcCle0_Enter;
            form.lblSelectAll.MarkupLinkClick -= LblSelectAll_MarkupLinkClick;
            form.ecCle1.Enter -= EcCle1_Enter;
            base.UnhandleEvents();
        }
        #endregion

        #region Methodes privées
        private void PackageTypeState_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the property named "State" sets the flag; other property changes are ignored.
            if (e.PropertyName == "State")
            {
                packageChangeColumn = true;
            }
        }
        private void EcCle0_Enter(object sender, EventArgs e)
        {
            form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        private void EcCle1_Enter(object sender, EventArgs e)
        {
            form.ecCle1.Requete = PackageType_Factory.sRequetePackageTypeForCompany(Convert.ToInt32(form.ecCle0.ValeurCle));
        }

        private void LblSelectAll_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
        {
            // Only the "SelectAll" link acts, and it only checks all five transport modes, never
            // unchecks them.
            if (e.HRef == "SelectAll")
            {
                form.cbOverland.Checked = true;
                form.cbSea.Checked = true;
                form.cbRail.Checked = true;
                form.cbRiver.Checked = true;
                form.cbAir.Checked = true;
            }
        }
        #endregion
    }
}
