/*
 * Starts a restitution import. It creates a new link row tagged with the current company and named
 * "Restitution", and deletes the restitution JSON file left in the temp directory by an earlier
 * run. It then opens the config-log dialog modally with that row and the selected zip files.
 */
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using NormeLin.Base.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ElnoRa;
using NormeLin;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Plm;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Base;
using System.IO;

namespace Jalvavel.Forms.Plm.Import.Objects
{
    public class Import
    {
        public Import()
        {
        }

        public void ImportRestitution(string[] bradavanZipFilesToRestore = null)
        {
            // Stays -1 and goes to the dialog as its import id; nothing in this method assigns it.
            int impId = -1;

            Link_Table linkTable = Link_Factory.GetById(-1);
            // The row takes its columns from the table found for id -1, and it is added to that
            // same table before the dialog receives it.
            Link_Row pLinkRow = new Link_Row(linkTable.GetTable());
            pLinkRow.CPY_ID = CurrentCompany.ID;
            pLinkRow.LNK_NAM = "Restitution";
            linkTable.NewRow(pLinkRow);

            // Suppression du fichier .json de restitution généré lors du précédent restitution
            string fileFullName = Variables.TempDirectory + Variables.RestitutionFileName;
            if (File.Exists(fileFullName))
            {
                File.Delete(fileFullName);
            }

            // This is the constructor that LinkManagerCam.Import also calls. Here the import
            // result is null, the zip files fill the fourth slot and the restitution flag is true.
            using (FormConfigLogManager formConfigLog = new FormConfigLogManager(impId, pLinkRow, null, bradavanZipFilesToRestore, true))
            
            {
                formConfigLog.Load();
                formConfigLog.ShowDialog();
            }

        }
    }
}
