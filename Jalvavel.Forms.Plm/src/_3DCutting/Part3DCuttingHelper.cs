using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Dstv.Export;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Nestdet;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm._3DCutting {
    internal class Part3DCuttingHelper {
        /// <summary>
        /// Génération du fichier 3D.
        /// 
        ///		1	-	Le fichier a été généré correctement
        ///		-1	-	Le fichier n'a pas été généré correctement
        /// </summary>
        /// <param name="nestDetRow">Part nesting</param>
        /// <param name="fileName">Nom du fichier</param>
        /// <param name="wsToolingList">Filtre sur les types d'usinage.</param>
        /// <returns></returns>
        internal static int GenerateDSTVFile(Nestdet_Row nestDetRow, string fileName, List<Usinage> wsToolingList = null)
        {
            // Stays -1 unless the file is written. Both a missing Cam3D and any exception leave it
            // at -1.
            int retour = -1;

            try {
                DstvExportOptions dstvExportOptions = new DstvExportOptions();
                // On désactive les marquages.
                dstvExportOptions.Toolings.Scribings.Enabled = false;
                dstvExportOptions.Toolings.Markings.Enabled = false;
                dstvExportOptions.Toolings.Holes.Enabled = false;
                dstvExportOptions.Toolings.Copes.Enabled = false;

                // A null list keeps copes, holes, markings and scribings off. Any non-null list,
                // even an empty one, turns them on. Each type in the list is then switched off. Cuts are never turned on here,
                // so they keep the DstvExportOptions default unless Coupe is listed.
                bool enaUsinage = wsToolingList != null;
                if(enaUsinage) { // On active les usinages par défaut
                    dstvExportOptions.Toolings.Copes.Enabled = enaUsinage;
                    dstvExportOptions.Toolings.Holes.Enabled = enaUsinage;
                    dstvExportOptions.Toolings.Markings.Enabled = enaUsinage;
                    dstvExportOptions.Toolings.Scribings.Enabled = enaUsinage;
                    // Duplicates in the list are harmless, because each case only sets its flag to
                    // false.
                    foreach (Usinage usiType in wsToolingList) {
                        switch(usiType) {
                            case Usinage.Coupe:
                                dstvExportOptions.Toolings.Cuts.Enabled = false;
                                break;
                            case Usinage.Percage:
                                dstvExportOptions.Toolings.Holes.Enabled = false;
                                break;
                            case Usinage.Grugeage:
                                dstvExportOptions.Toolings.Copes.Enabled = false;
                                break;
                            case Usinage.Marquage:
                                dstvExportOptions.Toolings.Markings.Enabled = false;
                                break;
                            case Usinage.Scribing:
                                dstvExportOptions.Toolings.Scribings.Enabled = false;
                                break;
                        }
                    }
                }

                // The rename and the export work on the result of Clone(), not on the model
                // returned by GetCam3D.
                Cam3D cloneCam3d = nestDetRow.GetManager().GetCam3D(Cam3DUpdateLevel.Toolings)?.Clone() as Cam3D;
                // Without a model, no file is written and nothing is shown to the user. The method
                // returns -1.
                if(cloneCam3d != null) {
                    Profiles pRF = cloneCam3d?.BaseData?.GetItemByType(ItemType.Profile) as Profiles;
                    if(pRF != null) {
                        Profile prfItem = pRF.FindByName(nestDetRow.PRF_NAM.ToString());
                        if(prfItem != null) {
                            if(!string.IsNullOrEmpty(prfItem.Name)) {
                                // "HE" is replaced before "H ". For example, "HEA 200" becomes
                                // "IPEA 200", and "H 200" becomes "IPE200" because the space is
                                // consumed.
                                prfItem.Name = prfItem.Name.Replace("HE", "IPE").Replace("H ", "IPE");
                            }
                        }
                    }
                    DstvFile dst = DstvConverter.ToDstvFile(cloneCam3d, dstvExportOptions);
                    dst.WriteTo(fileName);
                    dst.CloseFile();
                    retour = 1;
                }
            }
            catch(System.Exception ex) {
                // The error is shown to the user, and the method returns -1.
                MessageBox.Show(ex);
            }

            return retour;
        }
    }
}
