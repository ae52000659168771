/*
 * Builds a text banner that describes how parts are filtered and checked, and creates or runs
 * database commands for parts through the connection manager. Some methods only return a prepared
 * DbCommand for the caller to execute: the update, delete and insert builders. The update and
 * insert builders bind their Com_ID parameters to the original version of the Com_ID row column.
 * GetNextPartNameForPrefix and SetPartGraphicsUpdate execute their command immediately. The
 * revision flag and the current user ID are read from Param and CurrentUser when each command is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using NormeLin.Base.Project;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Generation du commentaire des pièces invalides
        /// </summary>
        /// <param name="partName">Nom de la pièce</param>
        /// <param name="partInvalidFilter">Filtres des pièces invalides</param>
        private static string GetPartComment(string partName, FilterStringList partInvalidFilter = null)
        {
            // The banner is built by concatenation, with every line ending in Environment.NewLine;
            // it opens with "(***" and closes with "***)", so the whole text forms one
            // parenthesized block.
            var comment = "";

            // En tete.
            comment += "(**********************************************************"+Environment.NewLine;
            comment += "" + Environment.NewLine;
            comment += "" + Environment.NewLine;
            comment += "" + Environment.NewLine;
            comment += "PIECE :" + partName + Environment.NewLine;
            comment += "" + Environment.NewLine;
            comment += "" + Environment.NewLine;
            comment += "Piece cochees avec les categories exclues : " + Environment.NewLine;

            // The check states and excluded categories are written only when part checking is
            // enabled.
            if (Param.PartChecking)
            {
                // Each excluded category is cast to char and quoted, so categories 65 and 66 would
                // appear as "A", "B".
                string exCats = string.Join(", ", Project_Row.ExcludedCategoryForPartChecking.Select(p=>"\""+((char) p)+ "\""));
                string plIts ;
                // When unchecked parts are exported, the state none is listed after valid and
                // unChecked; states are written as their integer enum values, not their names.
                if(Param.ExportUncheckedPart)
                    plIts = string.Join(", ",new[]{((int)PartCheckState.valid),((int)(PartCheckState.unChecked)),((int)PartCheckState.none),});
                else 
                    plIts = string.Join(", ",new[]{((int)PartCheckState.valid),((int)(PartCheckState.unChecked)),});
                  
                comment += "Etat de "+plIts+" avec categories différentes de "+exCats+ Environment.NewLine;
            }

            // Pièces invalides.
            if (Param.bPhase)
            {
                // The Multi-mousse line is added only when a filter mentions Subphase=1 or
                // Subphase <> 0; a null filter list goes to the else branch.
                if (partInvalidFilter != null && partInvalidFilter.Any(e => e.Contains("[Subphase=1]")||e.Contains("[Subphase <> 0]")))
                {
                    var invalidWithout = new FilterStringList();
                    // Filters containing Subphase=2 or Subphase=0 are copied into a new list,
                    // whose string conversion supplies the text of the Multi-mousse line.
                    invalidWithout.InsertRange(0, partInvalidFilter.FindAll(e => e.Contains("[Subphase=2]")||e.Contains("[Subphase=0]")));
                    comment += "Multi-mousse:"
                       + (string)invalidWithout
                       + Environment.NewLine;
                    comment += "Verification suivant les filtres: "
                               + Environment.NewLine;
                }
                else
                {
                    // Both branches write the same heading, so the only difference between them is
                    // the Multi-mousse line.
                    comment += "Verification suivant les filtres: "
                               + Environment.NewLine;
                }
            }
            // fin
            comment += "***********************************************************)"+Environment.NewLine;
            
            return comment;
        }

        /// <summary>
        /// Récupère le prochain nom de pièce pour un préfixe.
        /// </summary>
        public static string GetNextPartNameForPrefix(int comId, string prefix, ConnectionFlavorBase connection = null)
        {
            DbCommand command;
            // Without a connection argument, the default connection runs the query.
            if(connection==null)
                connection = ConnexionManager.Default;

            string strSql = "Plm.Part_GetNextPartNameForPrefix.sql";
            command = connection.GetCommand(strSql);

            connection.AddIntParameter(command,"@COM_ID",comId);
            connection.AddStringParameter(command,"@PartPrefix",prefix);

            // The script's single scalar result is returned as the part name text.
            return connection.ExecDbCommandScalar(command).ToString();
        }

        private static DbCommand GetUpdateCommand()
        {
            //Création de la commande
            DbCommand command = ConnexionManager.Default.GetCommand("Plm.Part_Update.sql");

            //Paramétrage type
            command.CommandType = System.Data.CommandType.StoredProcedure;

            //Ajout des paramètres
            ConnexionManager.Default.AddParameter(
                command, "@original_Com_ID", DbType.Int32, 
                "Com_ID", DataRowVersion.Original);
            // assemblyId and drawingId are the class's values at the moment the command is built,
            // not when it runs.
            ConnexionManager.Default.AddParameter(
                command, "@AS_ID", DbType.Int32, assemblyId);
            ConnexionManager.Default.AddParameter(
                command, "@AssId", DbType.Int32, drawingId);
            ConnexionManager.Default.AddBooleanParameter(
                command, "@bHasRevision", Param.GestionRevision);
            ConnexionManager.Default.AddParameter(
                command, "@UserID", DbType.Int32, CurrentUser.ID);
                
            return command;
        }

        /// <summary>
        /// Builds the delete command without executing it; the caller decides when to run it.
        /// </summary>
        public static DbCommand GetDeleteCommand(int dwgId, int assId, int pceId, bool deleteUnusedPart)
        {
            DbCommand command = ConnexionManager.Default.GetCommand("Plm.Part_Delete.sql");

            //Paramétrage type
            command.CommandType = System.Data.CommandType.StoredProcedure;

            ConnexionManager.Default.AddIntParameter(command, "@Pce_ID", pceId);
            ConnexionManager.Default.AddIntParameter(command, "@AssId", assId);
            ConnexionManager.Default.AddIntParameter(command, "@DwgID", dwgId);
            // The delete-unused flag is sent as the integer 1 or 0 through the PlmMain connection,
            // while the other parameters go through Default.
            ConnexionManager.PlmMain.AddIntParameter(command, "@DeleteUnusedParts", deleteUnusedPart ? 1 : 0);
            ConnexionManager.Default.AddBooleanParameter(command, "@bHasRevision", Param.GestionRevision);
            ConnexionManager.Default.AddParameter(command, "@UserID", DbType.Int32, CurrentUser.ID);

            return command;
        }

        private static DbCommand GetInsertCommand()
        {
            DbCommand command;
            string strSql = "";

            strSql = strSql + "Plm.Part_InsertHeader.sql" + Environment.NewLine;

            command = ConnexionManager.Default.GetCommand(strSql);
            // @Com_ID is bound to the original version of the Com_ID column, so each row being
            // processed supplies its value.
            ConnexionManager.Default.AddParameter(command,"@Com_ID", DbType.Int32, "Com_ID", DataRowVersion.Original);

            return command;
        }

        /// <summary>
        /// Exécute la commande d'update des graphs d'une pièce.
        /// </summary>
        /// <param name="comId">Id de la pièce</param>
        public static void SetPartGraphicsUpdate(int comId)
        {
            DbCommand command;

            string strSql = "Plm.Part_UpdatePartGraphics.sql";
            // Unlike the other methods, this one always uses the PlmMain connection and runs the
            // update at once, returning nothing.
            command = ConnexionManager.PlmMain.GetCommand(strSql);
            ConnexionManager.PlmMain.AddParameter(command,"@Com_ID", DbType.Int32, comId);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(command);
        }
    }
}
