/*
 * PlateOffcut_Table is a typed table of plate offcut rows that defines its columns and Guid key,
 * sets a row filter to hide scrap bar types, and keeps a lazily loaded profile table for later
 * use. Saving goes through GoFactorySave, which Mode sends down one of two paths: a normal save
 * through PlateOffcut_Factory, or a cleanup pass over deleted rows that removes their nesting
 * files from disk. The files are only deleted when Mode is OnlyDeletedRows, so Mode must be set
 * before the save runs.
 */
using DevComponents.DotNetBar.Schedule;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Profile;
using System;
using System.Data;

namespace NormeLin.Plm.PlateOffcutDir
{
    /// <summary>
    ///  Plate Offcut Table represneting usage of material in a part only from a plate type bar
    /// </summary>
    public class PlateOffcut_Table : Table<PlateOffcut_Row>
    {
        public static readonly string PlateOffcutTableName = Edition.ReportPlateOffcutTableDes.TableName;

        /// <summary>
        /// Stays null until LoadProfileTable first runs; after that the same profile table is
        /// reused.
        /// </summary>
        internal Profile_Table profileTableBase;

        /// <summary>
        /// Default is the enum's zero value; only OnlyDeletedRows changes the save path.
        /// </summary>
        SaveMode _mode;
        public SaveMode Mode
        {
            set { _mode = value; }
            get { return _mode; }
        }

        public PlateOffcut_Table(SP_DataTable dt) : base(dt) { }

        public PlateOffcut_Table() { }

        protected override void SetDescription()
        {
            this.nomTable = PlateOffcutTableName;
            this.CreateColumn(new String[]{
                    Edition.ReportPlateOffcutTableDes.GuidColumnName,
                    Edition.ReportPlateOffcutTableDes.NestingLastVersionDateColumnName,
                    Edition.ReportPlateOffcutTableDes.NestBarTypeNameColumnName,
                    Edition.ReportPlateOffcutTableDes.NestingLastVersionCodeColumnName,
                    Edition.ReportPlateOffcutTableDes.StockMaterialMaterialColumnName,
                    Edition.ReportPlateOffcutTableDes.StockMaterialThicknessColumnName,
                    Edition.ReportPlateOffcutTableDes.OffcutInfo_Width_ColumnName,
                    Edition.ReportPlateOffcutTableDes.OffcutInfo_Length_ColumnName,
                    Edition.ReportPlateOffcutTableDes.Quantity_ColumnName,
                    Edition.ReportPlateOffcutTableDes.Project_Guid_ColumnName,
                    Edition.ReportPlateOffcutTableDes.Project_Ref_ColumnName,
                    Edition.ReportPlateOffcutTableDes.EntityGuidColumnName,
                    Edition.ReportPlateOffcutTableDes.Revision_ColumnName});

            // The Guid column alone is the key, so two rows with the same Guid cannot both exist.
            this.CreateKey(new String[]{
                    Edition.ReportPlateOffcutTableDes.GuidColumnName});
            this.CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            if (Mode != SaveMode.OnlyDeletedRows)
            {
                PlateOffcut_Factory.Save(this);
            }
            else
            {
                // The empty filter and sort strings mean every row in the Deleted state is
                // returned, in no particular order.
                DataRow[] rows = this.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
                if (rows.Length != 0)
                {
                    foreach (DataRow row in rows)
                    {
                        // A deleted row throws if its current values are read, so the file name
                        // comes from the Original version.
                        string fileName = Convert.ToString(row[Edition.ReportPlateOffcutTableDes.NestingLastVersionFilenameColumnName,DataRowVersion.Original]);

                        if (!string.IsNullOrWhiteSpace(fileName))
                        {
                            // For example, a stored name "n1" gives the pair "n1" plus the HTML
                            // sketch extension, and both files are tried.
                            string htmlFilename = fileName + Constants.SketchFilesExt.NestingPlasmaComplex.HtmlFile;

                            string[] filenames = new string[] { fileName, htmlFilename };
                            string filename;
                            for (int j = 0; j < filenames.Length; j++)
                            {
                                filename = filenames[j];

                                // A failed delete is only logged; the loop goes on to the next
                                // file and row, and nothing is thrown.
                                if (!SolrozoHelper.TryDeleteFile(filename))
                                {
                                    Log.WriteLog(LogEventType.Error, "Save PlateOffcut not able to delete file > " + filename);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void HideScraps()
        {
            // Rows whose bar type name matches the scrap pattern are left out of the filtered view
            // and stay in the table.
            this.Filter = $"{Edition.ReportPlateOffcutTableDes.NestBarTypeNameColumnName} Not Like '{NestBarLibraryDesc.PgScrap_AlwaysSearch}'";
        }

        internal void LoadProfileTable()
        {
            if (profileTableBase == null)
                profileTableBase = Profile_Factory.GetAll();
        }
    }
}
