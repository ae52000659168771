using System;
using ValvoNia.Base;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
    {
        /// <summary>
		/// Remplit la table Bridador_JobDet.
		/// </summary>
		/// <param name="jobDet">Représente un objet JobDet</param>
		/// <param name="bridador_JobDet_Tab">Représente une table de données</param>
		/// <param name="bridador_JobDet_Row">Représente une ligne de données</param>
		/// <param name="jobNumber">Représente l'identifiant du chantier</param>
		/// <param name="drawingNumber">Représente l'identifiant du dessin</param>
		/// <param name="assemblyNumber">Représente l'identifiant du montage</param>
		/// <param name="partNumber">Représente l'identifiant de la pièce</param>
		private void Fill(Jalvavel.Processes.Plm.Import.Objects.JobDet_Import jobDet, NormeLin.Plm.Import.Bridador_JobDet.Bridador_JobDet_Table bridador_JobDet_Tab, NormeLin.Plm.Import.Bridador_JobDet.Bridador_JobDet_Row bridador_JobDet_Row, int id, int jobNumber, int drawingNumber, int assemblyNumber, int partNumber)
        {
            // On récupère simplement les informations nécessaires pour pouvoir
            // créer les pièces, les assemblages et les dessins.
            bridador_JobDet_Row.BRIDADOR_ID = noImport;
            bridador_JobDet_Row.JOB_NAM = jobDet.JOB_NAM;
            bridador_JobDet_Row.COM_NAM = jobDet.COM_NAM;
            bridador_JobDet_Row.DWG_NAM = jobDet.DWG_NAM;
            bridador_JobDet_Row.ASS_NAM = jobDet.ASS_NAM;
            bridador_JobDet_Row.PCE_NAM = jobDet.PCE_NAM;
            // SetInRow runs after the named columns are copied. Any column it also writes ends up
            // with its value, not the one copied above.
            jobDet.SetInRow(bridador_JobDet_Row);
            // An id of zero or less means no link, so the column gets DBNull instead of a number.
            // For example, assemblyNumber 0 stores a null ASS_ID, and 12 stores 12.
            if (assemblyNumber > 0)
            {
                bridador_JobDet_Row.ASS_ID = assemblyNumber;
            }
            else
            {
                bridador_JobDet_Row.ASS_ID = DBNull.Value;
            }
            if (partNumber > 0)
            {
                bridador_JobDet_Row.PCE_ID = partNumber;
            }
            else
            {
                bridador_JobDet_Row.PCE_ID = DBNull.Value;
            }
            // ASS_ID and PCE_ID are set before the row goes to NewRow, but JOB_ID and DWG_ID are
            // set after it. Moving NewRow changes which of these ids the row holds when that call
            // runs.
            bridador_JobDet_Tab.NewRow(bridador_JobDet_Row);
            // Same rule as above. A jobNumber of zero or less leaves JOB_ID null.
            if (jobNumber > 0)
            {
                bridador_JobDet_Row.JOB_ID = jobNumber;
            }
            else
            {
                bridador_JobDet_Row.JOB_ID = DBNull.Value;
            }
            if (drawingNumber > 0)
            {
                bridador_JobDet_Row.DWG_ID = drawingNumber;
            }
            else
            {
                bridador_JobDet_Row.DWG_ID = DBNull.Value;
            }
        }

        /// <summary>
		/// Remplit la table Bridador_KeyDwg.
		/// </summary>
		/// <param name="keyDwg">Représente un objet KeyDwg</param>
		/// <param name="bridador_KeyDwg_Tab">Représente une table de données</param>
		/// <param name="bridador_KeyDwg_Row">Représente une ligne de données</param>
		private void Fill(Jalvavel.Processes.Plm.Import.Objects.KeyDwg_Import keyDwg, NormeLin.Plm.Import.Bridador_KeyDwg.Bridador_KeyDwg_Table bridador_KeyDwg_Tab, NormeLin.Plm.Import.Bridador_KeyDwg.Bridador_KeyDwg_Row bridador_KeyDwg_Row)
        {
            // Information de la pièce à fabriquer.
            bridador_KeyDwg_Row.BRIDADOR_ID = noImport;
            bridador_KeyDwg_Row.DWG_NAM = keyDwg.DWG_NAM;
            bridador_KeyDwg_Row.ASS_NAM = keyDwg.ASS_NAM;
            bridador_KeyDwg_Row.COM_NAM = keyDwg.COM_NAM;
            bridador_KeyDwg_Row.BOO_BOLT = keyDwg.BOO_BOLT;
            keyDwg.SetInRow(bridador_KeyDwg_Row);
            bridador_KeyDwg_Tab.NewRow(bridador_KeyDwg_Row);

            // With revision tracking on, each component name is kept once in bradavanProjectUpdate. Names are
            // trimmed before the check and before adding, so " C1 " and "C1" count as the same
            // entry.
            if (Param.GestionRevision)
            {
                // The IndexOf check is done on the trimmed text. This keeps bradavanProjectUpdate free of duplicates
                // whichever Fill sees the name first.
                if (bradavanProjectUpdate.IndexOf(bridador_KeyDwg_Row.COM_NAM.ToString().Trim()) == -1)
                {
                    bradavanProjectUpdate.Add(bridador_KeyDwg_Row.COM_NAM.ToString().Trim());
                }
            }
        }

        /// <summary>
		/// Remplit la table Bridador_Assembly.
		/// </summary>
		/// <param name="assemblyEitYM">Représente un montage</param>
		/// <param name="bridador_Assembly_Tab">Représente une table virtuelle du montage</param>
		/// <param name="bridador_Assembly_Row">Représente une ligne virtuelle du montage</param>
		/// <param name="drawingNumber">Représente l'identifiant du composant</param>
		private void Fill(Jalvavel.Processes.Plm.Import.Objects.Assembly_Import assemblyEitYM, NormeLin.Plm.Import.Bridador_Assembly.Bridador_Assembly_Table bridador_Assembly_Tab, NormeLin.Plm.Import.Bridador_Assembly.Bridador_Assembly_Row bridador_Assembly_Row, int drawingNumber)
        {
            // On récupère simplement les informations nécessaires pour pouvoir
            // créer les montages.
            bridador_Assembly_Row.BRIDADOR_ID = noImport;
            bridador_Assembly_Row.ASS_NAM = assemblyEitYM.ASS_NAM;
            bridador_Assembly_Row.COM_NAM = assemblyEitYM.COM_NAM;
            bridador_Assembly_Row.ASS_PRI_NAM = assemblyEitYM.ASS_PRI;
            bridador_Assembly_Row.BOO_BOLT = assemblyEitYM.BOO_BOLT;
            // ASS_CHK is stored as an int. Whatever type the import object uses is cast here.
            bridador_Assembly_Row.ASS_CHK = (int)assemblyEitYM.ASS_CHK;
            // SetInRow comes after the named columns. Any column it also writes overrides them.
            assemblyEitYM.SetInRow(bridador_Assembly_Row);
            // ApplyAssemblyValues runs after SetInRow and before NewRow. Anything it writes to the row is in place
            // when the row is added.
            ApplyAssemblyValues(assemblyEitYM, bridador_Assembly_Row, drawingNumber);

            // COM_ID is assigned only after NewRow has received the row.
            bridador_Assembly_Tab.NewRow(bridador_Assembly_Row);
            // A drawingNumber of zero or less stores a null COM_ID rather than the number.
            if (drawingNumber > 0)
            {
                bridador_Assembly_Row.COM_ID = drawingNumber;
            }
            else
            {
                bridador_Assembly_Row.COM_ID = DBNull.Value;
            }
            // This collects the same distinct trimmed component names as the other Fill methods.
            if (Param.GestionRevision)
            {
                if (bradavanProjectUpdate.IndexOf(bridador_Assembly_Row.COM_NAM.ToString().Trim()) == -1)
                {
                    bradavanProjectUpdate.Add(bridador_Assembly_Row.COM_NAM.ToString().Trim());
                }
            }
        }

        /// <summary>
		/// Remplit la table Bridador_KeyAss.
		/// </summary>
		/// <param name="keyAss">Représente un objet KeyAss</param>
		/// <param name="bridador_KeyAss_Tab">Représente une table de données</param>
		/// <param name="bridador_KeyAss_Row">Représente une ligne de données</param>
		private void Fill(Jalvavel.Processes.Plm.Import.Objects.KeyAss_Import keyAss, NormeLin.Plm.Import.Bridador_KeyAss.Bridador_KeyAss_Table bridador_KeyAss_Tab, NormeLin.Plm.Import.Bridador_KeyAss.Bridador_KeyAss_Row bridador_KeyAss_Row)
        {
            // Montage du chantier.
            bridador_KeyAss_Row.BRIDADOR_ID = noImport;
            bridador_KeyAss_Row.PCE_NAM = keyAss.PCE_NAM;
            bridador_KeyAss_Row.ASS_NAM = keyAss.ASS_NAM;
            bridador_KeyAss_Row.COM_NAM = keyAss.COM_NAM;
            bridador_KeyAss_Row.BOO_BOLT = keyAss.BOO_BOLT;
            keyAss.SetInRow(bridador_KeyAss_Row);
            bridador_KeyAss_Tab.NewRow(bridador_KeyAss_Row);

            // Key assembly rows add their trimmed component name to the same list as drawings and
            // assemblies.
            if (Param.GestionRevision)
            {
                if (bradavanProjectUpdate.IndexOf(bridador_KeyAss_Row.COM_NAM.ToString().Trim()) == -1)
                {
                    bradavanProjectUpdate.Add(bridador_KeyAss_Row.COM_NAM.ToString().Trim());
                }
            }
        }

        /// <summary>
		/// Remplit la table Bridador_Drawing.
		/// </summary>
		/// <param name="drawing">Représente un dessin et ses différents chapitres</param>
		/// <param name="bridador_Drawing_Tab">Représente une table de données</param>
		/// <param name="bridador_Drawing_Row">Représente une ligne de données</param>
		/// <param name="partNumber">Représente l'identifiant du composant</param>
		private void Fill(Jalvavel.Processes.Plm.Import.Objects.Drawing_Import drawing, NormeLin.Plm.Import.Bridador_Drawing.Bridador_Drawing_Table bridador_Drawing_Tab, NormeLin.Plm.Import.Bridador_Drawing.Bridador_Drawing_Row bridador_Drawing_Row, int partNumber)
        {
            // On récupère simplement les informations nécessaires pour pouvoir
            // créer les dessins.
            bridador_Drawing_Row.BRIDADOR_ID = noImport;
            bridador_Drawing_Row.DWG_NAM = drawing.DWG_NAM;
            bridador_Drawing_Row.COM_NAM = drawing.COM_NAM;
            drawing.SetInRow(bridador_Drawing_Row);
            // __fillDrawingForeignKeyValues runs after SetInRow and before NewRow. What it writes wins over SetInRow for
            // shared columns.
            __fillDrawingForeignKeyValues(drawing, bridador_Drawing_Row);

            bridador_Drawing_Tab.NewRow(bridador_Drawing_Row);
            // COM_ID is set after NewRow. A partNumber of zero or less gives DBNull.
            if (partNumber > 0)
            {
                bridador_Drawing_Row.COM_ID = partNumber;
            }
            else
            {
                bridador_Drawing_Row.COM_ID = DBNull.Value;
            }
            // This adds the drawing's trimmed component name to bradavanProjectUpdate only if it is not already
            // there.
            if (Param.GestionRevision)
            {
                if (bradavanProjectUpdate.IndexOf(bridador_Drawing_Row.COM_NAM.ToString().Trim()) == -1)
                {
                    bradavanProjectUpdate.Add(bridador_Drawing_Row.COM_NAM.ToString().Trim());
                }
            }
        }

        /// <summary>
        /// Remplit la table Bridador_PartTool.
        /// </summary>
        /// <param name="partToolRecipe">Représente un outil</param>
        /// <param name="partTool_Row">Représente une ligne de données</param>
        private void Fill(Jalvavel.Processes.Plm.Import.Objects.PartTool_Import partToolRecipe, NormeLin.Plm.PartTool.PartTool_Row partTool_Row, int partId, int tolId)
        {
            // A partId of zero or less leaves the part link null.
            if (partId > 0)
            {
                partTool_Row.PCE_ID = partId;
            }
            else
            {
                partTool_Row.PCE_ID = DBNull.Value;
            }
            // TOL_ID gets no positive check, unlike PCE_ID. A zero or negative tolId is stored as
            // given.
            partTool_Row.TOL_ID = tolId;
        }
    }
}
