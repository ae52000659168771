using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using Jalvavel.Processes.Plm.Import.Objects;

namespace Jalvavel.Processes.Plm.Import
{
    /// <summary>
    /// Routines of CamProjectImportManager that its main piece (RunImport) and pieces .ImportDstvCam/.SetFacetteMacro call and no piece holds, written from
    /// their callers and the sibling routines of the pieces (._manageTypology _manageMaterial/_managePainting, .BarHeader PartHeader, .CheckCamMachining, and the
    /// Cam3D manager's part and profile steps).
    /// </summary>
    public partial class CamProjectImportManager
    {
        /// <summary>
        /// Treatment codes are registered once in the shared import list, as _manageMaterial/_managePainting do for materials
        /// and paintings: a blank code is ignored, and only the first occurrence is set from the CAM data.
        /// </summary>
        private void AddTreatment(string sTrtCod, CCam objCam)
        {
            if (sTrtCod.Trim() != "")
            {
                Treatment_Import objTrt = new Treatment_Import(sTrtCod);

                if (import.BradavanTreatment.IndexOf(objTrt) < 0)
                {
                    objTrt.SetWithCam(objCam);
                    import.BradavanTreatment.Add(objTrt);
                }
            }
        }

        /// <summary>
        /// The part of a project entity (RunImport's Affaire branch; sPart is the part code the assembly and its key items list).
        /// A part already in the project is returned as it is. A new one first goes through the pieces' per-part CAM steps
        /// (origin corrector block, DSTV plate geometry, the machining check, default processes, drilling references, the
        /// coping holes of the macros), then is read from the CAM data (which zips the CAM as it then stands), takes the
        /// profile name chosen for it, and registers its profile, material, treatment, painting and toolings.
        /// </summary>
        private Part_Import AddPartForWeave(Project_Import project, string sAffaire, string sPart, CCam camFile, ImportManager.SelectProfileUnitList profileUnits)
        {
            if (project == null || camFile == null || string.IsNullOrEmpty(sPart))
                return null;

            Part_Import part = new Part_Import(sAffaire, sPart);
            int index = project.BradavanPart.IndexOf(part);
            if (index >= 0)
                return project.BradavanPart[index];

            AddUnknownBlockIfAny(camFile);
            ImportDstvCam(camFile, project, sPart);
            CheckCamMachining(camFile);
            AssignDefaultProcesses(camFile);
            SetPercageRef(camFile);
            AssignProbingReferences(camFile);
            foreach (CamMacro mac in camFile.Macro)
                SetFacetteMacro(camFile, mac);
            CopingMacroData(camFile);

            part.SetWithCam(camFile);
            part.PCE_PRF = GetProfileName(part.PCE_PRF, camFile, profileUnits);
            project.BradavanPart.Add(part);

            AddProfile(part.PCE_PRF, camFile);
            _manageMaterial(part.PCE_MAT, camFile);
            AddTreatment(part.PCE_TRT, camFile);
            _managePainting(part.PCE_PNT, camFile);
            ParcoursCamPartTool(project, part, camFile);

            return part;
        }

        /// <summary>
        /// Profiles are registered once by name in the shared import list (as the Cam3D manager's IndexProfile does), filled
        /// from the CAM shape the first time. A shapeless profile is kept on the shapeless list.
        /// </summary>
        private void AddProfile(string sPrfNam, CCam camFile)
        {
            if (string.IsNullOrWhiteSpace(sPrfNam))
                return;

            Profile_Import profile = new Profile_Import(sPrfNam.Trim());
            if (import.BradavanProfile.IndexOf(profile) < 0)
            {
                if (camFile.Shape.isEmpty())
                {
                    if (import.BradavanProfileSansShape.IndexOf(profile.PRF_NAM) < 0)
                        import.BradavanProfileSansShape.Add(profile.PRF_NAM);
                }
                else
                {
                    profile.SetWithCam(camFile);
                }
                import.BradavanProfile.Add(profile);
            }
        }

        /// <summary>
        /// The Drilling coping type of CopingMacroData: the macro keeps its name and takes the shop's coping radius (its
        /// sibling CopingMacroDataByNumber, for the Macro type, also rewrites the name).
        /// </summary>
        private void CopingMacroDataByRadius(CCam _cam, CamMacro _macro)
        {
            if (_cam == null || _cam.type != CamEntitee.CAM_PLATE) return;
            if (_macro == null) return;

            if (Param.MacroCoping == MacroCopingRadius.Aucun || Param.MacroCopingRadius <= 0 || Param.MacroCopingType != MacroCopingType.Drilling) return;
            _macro.r = Param.MacroCopingRadius;
        }

        /// <summary>
        /// The probing holes ("percage de valeur") SetPercageRef places when the part has no orientation code. No piece or
        /// part shows where they go, so this throws.
        /// </summary>
        private void SetHolePosition(CCam cam)
        {
            throw new NotImplementedException("CamProjectImportManager.SetHolePosition: the probing-hole placement is in no piece");
        }

        /// <summary>Adds the project's assembly categories to the assembly-category tables (the caller's comment); in no piece.</summary>
        private void AddCategories(Project_Import project)
        {
            throw new NotImplementedException("CamProjectImportManager.AddCategories: the assembly-category filling is in no piece");
        }
    }

    /// <summary>
    /// CAM header keys of another version that CamProjectImportManager reads (the project, part, job and product headers of a
    /// CAM entity). Their texts did not come with the commit, so each key throws NotSupportedException when read, as
    /// ValvoNia.Cad.Cam.CCam's hidden header keys do.
    /// </summary>
    internal static class EntitePiece
    {
        private static string Missing(string name)
        {
            throw new NotSupportedException("EntitePiece." + name + ": the header key's text did not come with the commit");
        }

        public static string Cctapp => Missing(nameof(Cctapp));
        public static string Cctpro => Missing(nameof(Cctpro));
        public static string Ccgapp => Missing(nameof(Ccgapp));
        public static string Ccgjob => Missing(nameof(Ccgjob));
        public static string Ccgrefcpt => Missing(nameof(Ccgrefcpt));
        public static string Gesgrille => Missing(nameof(Gesgrille));
        public static string Gesmpie => Missing(nameof(Gesmpie));
    }

    /// <summary>Header key of another version (the part's solicitation type) that SetPercageRef reads and rewrites; text not in the tree, throws.</summary>
    internal static class CamSense
    {
        public static string SolicitationType => throw new NotSupportedException("CamSense.SolicitationType: the header key's text did not come with the commit");
    }

    /// <summary>Header key of another version (the cut type) that ImportDstvCam reads and writes; text not in the tree, throws.</summary>
    internal static class Cut_Const
    {
        public static string Engine_TypeDecoupe => throw new NotSupportedException("Cut_Const.Engine_TypeDecoupe: the header key's text did not come with the commit");
    }

    /// <summary>Header key of another version (the plasma reference name) that ImportDstvCam writes; text not in the tree, throws.</summary>
    internal static class PlasmaEntry
    {
        public static string NomReference => throw new NotSupportedException("PlasmaEntry.NomReference: the header key's text did not come with the commit");
    }

    /// <summary>Header keys of another version (the order part's form and mark) that ImportDstvCam copies; texts not in the tree, throw.</summary>
    internal static class Export_Param
    {
        public static string OrderPartForm => throw new NotSupportedException("Export_Param.OrderPartForm: the header key's text did not come with the commit");
        public static string OrderPartMark => throw new NotSupportedException("Export_Param.OrderPartMark: the header key's text did not come with the commit");
    }

    /// <summary>
    /// Log texts and translation keys of another version that RunImport writes (the log's header and footer, the label of an
    /// empty project, part or assembly field). Their texts did not come with the commit: the texts each their own name in
    /// words (chosen); the footer's translation key BOTTOM throws.
    /// </summary>
    internal static class CBTR
    {
        internal static class Import
        {
            private static string Missing(string name)
            {
                throw new NotSupportedException("CBTR.Import." + name + ": the text did not come with the commit");
            }

            // The rule that closes the log's header and footer lines
            public static string SUPER_BOTTOM1 => " ----------";
            public static string BOTTOM => Missing(nameof(BOTTOM));
            public static string UndefinedLabelForSegmentIsEmpty => "(undefined)";
        }
    }
}
