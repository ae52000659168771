/*
 * Merges CAM records into the import data, one record at a time: typologies, materials and
 * paintings go into collections on the shared `import` object, and drawings and assemblies go into
 * the collections of a given Project_Import. Each helper skips a blank code, builds a key object
 * and looks it up with IndexOf, so matching depends on the equality of the *_Import types.
 * SetWithCam is called on a record only when it is inserted, or for a drawing that already exists
 * with BOO_BOLT equal to 1. A drawing or assembly that gets filled then passes its material,
 * treatment, painting and category codes on to the matching helpers, so those collections fill as
 * a side effect. _manageAbtTol is a separate step over a whole project that gives guid weld
 * records an order number and can add tooling steps and weld copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using NormeLin.Base;
using Jalvavel.Processes.Plm.Import.Objects;

namespace Jalvavel.Processes.Plm.Import
{
    public partial class CamProjectImportManager : FileProjectImportManager
    {
        /// <summary>
        /// Adds a typology only the first time its name is seen. A name that is empty or only
        /// whitespace is ignored, and a null name throws at Trim.
        /// </summary>
        private void _manageTypology(string sTypNam, CCam objCam)
        {
            if (sTypNam.Trim() != "")
            {
                // Controllo se la tipologia è già importata
                Typology_Import objTyp = new Typology_Import(sTypNam);

                // SetWithCam runs only on insertion, so later CAM records with an already known
                // typology leave the stored values unchanged.
                if (import.BradavanTypologies.IndexOf(objTyp) < 0)
                {
                    // Inseriamo la tipologia
                    objTyp.SetWithCam(objCam);
                    import.BradavanTypologies.Add(objTyp);
                }
            }
        }

        /// <summary>
        /// Adds or refreshes one drawing of the project, keyed by assembly code and drawing code,
        /// and then registers the drawing's material, treatment, painting and category. A blank
        /// drawing code does nothing, and a null code throws at Trim.
        /// </summary>
        private void _manageDrawing(Project_Import objProject, string sAsnCod, string sDwgCod, CCam objCam)
        {
            if (sDwgCod.Trim() != "")
            {
                // Definizione di un nuovo elemento di importazione di tipo Disegno (Drawing_Import)
                Drawing_Import objNewDrw = new Drawing_Import(sAsnCod, sDwgCod);

                // Controllo se il disegno è già importato
                int iDrwFnd = objProject.BradavanDrawing.IndexOf(objNewDrw);

                // A new drawing is always filled. An existing one is filled only in the case
                // tested just below.
                bool bSetDrawing = iDrwFnd < 0;
                // Un disegno già importato viene aggiornato solo se BOO_BOLT vale 1
                if (!bSetDrawing && objProject.BradavanDrawing[iDrwFnd].BOO_BOLT == 1)
                {
                    // Example: the key is found at index 3 and that record has BOO_BOLT 1, so the
                    // stored record itself is refreshed and written back at index 3. If BOO_BOLT
                    // is 0 nothing happens, and the four helper calls below are skipped too.
                    bSetDrawing = true;
                    objNewDrw = objProject.BradavanDrawing[iDrwFnd];
                }


                // Valorizzazione dell'elemento dedicato all'impiombatura del disegno
                if (bSetDrawing)
                {
                    // The material, treatment, painting and category codes passed below are read
                    // from the record after SetWithCam has run on it.
                    objNewDrw.SetWithCam(objCam);
                    // A negative index means the drawing was not found, so it is appended.
                    // Otherwise the slot it came from is overwritten.
                    if (iDrwFnd < 0)
                        objProject.BradavanDrawing.Add(objNewDrw);
                    else
                        objProject.BradavanDrawing[iDrwFnd] = objNewDrw;

                    // Definizione del materiale
                    _manageMaterial(objNewDrw.DWG_MAT, objCam);

                    // Definizione del trattamento
                    AddTreatment(objNewDrw.DWG_TRT, objCam);

                    // Definizione della pittura
                    _managePainting(objNewDrw.DWG_PNT, objCam);

                    // Definizione della categoria
                    AddCategorie(objNewDrw.DWG_CAT, objCam, Category_Import.CategoryDestination.Drawing);
                }


            }
        }

        /// <summary>
        /// Adds an assembly to the project, or adds one more part code to an assembly already
        /// there. A blank assembly code does nothing.
        /// </summary>
        private void _manageAssembly(Project_Import objProject, string sComNam, string sAsnCod, string sPceCod, CCam objCam)
        {
            // Example: assembly A1 arrives first with part P1, so a new record with Part [P1] is
            // filled, added, and its material, treatment, painting and category are registered. A1
            // with P2 then gives Part [P1, P2] and nothing else. A1 with P1 again changes nothing,
            // because duplicate part codes are not added.
            if (sAsnCod.Trim() != "")
            {
                // Definizione di un nuovo elemento di importazione di tipo Assembly (Assembly_Import)
                Assembly_Import objNewAss = new Assembly_Import(sComNam, sAsnCod, false);

                // Controllo se l'assieme è già importato
                int iAssFnd = objProject.BradavanAssembly.IndexOf(objNewAss);

                // Valorizzazione dell'elemento dedicato all'impiombatura dell'assieme
                if (iAssFnd >= 0)
                {
                    // L'assieme è stato già inserito ma ricaricato l'elemento per assemblarci anche il Part
                    objNewAss = objProject.BradavanAssembly[iAssFnd];

                    // Aggiunta del pezzo all'assieme se non già presente
                    if (objProject.BradavanAssembly[iAssFnd].Part.Contains(sPceCod) == false)
                        objProject.BradavanAssembly[iAssFnd].Part.Add(sPceCod);
                }
                else
                {
                    // Valorizzazione dell'elemento dedicato all'impiombatura dell'albero di assemblammento
                    objNewAss.SetWithCam(objCam);

                    // Aggiunta del pezzo all'assieme
                    objNewAss.Part.Add(sPceCod);

                    // Inserimento dell'assieme all'interno della collezione dedicata
                    objProject.BradavanAssembly.Add(objNewAss);

                    // Definizione del materiale
                    _manageMaterial(objNewAss.ASS_MAT, objCam);

                    // Definizione del trattamento
                    AddTreatment(objNewAss.ASS_TRT, objCam);

                    // Definizione della pittura
                    _managePainting(objNewAss.ASS_PNT, objCam);

                    // Definizione della categoria
                    AddCategorie(objNewAss.ASS_CAT, objCam, Category_Import.CategoryDestination.Assembly);
                }
            }
        }

        /// <summary>
        /// Gives each weld in BradavanAssWeldGuidToSort an order number (AbtOrd), either by reusing one
        /// or by adding a new tooling step. The method returns without change on a null job or on
        /// null or empty weld lists.
        /// </summary>
        private void _manageAbtTol(Project_Import job)
        {


            // Each guard below ends the method before any list is touched.
            if (job == null)
                return;

            if (job.BradavanAssWeld == null)
                return;

            // This check also keeps the Max over BradavanAssWeld further down from running on an
            // empty sequence, which would throw.
            if (job.BradavanAssWeld.Count <= 0)
                return;

            
            // The method does nothing unless BradavanAssWeldGuid already holds at least one
            // record.
            if (job.BradavanAssWeldGuid == null)
                return;

            if (job.BradavanAssWeldGuid.Count <= 0)
                return;

            // When Param.GestionGuid is off, the whole order step is skipped.
            if (Param.GestionGuid == false)   //GUID
                return;
                    

            if (job.BradavanAssWeldGuidToSort == null)
                return;
            if (job.BradavanAssWeldGuidToSort.Count <= 0)
                return;

            // BradavanAssWeldGuid and BradavanAssWeld can grow inside this loop. Both are searched
            // again on each iteration, so a later weld sees the orders and copies added for an
            // earlier one.
            foreach(Jalvavel.Processes.Plm.Import.Objects.AssemblyWeld_Guid_Import weldGuid in job.BradavanAssWeldGuidToSort)
            {
                // Only records still at -1 (no order yet) are processed, and each needs all three
                // guids to be set.
                if (weldGuid.AbtOrd == -1)
                {

                    if (string.IsNullOrEmpty(weldGuid.AssGuid) == false)
                    {

                        if (string.IsNullOrEmpty(weldGuid.PceGuid) == false)
                        {

                            if (string.IsNullOrEmpty(weldGuid.SecondaryPartGuid) == false)
                            {

                                if (job.BradavanKeyDwgItem != null)
                                {

                                    // The weld's assembly name must appear in the ';'-separated
                                    // ASS_NAM list of at least one key drawing item, or the weld
                                    // is skipped.
                                    if (job.BradavanKeyDwgItem.Count > 0)
                                    {

                                        //cerco il cad secondario
                                        if (job.BradavanKeyDwgItem.Where(x => x.ASS_NAM.Split(';').Contains(weldGuid.AssNam)).FirstOrDefault() != null)
                                        {

                                            if (job.BradavanKeyAssItem != null)
                                            {

                                                if (job.BradavanKeyAssItem.Count > 0)
                                                {

                                                    //cerco il componente principale
                                                    KeyAss_Item_Import mainKeyassItem = job.BradavanKeyAssItem.Where(x => x.PCE_GUID.Contains(weldGuid.PceGuid)).FirstOrDefault();

                                                    // mainKeyassItem is the first key assembly item
                                                    // whose PCE_GUID contains the weld's main part guid.
                                                    // If there is none, the weld stays at -1.
                                                    if (mainKeyassItem != null)
                                                    {



                                                        //posizione del pezzo principale
                                                        int mainKeyassGuid = mainKeyassItem.PCE_GUID.IndexOf(weldGuid.PceGuid);

                                                        // The secondary part is looked up the same way, and
                                                        // again only the first matching item is used.
                                                        KeyAss_Item_Import secondaryKeyassItem = job.BradavanKeyAssItem.Where(x => x.PCE_GUID.Contains(weldGuid.SecondaryPartGuid)).FirstOrDefault();

                                                        if (secondaryKeyassItem != null)
                                                        {

                                                            //cerco componente secondario
                                                            int secondaryKeyassGuid = secondaryKeyassItem.PCE_GUID.IndexOf(weldGuid.SecondaryPartGuid);

                                                            // These checks skip the weld and move on to the next
                                                            // record of the outer loop.
                                                            if (mainKeyassGuid < 0)
                                                                continue;

                                                            if (secondaryKeyassGuid < 0)
                                                                continue;



                                                            // Candidate welds are all records of the same
                                                            // assembly name, including copies added earlier by
                                                            // this method.
                                                            List<AssemblyWeld_Import> assWeld = job.BradavanAssWeld.Where(x => x.AssNam == weldGuid.AssNam).ToList();

                                                            if (assWeld != null)
                                                            {

                                                                if (assWeld.Count > 0)
                                                                {

                                                                    // -1 means no order found yet. It stays -1 if no
                                                                    // candidate passes all the tests below.
                                                                    int abtOrd = -1;

                                                                    // A candidate qualifies only if its assembly, main
                                                                    // part and secondary part guids all differ from the
                                                                    // weld's. Its main part must also sit in the same
                                                                    // main key item at another position, and its
                                                                    // secondary part in the same secondary key item at
                                                                    // another position.
                                                                    foreach (Jalvavel.Processes.Plm.Import.Objects.AssemblyWeld_Import w in assWeld)
                                                                    {

                                                                        if (w.AssGuid != weldGuid.AssGuid)
                                                                        {
                                                                            if (w.PceGuid != weldGuid.PceGuid)
                                                                            {
                                                                                if (w.SecondaryPartGuid != weldGuid.SecondaryPartGuid)
                                                                                {
                                                                                    if (mainKeyassItem.PCE_GUID.Contains(w.PceGuid))
                                                                                    {
                                                                                        if (mainKeyassItem.PCE_GUID.IndexOf(w.PceGuid) != mainKeyassGuid)
                                                                                        {

                                                                                            if (secondaryKeyassItem.PCE_GUID.Contains(w.SecondaryPartGuid))
                                                                                            {

                                                                                                if (secondaryKeyassItem.PCE_GUID.IndexOf(w.SecondaryPartGuid) != secondaryKeyassGuid)
                                                                                                {
                                                                                                    // The candidate's order is taken as is, and the
                                                                                                    // check below decides whether to keep it.
                                                                                                    abtOrd = w.AbtOrd;

                                                                                                    // If BradavanAssWeldGuid has become null or empty,
                                                                                                    // the order just taken is kept without the
                                                                                                    // uniqueness check.
                                                                                                    if (job.BradavanAssWeldGuid == null)
                                                                                                        break;

                                                                                                    if (job.BradavanAssWeldGuid.Count <= 0)
                                                                                                        break;

                                                                                                    // Any order already used by a record in
                                                                                                    // BradavanAssWeldGuid is dropped and the search goes on.
                                                                                                    // So two guid welds never share an order taken from
                                                                                                    // this loop.
                                                                                                    if (job.BradavanAssWeldGuid.Where(x => x.AbtOrd == abtOrd).FirstOrDefault() != null)
                                                                                                    {
                                                                                                        abtOrd = -1;
                                                                                                    }
                                                                                                    else
                                                                                                        break;

                                                                                                }




                                                                                            }
                                                                                        }
                                                                                    }


                                                                                }


                                                                            }

                                                                        }



                                                                    }


                                                                    // No reusable order was found, so a new one one
                                                                    // higher than the highest in use may be created.
                                                                    if (abtOrd == -1)
                                                                    {

                                                                        // A new order is made only if this assembly has a
                                                                        // weld still at -1. That weld is copied and not
                                                                        // changed, so the next weld of the same assembly may
                                                                        // copy it again.
                                                                        AssemblyWeld_Import assweld = assWeld.Where(w => w.AbtOrd == -1).FirstOrDefault();

                                                                        if (assweld != null)
                                                                        {
                                                                            // Example: if the orders in BradavanAssWeld run from
                                                                            // 0 to 4, maxOrd is 4 and the new order is 5.
                                                                            // Because the copy below is added to
                                                                            // BradavanAssWeld, the next new order becomes 6.
                                                                            int maxOrd = job.BradavanAssWeld.Max(w => w.AbtOrd);

                                                                            abtOrd = maxOrd + 1;

                                                                            // Each new order adds a tooling step with the same
                                                                            // commessa and assembly name as the weld, so every
                                                                            // order has a matching step in BradavanAssBlockTooling.
                                                                            Assembly_Block_Tooling_Import nuovoBarileAfter = new Assembly_Block_Tooling_Import(assweld.ComNam, assweld.AssNam);
                                                                            nuovoBarileAfter.ABT_ORD = maxOrd + 1;
                                                                            nuovoBarileAfter.ABT_TYPE = 11;
                                                                            nuovoBarileAfter.ABT_ORI = 2;

                                                                            job.BradavanAssBlockTooling.Add(nuovoBarileAfter);

                                                                            // The copy is what carries the new order in
                                                                            // BradavanAssWeld, while the original record keeps
                                                                            // -1.
                                                                            AssemblyWeld_Import assweldCopy = (AssemblyWeld_Import)assweld.Clone();

                                                                            assweldCopy.AbtOrd = maxOrd + 1;

                                                                            job.BradavanAssWeld.Add(assweldCopy);
                                                                        }
                                                                    }


                                                                    // Only records that received an order are added to
                                                                    // BradavanAssWeldGuid. Later iterations check that list
                                                                    // to avoid giving out the same order twice.
                                                                    if (abtOrd >= 0)
                                                                    {



                                                                        // The guid record gets its order and goes into
                                                                        // BradavanAssWeld's guid list. From then on the
                                                                        // reuse check above treats that order as taken.
                                                                        weldGuid.AbtOrd = abtOrd;
                                                                        job.BradavanAssWeldGuid.Add(weldGuid);
                                                                    }



                                                                }



                                                            }


                                                        }


                                                    }


                                                }

                                            }




                                        }


                                    }

                                }



                            }

                        }

                    }

                }

            }
        }


        /// <summary>
        /// Adds a material only the first time its code is seen, and fills it from the CAM record
        /// only then. A blank code is ignored, and a null code throws at Trim.
        /// </summary>
        private void _manageMaterial(string sMatCod, CCam objCam)
        {
            if (sMatCod.Trim() != "")
            {
                // Controllo se il materiale è già importato
                Material_Import objMat = new Material_Import(sMatCod);

                // A material already in the collection is not updated by later CAM records.
                if (import.BradavanMaterial.IndexOf(objMat) < 0)
                {
                    // Inseriamo il materiale
                    objMat.SetWithCam(objCam);
                    import.BradavanMaterial.Add(objMat);
                }
            }
        }

        /// <summary>
        /// Adds a painting only the first time its code is seen, and fills it from the CAM record
        /// only then. A blank code is ignored, and a null code throws at Trim.
        /// </summary>
        private void _managePainting(string sPntCod, CCam objCam)
        {
            if (sPntCod.Trim() != "")
            {
                // Controllo se la pittura è già importata
                Painting_Import objPnt = new Painting_Import(sPntCod);

                if (import.BradavanPainting.IndexOf(objPnt) < 0)
                {
                    // Inseriamo la pittura
                    objPnt.SetWithCam(objCam);
                    import.BradavanPainting.Add(objPnt);
                }
            }
        }
    }
}
