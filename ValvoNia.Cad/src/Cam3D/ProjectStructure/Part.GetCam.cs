using System;
using Enums = ValvoNia.Base.Enums;
using System.Collections.Generic;
using System.Xml.Linq;

using devDept.Graphics;
using devDept.Eyeshot;
using devDept.Eyeshot.Translators;
using Newtonsoft.Json;

using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;

using ValvoNia.Cad.Cam3D.Toolings;


namespace ValvoNia.Cad.Cam3D.ProjectStructure{
    // Part ------------------------------------------------------------------
    public sealed partial class Part{

        


        // CADFILE -------------------------------------------------------

        public PartCam GetCam(){
            // Falls kein ItemCam3D vorhanden, return null
            if (ItemCam3D != null){
                // Alle Einträge überprüfen
                foreach (PartCam partCam in ItemCam3D.PartData.Cams){
                    // Wenn PartId == id, den Eintrag zurückgeben
                    if (partCam.PartId == this.id){
                        // The first entry with this part id wins. No entry is created when none
                        // matches.
                        return partCam;
                    }
                }
                // Falls kein Eintrag gefunden, returne null
                return null;
            }
            return null;
        }



        public PartCam SetCam(string camString){
            // Falls kein ItemCam3D vorhanden, return null
            if (ItemCam3D != null && id > -1){
                // Falls der String nicht leer ist
                if (!string.IsNullOrEmpty(camString)){
                    // Rufe den vorhandenen Eintrag mit GetCam() ab
                    PartCam actCam = GetCam();

                    // Falls ein Eintrag vorhanden ist, lösche ihn
                    if (actCam != null){
                        // The old entry is removed before the new one is added, so each part id
                        // keeps at most one PartCam. An empty camString returns null earlier and
                        // leaves the existing entry untouched.
                        ItemCam3D.PartData.Cams.Remove(actCam);
                    }

                    // Erzeuge den neuen Eintrag, und hänge ihn ein
                    actCam = new PartCam(this.id, camString);
                    // The replacement is appended, so the list order changes on every update.
                    ItemCam3D.PartData.Cams.Add(actCam);
                    
                    // returne den neuen Eintrag
                    return actCam;
                }
            }
            return null;
        }


        public PartCam GenerateCam(){
           string camString = string.Empty;

            // Any exception from the conversion is logged and ends in a null result, the same
            // as when createCam is false or the conversion returns null.
            try{
                // Versuche, die CAM-Datei zu erzeugen
                var cameraFile = ConvertTo(CadFileType.CAM, null);
                // The conversion runs even when createCam is false. The flag only decides whether
                // its result is used.
                if (cameraFile != null && createCam){
                    camString = cameraFile.ToString();
                }
            }
            catch (Exception ex){
                Log.WriteLog(ex, "GenerateCam: CAM conversion failed for part " + this.id, "", false);
            }

            // Falls camString nicht null oder leer
            if (!string.IsNullOrEmpty(camString)){
                // Übergebe den neuen String, und returne das Ergebnis von SetCam
                return SetCam(camString);
            }
            else{
                return null;
            }
        }



        // Part Error ----------------------------------------------------


        public PartErrors GetErrors(){
            if (ItemCam3D != null){
                foreach (PartErrors errors in ItemCam3D.PartData.Errors){
                    if (errors.PartId == this.id){
                        return errors;
                    }
                }
                // Unlike GetCam and GetCadFile, this getter creates and registers an empty entry
                // when none matches. A call to it changes PartData.
                PartErrors actErrors = new PartErrors(this.id);
                ItemCam3D.PartData.Errors.Add(actErrors);
                return actErrors;
            }
            return null;
        }

        public void AddError(PartError partError){
            // Ids below zero and null errors are ignored without notice. The entry is fetched or
            // created through GetErrors.
            if (ItemCam3D != null && id > -1 && partError != null){
                PartErrors actErrors = GetErrors();
                if (actErrors != null){
                    actErrors.Add(partError);
                }
            }
        }


        // Part Deformation ----------------------------------------------

        
        public PartDeformations GetDeformations(){
            if (ItemCam3D != null){
                foreach (PartDeformations deformations in ItemCam3D.PartData.Deformations){
                    if (deformations.PartId == this.id){
                        return deformations;
                    }
                }
                // Lookup alone creates an empty entry, as in GetErrors. Later calls then find this
                // entry instead of making another.
                PartDeformations actDeformations = new PartDeformations(this.id);
                ItemCam3D.PartData.Deformations.Add(actDeformations);
                return actDeformations;
            }
            return null;
        }

        public void AddDeformation(PartDeformation partDeformation){
            // Ids below zero and null deformations are ignored without notice.
            if (ItemCam3D != null && id > -1 && partDeformation != null){
                PartDeformations actDeformations = GetDeformations();
                if (actDeformations != null){
                    actDeformations.Add(partDeformation);
                }
            }
        }


        public void CreateDeformations(){
            // Erstellung der Verformung des Ausgangszustandes
            CreateUndeformedState();

            // Erstellung der Verformung des Zielzustandes
            CreateDeformedState();
        }


        public void CreateUndeformedState(){
            // Prüfe, ob es die Undeformed Verformung schon gibt
            PartDeformations actDeformations = GetDeformations();
            // Only an empty list gets the undeformed state, so it is always the first entry and is
            // never added twice. If any entry already exists, nothing is added, even when none of
            // them is Undeformed.
            if (actDeformations != null && actDeformations.Count == 0){
                PartDeformation actDeformation = new PartDeformation(PartDeformationState.Undeformed);
                // The deformation is registered before UpdateItems runs, and the deformed state
                // keeps the same order.
                AddDeformation(actDeformation);
                actDeformation.UpdateItems();
            }
        }



        public void CreateDeformedState(){
            // Erstellung der Verformung des Zielzustandes
            PartDeformations actDeformations = GetDeformations();
            // This needs at least one existing entry, so CreateDeformations must call
            // CreateUndeformedState first. Called alone on an empty list, it adds nothing.
            if (actDeformations != null && actDeformations.Count > 0){

                Profile profil = GetProfile();
                if (profil != null){

                    // Abkürzen der Profilkategorie
                    Enums.Profile_Category profCategorie = GetProfile().GetProfileCategory();

                    switch (profCategorie){
                        case Enums.Profile_Category.L:
                        case Enums.Profile_Category.U:
                        case Enums.Profile_Category.T:
                        case Enums.Profile_Category.C:
                            // The GetDeformedState() == null check stops a second Deformed entry
                            // when this runs again. L, U, T and C profiles without folds stay
                            // undeformed, and so do all other categories.
                            if (GetToolings().Folds != null && GetToolings().Folds.Count > 0 && GetDeformedState() == null){
                                PartDeformation actDeformation = new PartDeformation(PartDeformationState.Deformed);
                                AddDeformation(actDeformation);
                                actDeformation.UpdateItems();
                            } 
                            break;

                        default:
                            break;
                    }
                }
            }
        }


        public PartDeformation GetUndeformedState(){
            PartDeformations partDeformation = GetDeformations();
            // This returns the first Undeformed entry, or null if none exists. Nothing is created
            // other than what GetDeformations itself adds.
            if (partDeformation != null && partDeformation.Count > 0){
                foreach (PartDeformation actDeformation in partDeformation){
                    if (actDeformation.State == PartDeformationState.Undeformed){
                        return actDeformation;
                    }
                }
            }
            return null;
        }


        public PartDeformation GetDeformedState(){
            PartDeformations partDeformation = GetDeformations();
            if (partDeformation != null && partDeformation.Count > 0){
                foreach (PartDeformation actDeformation in partDeformation){
                    if (actDeformation.State == PartDeformationState.Deformed){
                        return actDeformation;
                    }
                }
            }
            return null;
        }


        public bool IsDeformed(){
            // This is true only when a Deformed entry exists. An undeformed state alone gives
            // false.
            return GetDeformedState() != null;
        }


        public bool HasValidDeformation(){
            PartDeformation deformedState = GetDeformedState();
            if (deformedState != null){
                // Without a deformed state the answer is false, even if the undeformed state
                // exists.
                return deformedState.IsValid();
            }
            return false;
        }
    



        // Helper ------------------------------------------------------------------------

        public PartCadFile GetCadFile(){
            // Falls kein ItemCam3D vorhanden, return null
            if (ItemCam3D != null){
                // Alle Einträge überprüfen
                foreach (PartCadFile partCadFile in ItemCam3D.PartData.CadFiles){
                    // Wenn PartId == id, den Eintrag zurückgeben
                    if (partCadFile.PartId == this.id){
                        // The first match is returned. No entry is created here, unlike GetErrors
                        // and GetDeformations.
                        return partCadFile;
                    }
                }
                // Falls kein Eintrag gefunden, returne null
                return null;
            }
            return null;
        }


        /// <summary>
        /// A call with only cadFile picks this overload over the ones with optional parameters, so
        /// the version is empty and the index is -1.
        /// </summary>
        public PartCadFile SetCadFile(ICadFile cadFile){
            return SetCadFile(cadFile, string.Empty, -1);
        }


        /// <summary>
        /// A call with cadFile and an int comes here. A string second argument goes to the
        /// three-parameter overload.
        /// </summary>
        public PartCadFile SetCadFile(ICadFile cadFile, int index = -1){
            return SetCadFile(cadFile, string.Empty, index);
        }


        public ValvoNia.Cad.Cam3D.PartData.PartCadFile SetCadFile(ICadFile cadFile, string version = "", int index = -1){
            // Falls kein ItemCam3D vorhanden, return null
            if (ItemCam3D != null && id > -1 && cadFile != null){
                // Prüfe, ob ein Dateityp gesetzt ist
                if (cadFile.FileType != default(CadFileType)){
                
                    // Rufe den vorhandenen Eintrag mit GetCadFile() ab
                    PartCadFile actCad = GetCadFile();

                    // Falls ein Eintrag vorhanden ist, lösche ihn
                    if (actCad != null){
                        // Remove, then add, keeps a single PartCadFile per part id. The new entry
                        // goes to the end of CadFiles.
                        ItemCam3D.PartData.CadFiles.Remove(actCad);
                    }

                    // Erzeuge den neuen Eintrag, und hänge ihn ein
                    actCad = new PartCadFile(this.id, cadFile, version, index);
                    ItemCam3D.PartData.CadFiles.Add(actCad);
                    
                    // returne den neuen Eintrag
                    return actCad;
                }
            }
            return null;
        }

    }
}
