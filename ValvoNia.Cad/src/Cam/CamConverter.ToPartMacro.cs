/*
 * Turns CAM data into beam tooling. CAM macros and grugeages become PartMacro objects. CAM paths
 * are cut into runs, and each run becomes a PartMilling that is added to a Part. An inline contour
 * already on the part is handed over with a milling when its CAM contour is one closed,
 * uninterrupted milling. ComputePartPath relies on ComputeMillings for the runs. ComputeContours
 * pairs the web-level milling dictionaries, the intersection curves and the part's contours by
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam
{
	public static partial class CamConverter
	{
        #region Methods

        #region To PartMacro

        /// <summary>
        /// Convertit une macro Cam (Cam.Blocs) en macro poutre.
        /// </summary>
        /// <param name="macro">Macro Cam (Cam.Blocs)</param>
        /// <returns>Macro de type poutre</returns>
        public static PartMacro ToPartMacro(this CamMacro macro)
        {
            // Named Jalvavel macros take precedence over the milling type; anything else is a
            // coping.
            PartMacroType type = PartMacroType.Coping;
            if (PartMacro.IsSpMacro(macro.nom))
                type = PartMacroType.Sp;
            else if (macro.type == MacroType.Milling)
                type = PartMacroType.Milling;
            // The chosen type is passed with the macro to the two-argument overload, and its
            // result is returned as is.
            return ToPartMacro(macro, type);
        }

        /// <summary>
        /// Convertit un grugeage Cam (Cam.Blocs) en macro poutre.
        /// </summary>
        /// <param name="macro">Macro de grugeage (Cam.Blocs)</param>
        /// <returns>Macro de type poutre</returns>
        public static PartMacro ToPartMacro(this CamGrugeage macro)
        {
            if (macro == null)
                throw new ArgumentNullException("macro");
            // The side letter follows the level: web gives C, top flange gives B, bottom flange
            // gives A. Any other level keeps the default C.
            char side = 'C';
            switch (macro.niv)
            {
                case Niveau.AME:
                    side = 'C';
                    break;
                case Niveau.AILE_SUP:
                    side = 'B';
                    break;
                case Niveau.AILE_INF:
                    side = 'A';
                    break;
            }

            // Type codes 1 to 4 give A, B, C and R. Any other code keeps A, so code 0 and code 1
            // produce the same name.
            char type = 'A';
            switch (macro.typ)
            {
                case (char)1: type = 'A'; break;
                case (char)2: type = 'B'; break;
                case (char)3: type = 'C'; break;
                case (char)4: type = 'R'; break;
            }

            // The name is "SPRG" then type letter, side letter, top/bottom, start/end and subtype,
            // e.g. type 2 on the top flange gives "SPRGBB" followed by those three values. PartMacro
            // reads the type at index 4 and the side at 5; ConvertPartGrugeage removes "SPRG".
            PartMacro pMacro = new PartMacro(string.Format("SPRG{0}{1}{2}{3}{4}", type, side, macro.htbas, macro.debfin, macro.sstyp), PartMacroType.OldCoping);
            // Every grugeage is tagged as oxycutting, whatever its type or side.
            pMacro.Process = PartMacroProcess.Oxycutting;
            // Each dimension is rounded to two decimals and stored only when it is nonzero. A zero
            // dimension is therefore missing from Parameters rather than stored as 0. The ten keys
            // are distinct, so no Add meets a duplicate.
            if (macro.a != 0)
                pMacro.Parameters.Add("A", ValvoNia.Base.Tools.Math.Round(macro.a, 2, false));
            if (macro.b != 0)
                pMacro.Parameters.Add("B", ValvoNia.Base.Tools.Math.Round(macro.b, 2, false));
            if (macro.c != 0)
                pMacro.Parameters.Add("C", ValvoNia.Base.Tools.Math.Round(macro.c, 2, false));
            if (macro.d != 0)
                pMacro.Parameters.Add("D", ValvoNia.Base.Tools.Math.Round(macro.d, 2, false));
            if (macro.e != 0)
                pMacro.Parameters.Add("E", ValvoNia.Base.Tools.Math.Round(macro.e, 2, false));
            if (macro.g != 0)
                pMacro.Parameters.Add("G", ValvoNia.Base.Tools.Math.Round(macro.g, 2, false));
            if (macro.r != 0)
                pMacro.Parameters.Add("R", ValvoNia.Base.Tools.Math.Round(macro.r, 2, false));
            if (macro.t != 0)
                pMacro.Parameters.Add("T", ValvoNia.Base.Tools.Math.Round(macro.t, 2, false));
            if (macro.alpha != 0)
                pMacro.Parameters.Add("Alpha", ValvoNia.Base.Tools.Math.Round(macro.alpha, 2, false));
            if (macro.beta != 0)
                pMacro.Parameters.Add("Beta", ValvoNia.Base.Tools.Math.Round(macro.beta, 2, false));

            // The status is always Normal here; nothing from the grugeage sets it.
            pMacro.Status = ToolingStatus.Normal;
            return pMacro;
        }

        #endregion

        #region To Cam

        /// <summary>
        /// Convertit un profil de poutre en profil cam
        /// </summary>
        /// <param name="part">Profil de poutre</param>
        private static void ConvertToCam(Part part)
        {
            if (part == null)
                throw new ArgumentNullException("part");
            part.CreateDeformations();
        }
        
        #endregion

        #region To Path/Milling

        /// <summary>
        /// Convertit les path du profil cam d'une poutre en usinage pour la poutre
        /// </summary>
        /// <param name="part">Poutre</param>
        /// <param name="paths">Path du profil cam de la poutre</param>
        private static void ComputePartPath(Part part, List<CamPath> paths)
        {
            if (part == null)
                throw new ArgumentNullException("part");
            if (paths == null)
                throw new ArgumentNullException("paths");
            // A part with no profile gets no millings, and the paths are left unused.
            var profile = part.GetProfile();
            if (profile== null)
                return;
            var millings = ComputeMillings(paths, profile);
            if (millings == null || millings.Count <= 0) 
                return;
            foreach (var cPath in millings)
            {
                // Millings are added in the order ComputeMillings built them, one AddTooling call
                // each, all with -1.
                part.AddTooling(cPath, -1);
            }
        }

        /// <summary>
        /// Calcule les usinages de la poutre à partir des path du profil cam
        /// </summary>
        /// <param name="paths">Path du profil cam de la poutre</param>
        /// <param name="profile">Profil de la poutre</param>
        /// <returns>Liste des usinages</returns>
        private static List<PartMilling> ComputeMillings(List<CamPath> paths, Profile profile)
        {
            if (paths == null)
                throw new ArgumentNullException("paths");
            // Consecutive paths are gathered into a run until a path has End set or the list ends.
            // Each run is turned into one Path3D, and a milling is built only when that path has
            // at least one curve.
            List<PartMilling> millings = new List<PartMilling>();
            PartMilling milling = null;
            List<CamPath> current = new List<CamPath>();
            CamPath path = null;
            CamPath first = null;
            // Example: paths A (End false), B (End true) and C (End false) give the runs {A, B}
            // and {C}. C closes its run only because it is the last path.
            for (int i = 0; i < paths.Count; i++)
            {
                path = paths[i];
                // The first path of the run supplies the depth, the status and the tool
                // description. The path closing the run supplies the level and the chamfer.
                if (first == null)
                    first = paths[i];
                current.Add(path);
                if (path.End || i == paths.Count - 1)
                {
                    Path3D path3D = GetPartPath(current, profile, false);
                    if (path3D != null && path3D.Curves.Count > 0)
                    {
                        milling = new PartMilling();
                        milling.Path = path3D;
                        PartPlane plane = PartPlane.FrontWeb;
                        // The plane comes from the level of the path that closed the run. Levels
                        // not listed here keep FrontWeb.
                        switch (path.niv)
                        {
                            case Niveau.AME:
                                plane = PartPlane.FrontWeb;
                                break;
                            case Niveau.AME_ARRIERE:
                                plane = PartPlane.BackWeb;
                                break;
                            case Niveau.AILE_SUP:
                                plane = PartPlane.TopFlange;
                                break;
                            case Niveau.AILE_INF:
                                plane = PartPlane.BottomFlange;
                                break;
                        }
                        milling.Plane = plane;

                        PathChamfer chamfer = path.Chamfer;
                        // Only chamfer types 8 and 9 make a pocket. The depth is the rounded V0 of
                        // the first path made positive, so a V0 of -5 gives a depth of 5. Other
                        // chamfers leave Type and Depth as the constructor set them.
                        if (chamfer == PathChamfer.Type8 || chamfer == PathChamfer.Type9)
                        {
                            milling.Type = PartMillingType.Pocketing;
                            milling.Depth = Math.Abs(ValvoNia.Base.Tools.Math.Round(first.V0, 2, false));
                        }

                        // A status of 0 maps to Normal and 1 to DoNotMachine. Any other value
                        // leaves the status the constructor gave.
                        int status = Convert.ToInt32(first.Status);
                        if (status == 0)
                            milling.Status = ToolingStatus.Normal;
                        else if (status == 1)
                            milling.Status = ToolingStatus.DoNotMachine;

                        milling.ToolDescription = first.ToolDescription;
                        millings.Add(milling);
                        // A new list starts only after a milling has been added.
                        current = new List<CamPath>();
                    }
                    // The run's first path is reset at every run end, so the next path read starts
                    // a fresh run.
                    first = null;
                }
            }
            return millings;
        }

        #endregion

        #region To Contours

        /// <summary>
        /// Convertit les contours du profil cam d'une poutre en usinage pour la poutre
        /// </summary>
        /// <param name="part">Poutre</param>
        /// <param name="contours">Contour du profil cam de la poutre</param>
        private static void ComputeContours(Part part, List<CamContour> contours, Profile_Category category, bool rotated)
        {
            // Only these three profile categories are processed. Any other category returns
            // without touching the part.
            if (category != (Profile_Category)82 && category != (Profile_Category)53 && category != (Profile_Category)54)
                return;
            // The curve computation gets clones, while the milling dictionaries are built from the
            // original contours.
            List<CamContour> reccontours = new List<CamContour>();
            foreach (var i in contours)
                reccontours.Add((CamContour)i.Clone());
            Profile profile = part.GetProfile();
            List<Dictionary<int, PartMilling>> dictonaries = GetPrimaryContourDictionary(contours, rotated);
            if (dictonaries == null || dictonaries.Count <= 0)
                return;
            // Curve list k is used with dictionary k. The two lists are matched by position only.
            List<List<ICurve3D>> curveslist = GetCriInterractionProfile(reccontours, profile, Niveau.AME, true, rotated);
            if (curveslist == null || curveslist.Count <= 0)
                return;
            List<PartContour> tconts = part.GetToolings().Contours;
            if (tconts == null || tconts.Count <= 0)
                return;
            int cont = -1;
            foreach (Dictionary<int, PartMilling> dict in dictonaries)
            {
                cont++;
                if (dict.Count <= 0)
                    continue;
                List<ICurve3D> currcurve = curveslist[cont];
                // A dictionary is skipped unless it has exactly one milling per curve of its
                // contour.
                if (currcurve == null || currcurve.Count != dict.Count)
                    continue;
                List<int> list = new List<int>(dict.Keys);
                bool continuous = false;
                // A contour counts as continuous when its keys run 0, 1, …, n-1 and every key maps
                // to the same milling, so the milling goes all the way round. With one key, or
                // when key 0 is missing, it is not continuous.
                if (list[0] == 0 && list.Count > 1)
                {
                    int index = 0;
                    int i;
                    bool continuity = false;
                    // The loop walks back from the last key to key 1. The last key must equal the
                    // last curve index and share key 0's milling. Every other key must be one less
                    // than the key after it and share that key's milling. The first failure breaks
                    // out with continuity false.
                    for (i = list.Count - 1; i > 0; i--)
                    {
                        continuity = false;
                        if (list[i] == currcurve.Count - 1)
                        {
                            if (dict[list[i]] == dict[list[0]])
                                continuity = true;
                        }
                        else if (i < list.Count - 1 && list[i] == list[i + 1] - 1 && dict[list[i]] == dict[list[i + 1]])
                        {
                            continuity = true;
                        }

                        if (!continuity)
                        {
                            index = i + 1;
                            if (index > list.Count - 1)
                                index = 0;
                            break;
                        }
                        index = i;
                    }

                    // Example: keys {0, 1, 2} all on milling M pass at i = 2 and i = 1, which ends
                    // with index 1 and continuity true. If key 1 used another milling, the test
                    // would fail at i = 1.
                    if (continuity && index == 1 && list[0] == list[1] - 1)
                    {
                        continuous = true;
                    }
                }
                if (continuous)
                {
                    // Dictionary k is paired with part contour k + 1, so the first tooling contour
                    // is never converted here.
                    PartContour contour = tconts[cont + 1];
                    if (contour.Contour != null && contour.Type == PartContourType.Inline)
                    {
                        // The shared milling is cloned and given a copy of the contour's path. The
                        // stored milling and the contour's own Path3D are then not reused in the
                        // conversion.
                        PartMilling milling = (PartMilling)dict[0].Clone();
                        milling.Path = (Path3D)contour.Contour.Clone();
                        part.ConvertTooling(contour, milling);
                    }
                }
            }
        }

        #region Primary contours

        /// <summary>
        /// Retourne les usinages des contours composant le cam
        /// </summary>
        /// <param name="contours"></param>
        /// <param name="rotated"></param>
        /// <returns></returns>
        private static List<Dictionary<int, PartMilling>> GetPrimaryContourDictionary(List<CamContour> contours, bool rotated)
        {
            List<Dictionary<int, PartMilling>> retour = new List<Dictionary<int, PartMilling>>();
            // An empty contour list returns an empty list without calling the CAM helper.
            if (contours.Count <= 0)
                return retour;
            // Only web-level millings are requested. A null or empty result also yields an empty
            // list, so callers never get null from here.
            List<Dictionary<int, PartMilling>> dictionaries = Get_Millings_From_BlocCam(contours, Niveau.AME, rotated);
            if (dictionaries != null && dictionaries.Count > 0)
            {
                foreach (Dictionary<int, PartMilling> dict in dictionaries)
                {
                    retour.Add(dict);
                }
            }
            return retour;
        }
        #endregion

        #endregion
        #endregion
    }
}
