/*
 * Describes the database table behind KeyDwg_Guid_Row for the ValvoNia.Base table framework and
 * changes the SQL sent when its rows are inserted or deleted. SetDescription registers the table
 * name, columns and key from strings looked up through lm.iwe. GoFactorySave hands saving to
 * KeyDwg_Guid_Factory. BuildInsertCommand and BuildDeleteCommand each take the command the base
 * class builds for a row and embed its text in a longer batch, and the extra statements in that
 * batch depend on Param.GestionRevision. The Description constants hold table, field and key names
 * as literals, and nothing in this class reads them.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using ValvoNia.Base;

namespace NormeLin.Plm.KeyDwg_Guid
{
    /// <summary>
    /// Rows are typed as KeyDwg_Guid_Row through the generic base Table.
    /// </summary>
    public class KeyDwg_Guid_Table : Table<KeyDwg_Guid_Row>
    {
        // The table and column names that the archive script (Archiving/ComArcGenerator) joins on: this table's own
        // name (the id SetDescription reads it by) and its columns, each named as its column.
        public static readonly string TABLE_NAME = lm.iwe(673871);
        public const string COL_V_ARCRP_CD = "V_ARCRP_CD";
        public const string COL_V_DRAWINGPARENT = "V_DRAWINGPARENT";
        /// <summary>
        /// Compile-time name constants: Fields lists eight column names and Keys holds one key
        /// name.
        /// </summary>
        public static class Description
        {
            public const string Name = "KEYDWG_GUID";
            public static class Fields
            {
                public const string KEYDI_ID = "KEYDI_ID";
                public const string KEYDG_GUID_INT = "KEYDG_GUID_INT";
                public const string KEYDG_GUID_EXT = "KEYDG_GUID_EXT";
                public const string KEYDG_REV = "KEYDG_REV";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }
            public static class Keys
            {
                public const string FkKeydwgItemItKeydwgGuid = "FK_KEYDWG_ITEM_IT_KEYDWG_GUID";
            }
        }

        /// <summary>
        /// Wraps an existing SP_DataTable by handing it to the base constructor.
        /// </summary>
        public KeyDwg_Guid_Table(SP_DataTable dt) : base(dt)
        {
        }

        public KeyDwg_Guid_Table()
        {
        }

        /// <summary>
        /// Overrides the base hook that defines the schema. It sets the physical table name, leaves
        /// sChampId empty, then registers three ordinary columns, four through CreateStandardColumn
        /// and one key, each by an lm.iwe lookup id.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = lm.iwe(673871);
            sChampId = "";
            CreateColumn(new[] {
                                lm.iwe(673792),
                                lm.iwe(673823),
                                lm.iwe(674798)
                                });
            CreateStandardColumn(new[] {
                                       lm.iwe(674808),
                                       lm.iwe(674813),
                                       lm.iwe(674802),
                                       lm.iwe(674778)
                                       });
            CreateKey(new[] {
                             lm.iwe(675506)
                             });
        }

        /// <summary>
        /// Saving goes through KeyDwg_Guid_Factory.Save with the whole table rather than row by row
        /// here.
        /// </summary>
        protected override void GoFactorySave()
        {
            KeyDwg_Guid_Factory.Save(this);
        }
        /// <summary>
        /// Reuses the command object the base builds for the row, so its parameters stay attached,
        /// and wraps its text in a larger batch. The cast to SqlCommand throws InvalidCastException
        /// if the base returns another DbCommand type.
        /// </summary>
        protected override DbCommand BuildInsertCommand(SP_DataRow row)
        {
            var myCommand = (SqlCommand) base.BuildInsertCommand(row);
            var sqlSelParam = new StringBuilder();
            // Blank lines only separate statements in the batch; to SQL Server they are plain
            // whitespace.
            sqlSelParam.AppendLine(string.Empty);
            // The base insert text comes before every appended line, so it runs first in the
            // batch.
            sqlSelParam.AppendLine(myCommand.CommandText);
            sqlSelParam.AppendLine(string.Empty);
            sqlSelParam.AppendLine(lm.iwe(675416));
            sqlSelParam.AppendLine(lm.iwe(676016));
            sqlSelParam.AppendLine(lm.iwe(676048));
            sqlSelParam.AppendLine(lm.iwe(675946));
            sqlSelParam.AppendLine(lm.iwe(676056));
            sqlSelParam.AppendLine(lm.iwe(675415));
            sqlSelParam.AppendLine(string.Empty);
            sqlSelParam.AppendLine(lm.iwe(676348));
            sqlSelParam.AppendLine(lm.iwe(675985));
            sqlSelParam.AppendLine(lm.iwe(676055));
            sqlSelParam.AppendLine(lm.iwe(675341));
            sqlSelParam.AppendLine(lm.iwe(675964));
            sqlSelParam.AppendLine(lm.iwe(676150));
            // The batch depends on Param.GestionRevision in four places. Two if/else pairs swap
            // one line for another, and two plain ifs add a line only when the setting is true, so
            // the two settings produce batches of different length.
            if (Param.GestionRevision)
                sqlSelParam.AppendLine(lm.iwe(675911));
            else
                sqlSelParam.AppendLine(lm.iwe(675899));
            sqlSelParam.AppendLine(lm.iwe(676529));
            sqlSelParam.AppendLine(lm.iwe(676483));
            sqlSelParam.AppendLine(lm.iwe(676501));
            sqlSelParam.AppendLine(lm.iwe(676477));
            sqlSelParam.AppendLine(lm.iwe(676048));
            sqlSelParam.AppendLine(lm.iwe(676420));
            sqlSelParam.AppendLine(lm.iwe(676435));
            sqlSelParam.AppendLine(lm.iwe(676374));
            sqlSelParam.AppendLine(lm.iwe(677307));

            if (Param.GestionRevision)
                sqlSelParam.AppendLine(lm.iwe(677153));

            sqlSelParam.AppendLine(lm.iwe(676056));
            sqlSelParam.AppendLine(lm.iwe(687193));
            sqlSelParam.AppendLine(string.Empty);
            sqlSelParam.AppendLine(lm.iwe(677836));
            sqlSelParam.AppendLine(lm.iwe(675985));
            sqlSelParam.AppendLine(lm.iwe(688045));
            sqlSelParam.AppendLine(lm.iwe(677090));
            sqlSelParam.AppendLine(lm.iwe(688074));
            sqlSelParam.AppendLine(lm.iwe(687795));
            sqlSelParam.AppendLine(lm.iwe(677469));
            if (Param.GestionRevision)
                sqlSelParam.AppendLine(lm.iwe(687722));
            else
                sqlSelParam.AppendLine(lm.iwe(687706));
            sqlSelParam.AppendLine(lm.iwe(687673));

            sqlSelParam.AppendLine(lm.iwe(655986));
            sqlSelParam.AppendLine(lm.iwe(656130));
            sqlSelParam.AppendLine(lm.iwe(656184));
            sqlSelParam.AppendLine(lm.iwe(676048));
            sqlSelParam.AppendLine(lm.iwe(655594));
            sqlSelParam.AppendLine(lm.iwe(656060));
            sqlSelParam.AppendLine(lm.iwe(655535));
            sqlSelParam.AppendLine(lm.iwe(655943));
            sqlSelParam.AppendLine(lm.iwe(656109));
            if (Param.GestionRevision)
                sqlSelParam.AppendLine(lm.iwe(677153));
            sqlSelParam.AppendLine(lm.iwe(676056));
            sqlSelParam.AppendLine(lm.iwe(657210));

            // The added output parameter is Char(6) and is tied to a source column with
            // DataRowVersion.Current. An adapter that runs this command with UpdatedRowSource set
            // to OutputParameters or Both writes the returned value into that column of the
            // inserted row.
            SqlParameter parameter = myCommand.CreateParameter();
            parameter.SqlDbType = SqlDbType.Char;
            parameter.Size = 6;
            parameter.ParameterName = lm.iwe(655891);
            parameter.Direction = ParameterDirection.Output;
            parameter.SourceColumn = lm.iwe(657169);
            parameter.SourceVersion = DataRowVersion.Current;
            myCommand.Parameters.Add(parameter);

            // Replacing CommandText leaves the command's connection, transaction and parameters in
            // place, including the one just added.
            myCommand.CommandText = sqlSelParam.ToString();
            return myCommand;
        }
        /// <summary>
        /// Reuses the base delete command for the row and places extra statements ahead of its
        /// text, so they run in the same batch before the base delete statement.
        /// </summary>
        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            var myCommand = base.BuildDeleteCommand(row);
            StringBuilder sqlUpdate = new StringBuilder();

            // The first block and its four input parameters are added only when revision
            // management is on; with it off, the command gains no new parameters.
            if (Param.GestionRevision)
            {
                sqlUpdate.AppendLine(string.Empty);
                sqlUpdate.AppendLine(lm.iwe(660406));
                sqlUpdate.AppendLine(lm.iwe(660225));
                sqlUpdate.AppendLine(lm.iwe(663315));
                sqlUpdate.AppendLine(lm.iwe(663245));
                sqlUpdate.AppendLine(lm.iwe(660472));
                sqlUpdate.AppendLine(lm.iwe(660434));
                sqlUpdate.AppendLine(lm.iwe(660865));
                sqlUpdate.AppendLine(lm.iwe(662602));
                sqlUpdate.AppendLine(lm.iwe(663527));
                sqlUpdate.AppendLine(lm.iwe(663497));
                sqlUpdate.AppendLine(lm.iwe(662553));
                sqlUpdate.AppendLine(lm.iwe(663520));
                sqlUpdate.AppendLine(lm.iwe(663361));
                sqlUpdate.AppendLine(lm.iwe(663376));
                sqlUpdate.AppendLine(lm.iwe(659580));
                sqlUpdate.AppendLine(lm.iwe(659515));
                sqlUpdate.AppendLine(lm.iwe(663464));
                sqlUpdate.AppendLine(lm.iwe(663463));
                sqlUpdate.AppendLine(lm.iwe(662612));
                sqlUpdate.AppendLine(lm.iwe(662570));
                sqlUpdate.AppendLine(string.Empty);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddInputParameter(
                                                                                   myCommand,
                                                                                   lm.iwe(663442),
                                                                                   lm.iwe(663418),
                                                                                   ((ConnectionFlavorBase)ConnexionManager.PlmMain).dtDateModif,
                                                                                   DataRowVersion.Original);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddInputParameter(
                                                                                   myCommand,
                                                                                   lm.iwe(659679),
                                                                                   lm.iwe(659613),
                                                                                   ((ConnectionFlavorBase)ConnexionManager.PlmMain).dtDateModif,
                                                                                   DataRowVersion.Original);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddInputParameter(
                                                                                   myCommand,
                                                                                   lm.iwe(659563),
                                                                                   lm.iwe(659556),
                                                                                   CurrentUser.ID,
                                                                                   DataRowVersion.Original);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddInputParameter(
                                                                                   myCommand,
                                                                                   lm.iwe(663169),
                                                                                   lm.iwe(663194),
                                                                                   CurrentUser.ID,
                                                                                   DataRowVersion.Original);
            }

            // These two blocks are added whatever the setting, always after the revision block and
            // before the base delete text.
            sqlUpdate.AppendLine(string.Empty);
            sqlUpdate.AppendLine(lm.iwe(666101));
            sqlUpdate.AppendLine(lm.iwe(663520));
            sqlUpdate.AppendLine(lm.iwe(663117));
            sqlUpdate.AppendLine(lm.iwe(663464));
            sqlUpdate.AppendLine(lm.iwe(664057));
            sqlUpdate.AppendLine(string.Empty);
            sqlUpdate.AppendLine(lm.iwe(666101));
            sqlUpdate.AppendLine(lm.iwe(663520));
            sqlUpdate.AppendLine(lm.iwe(663121));
            sqlUpdate.AppendLine(lm.iwe(663464));
            sqlUpdate.AppendLine(lm.iwe(666075));
            sqlUpdate.AppendLine(string.Empty);
            sqlUpdate.AppendLine(myCommand.CommandText);

            myCommand.CommandText = sqlUpdate.ToString();
            return myCommand;
        }
    }
}
