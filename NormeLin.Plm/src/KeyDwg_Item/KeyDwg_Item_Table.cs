/*
 * Describes the KEYDWG_ITEM table to the generic Table base and shapes its delete command. When
 * revision management is on, BuildDeleteCommand puts SQL in front of the base delete. That SQL
 * copies the row being removed into KEYDWG_ITEM_REV and stamps the copy with modification date,
 * user and end revision, and because the base delete text comes last the copy runs first. Saving
 * is handed to KeyDwg_Item_Factory, and the nested Description class gives the table, key and
 * field names as constants.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Cad;
using NormeLin;
using ValvoNia.Cad.Cam3D;

namespace NormeLin.Plm.KeyDwg_Item
{
    public class KeyDwg_Item_Table : Table<KeyDwg_Item_Row>
    {
        public KeyDwg_Item_Table(SP_DataTable dt)
          : base(dt)
        {
        }

        public KeyDwg_Item_Table()
        {

        }

        /// <summary>
        /// Starts from the base delete command and keeps that same object, so anything the base put
        /// on it stays. The prepended statements use the same :ID name as the base text and so act
        /// on the row being deleted.
        /// </summary>
        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            var command = base.BuildDeleteCommand(row);
            var sbCommand = new StringBuilder();

            // With revision management off nothing is added, and the returned command carries only
            // the base delete text.
            if (Param.GestionRevision)
            {
                // The copy has to run before the delete appended at the end, because once the
                // KEYDWG_ITEM row is gone this SELECT would find nothing to archive.
                sbCommand.AppendLine("INSERT INTO KEYDWG_ITEM_REV");
                sbCommand.AppendLine("SELECT KEYDI_ID, DWG_ID, ASS_ID, KEYDI_MAT, KEYDI_REV, DATC, DATM, USR_IDC, USR_IDM,");
                sbCommand.AppendLine("KEYDI_REV_DEB, KEYDI_REV_FIN, KEYDI_ORDER, KEYDWG_ITEM_REV_MODIF");
                sbCommand.AppendLine("FROM KEYDWG_ITEM");
                sbCommand.AppendLine("WHERE KEYDI_ID = :ID");
                sbCommand.AppendLine(string.Empty);
                sbCommand.AppendLine(@"/* Mise à jour du champ date modification ajouté à KEYDWG_ITEM_REV */");

                // Each COALESCE keeps the archived column's current value when its parameter is
                // null, so a missing date or user leaves the copied value in place. The WHERE
                // filters KEYDWG_ITEM_REV on KEYDI_ID alone, so every archived revision of the
                // item is updated, not only the row just inserted.
                sbCommand.AppendLine("UPDATE KEYDWG_ITEM_REV SET");
                sbCommand.AppendLine("KEYDWG_ITEM_REV_MODIF = COALESCE(:date_modification_rev, KEYDWG_ITEM_REV_MODIF),");
                sbCommand.AppendLine("DATM = COALESCE(:date_modification, DATM),");
                sbCommand.AppendLine("USR_IDM = COALESCE(:utilisateur_modification, USR_IDM),");
                // KEYDI_REV_FIN takes the first non-null of two lookups keyed on the item's
                // ASS_ID; when both yield null the column becomes null.
                sbCommand.AppendLine("KEYDI_REV_FIN = COALESCE(/* Recherche le champ MATURITY_NUMBER dans la fiche DATA_INFO liée à la fiche du KEYDWG_ITEM */");
                sbCommand.AppendLine("(");
                sbCommand.AppendLine("SELECT SPACE({0}).MATURITY_NUMBER");
                sbCommand.AppendLine("FROM SPACE({0})");
                sbCommand.AppendLine("WHERE SPACE({0}).SPACE_ID= KEYDWG_ITEM.ASS_ID*2^28");
                sbCommand.AppendLine("),");
                sbCommand.AppendLine("/* Si pas de fiche DATA_INFO lié au KEYDWG_ITEM alors on recherche pour une fiche de type ASSEMBLAGE_ROLE */");
                sbCommand.AppendLine("(");
                sbCommand.AppendLine("SELECT ASSEMBLAGE_ROLE.CODE");
                sbCommand.AppendLine("FROM SPACE({0})");
                sbCommand.AppendLine("WHERE SPACE({0})");
                sbCommand.AppendLine(".SPACE_ID= KEYDWG_ITEM.ASS_ID*2^28");
                sbCommand.AppendLine(")");
                sbCommand.AppendLine(" WHERE");
                sbCommand.AppendLine("KEYDI_ID = :ID");
                sbCommand.AppendLine(string.Empty);

                // These three parameters feed the prepended UPDATE. They are added to the same
                // command object, so one execution binds both the revision statements and the base
                // delete.
                ConnexionManager.PlmMain.AddInputParameter(command, "date_modification_rev", "KEYDWG_ITEM_REV_MODIF", ConnexionManager.PlmMain.dtDateModif, DataRowVersion.Original);
                ConnexionManager.PlmMain.AddInputParameter(command, "date_modification", "DATM", ConnexionManager.PlmMain.dtDateModif, DataRowVersion.Original);
                ConnexionManager.PlmMain.AddInputParameter(command, "utilisateur_modification", "USR_IDM", CurrentUser.ID, DataRowVersion.Original);
            }

            // The base text is appended last, which gives the order: insert the copy, update the
            // copy, delete the row.
            sbCommand.AppendLine(command.CommandText);
            command.CommandText = sbCommand.ToString();
            return command;
        }

        protected override void SetDescription()
        {
            nomTable = "KEYDWG_ITEM";
            sChampId = "KEYDI_ID";
            CreateColumn(
                "KEYDI_REV", "KEYDI_ORDER");
            CreateKey("KEYDI_ID");
            CreateStandardColumn(
                "KEYDI_ID", "DWG_ID", "ASS_ID", "KEYDI_MAT");

        }

        protected override void GoFactorySave()
        {
            KeyDwg_Item_Factory.Save(this);
        }

        /// <summary>
        /// Constants let callers name the table, its foreign key and its columns without literal
        /// strings; KEYDI_ORDER and the revision columns have no constant in Fields.
        /// </summary>
        public static class Description
        {
            public const String Name = "KEYDWG_ITEM";
            public static class Keys
            {
                public const String FkKeyDwgItemItAssembly = "FK_KEYDWG_ITEM_IT_ASSEMBLY";
            }
            // ---------------------------------------------
            public static class Fields
            {
                public const String KEYDI_ID = "KEYDI_ID";
                public const String DWG_ID = "DWG_ID";
                public const String ASS_ID = "ASS_ID";
                public const String KEYDI_MAT = "KEYDI_MAT";
                public const String KEYDI_REV = "KEYDI_REV";
                public const String DATC = "DATC";
                public const String DATM = "DATM";
                public const String USR_IDC = "USR_IDC";
                public const String USR_IDM = "USR_IDM";
            }
        }
    }
}
