/*
 * Configures and runs a stock link plugin. The options object is built in the constructor, can be
 * replaced by SetOptions or DeserializeOptions, is edited through an options dialog, and is read
 * when correspondences are edited and when work runs. ShowConfigOption points the MySQL connection
 * at the configured server, can rewrite stored correspondence rows once, and then opens an editor
 * for them. Both work entry points call DoWork_BranoLia, which sets the shared
 * LiaisonStock_Factory encoder and then picks a path from the runtime type of the inherited
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using ValvoNia;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Location;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.MySQL;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestDorrevikRab;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    public partial class Import : NestDorrevikImport, INestDorrevikImport, IGetDataInterface, IConfigOptions
    {

        /// <summary>
        /// Read by the options dialog, connection setup, encoder choice and the form flags, so
        /// SetOptions or DeserializeOptions must run before those if non-default settings are
        /// wanted.
        /// </summary>
        protected Options options;

        /// <summary>
        /// Passed to FormOptionsManager so the options dialog can be opened without allowing edits;
        /// changed only through SetReadOnly.
        /// </summary>
        private bool _readOnly = false;

        private bool _cut;
        private bool _free;
        private bool _importInProgress;

        private List<Neststk_Row> _listNeststkRow = new List<Neststk_Row>();
        private List<String> _listDescpartToImport = new List<string>();
        private List<MultiProduit> _listMultiProduit = new List<MultiProduit>();
        private List<UpdateNestDorrevikRow> _listUpdateNestDorrevikRow = new List<UpdateNestDorrevikRow>();

        private Correspo_Table _correspoTable;
        private DataTable _dtDTable;
        private DataTable _dtFTable;
        private bool _mngFabNo = false;
        private Barre_Chute_Table _barreChuteTable;
        private String _filterDTable = String.Empty;
        /// <summary>
        /// Lazy cache filled by StoragesTable on first read.
        /// </summary>
        private Storage_Table _storagesTable;
        private String _filterStorages = String.Empty;
        /// <summary>
        /// Lazy cache filled by LocationsTable on first read.
        /// </summary>
        private Location_Table _mrpLocationsTable;
        private NestDorrevikRab_Table _nestDorrevikRabTable;

        public Import()
        {
            // Available options
            options = new Options();
        }


        #region Configuration

        public override bool HasOptions
        {
            get { return true; }
        }

        public override String Name
        {
            get { return "BranoLia .txt"; }
        }

        public override bool SingleFile
        {
            get { return false; }
        }

        public override bool LookInSubFolders
        {
            get { return false; }
        }

        public override string GetFileFilter()
        {
            return null;
        }

        public override DialogResult ShowDialogOptions()
        {
            DialogResult result = DialogResult.None;
            // The live options object is handed to the form, and the dialog result is returned
            // unchanged to the caller.
            using (FormOptionsManager form = new FormOptionsManager(this.options, _readOnly))
            {
                form.Load();
                result = form.ShowDialog();
            }

            return result;
        }

        public override void SetOptions(LinkOptions options)
        {
            // A null argument keeps the current options, while a non-null LinkOptions of another
            // type throws instead of being ignored.
            if (options != null)
            {
                Options opt = options as Options;
                if (opt == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = opt;
            }
        }

        private Storage_Table StoragesTable
        {
            get
            {
                // If GetAll returns null, nothing is cached and the next read queries again.
                if (this._storagesTable == null)
                {
                    _storagesTable = Storage_Factory.GetAll();
                }
                return _storagesTable;
            }
        }

        private Location_Table LocationsTable
        {
            get
            {
                if (this._mrpLocationsTable == null)
                {
                    _mrpLocationsTable = Location_Factory.GetAll();
                }
                return _mrpLocationsTable;
            }
        }

        /// <summary>
        /// Retourne les Options
        /// </summary>
        public override LinkOptions GetOptions()
        {
            return this.options;
        }
        /// <summary>
        /// Sérialise les Options configuré
        /// </summary>
        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }
        /// <summary>
        /// Dé-sérialise les Options configuré
        /// </summary>
        public override void DeserializeOptions(string xml)
        {
            // The "as" cast yields null for a null or mismatched result, and defaults are used in
            // that case so later reads of option fields have an object to work on.
            options = LinkDllLoader.Deserialize(xml, typeof(Options)) as Options;
            if (options == null)
            {
                options = new Options();
            }
        }

        public override bool CheckLicense()
        {
            return true;
        }
        #endregion


        #region Interface IGetdataExternal

        public void SetReadOnly(bool value)
        {
            _readOnly = value;
        }

        public void ShowConfigOption()
        {
            // The connection settings are replaced before the factory reads that follow, using the
            // plain-text password.
            MySQLConnexionManager.MySQLConfig = new MySQLConfig(options.Server, options.Database, options.User, options.PasswordNonCrypte, options.Port);

            //Récupère les correspondances établies entre les pièces d'oD-PCP et les matières et profils de référence inclut dans l'exportation
            Correspo_Table correspoTable = Correspo_Factory.GetAll();
            if (correspoTable != null)
            {
                // Lets correspondence rows hold no value in these two columns without the
                // DataTable rejecting the null.
                correspoTable.GetTable().Columns["PRFNORU"].AllowDBNull = true;
                correspoTable.GetTable().Columns["F_WEIGHT"].AllowDBNull = true;

                //Cela permet de voir si il fait partie de la premiere phase de changement (ajout table Profile_Alias, Mat_Ww_Alias)
                if (correspoTable.GetTable().Columns.Contains("PRF_ID"))
                {
                    // Only the first row is checked. If it has a PRF_ID but no PRFNAM, the whole
                    // table is treated as needing its names filled and is saved once.
                    if (correspoTable.Count > 0)
                    {
                        var correspo = correspoTable.GetFirst();
                        if (correspo.PRF_ID != DBNull.Value && correspo.PRFNAM == DBNull.Value)
                        {
                            // The profile and material tables are attached before the loop so the
                            // self-assignments below have lookup data.
                            correspoTable.ProfileTable = Profile_Factory.GetAll();
                            correspoTable.MaterialTable = Material_Factory.GetAll();

                            foreach (Correspo_Row correspoRow in correspoTable)
                            {
                                //mise a jour pour passage dans la fonction set du PRFNAM et MATNAM
                                correspoRow.PRF_ID = correspoRow.PRF_ID;
                                correspoRow.MAT_ID = correspoRow.MAT_ID;
                            }

                            //Sauvegarde en base
                            Correspo_Factory.Save(correspoTable);
                        }
                    }
                }

                // The encoder is always set here from the configured code page, even when it is
                // Undefined. DoWork_BranoLia, by contrast, leaves the encoder unchanged in that
                // case.
                LiaisonStock_Factory.Encoder = new ImportEncoder(options.CodePage);

                // The execution-class column is shown when the execution class is 1. The profile, material and
                // treatment lists are loaded fresh each time the dialog opens.
                using (FormCorrespoManager form = new FormCorrespoManager(correspoTable,  Profile_Factory.GetAll(), Material_Factory.GetAll(), Treatment_Factory.GetAll(), options.ExecutionClass == 1, CorrespoMode.Update))
                {
                    form.Load();
                    // The table is written to the database only on OK. On cancel, edits stay only
                    // in the in-memory table.
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        Correspo_Factory.Save(correspoTable);
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Both background and direct runs go through the same dispatch.
        /// </summary>
        protected override void BgwImportDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //Répartition du travail suivant les paramètres
            DoWork_BranoLia(sender);
        }

        protected override void DoWork(object sender)
        {
            //Répartition du travail suivant les paramètres
            DoWork_BranoLia(sender);
        }

        private void DoWork_BranoLia(object sender)
        {
            // With Undefined, whatever encoder the factory already holds is kept.
            if (options.CodePage != CodePage.Undefined)
            {
                LiaisonStock_Factory.Encoder = new ImportEncoder(options.CodePage);
            }
            // Import parameters go to ks. Export parameters go to ExportBarColumns or, when
            // Inventory is set, to stockvalue with the plate offcut table. Null or any other
            // parameter type does nothing.
            NestDorrevikImpImportParameters nsp = this.parameters as NestDorrevikImpImportParameters;
            if (nsp != null)
            {
                ks(sender, nsp);
            }
            else
            {
                NestDorrevikExportImportParameters ext = this.parameters as NestDorrevikExportImportParameters;
                if (ext != null)
                {
                    // Inventory set to false selects the bar column export. When it is true, only
                    // the offcut table from the parameters is passed on.
                    if (!ext.Inventory)
                    {
                        ExportBarColumns(sender, ext);
                    }
                    else
                    {
              stockvalue(ext.PlateOffCutTable);
                    }
                }
            }
        }

    }
}
