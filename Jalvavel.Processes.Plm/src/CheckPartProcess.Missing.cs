using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.Part;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;

namespace Jalvavel.Processes.Plm
{
    public partial class CheckPartProcess
    {

        /// <summary>
        /// Written (in no piece): the part of OnRun's progress text that names the external check being run (the checker's
        /// class name, after the row's "Vérification ..." text). Chosen form.
        /// </summary>
        private string GetMessage(Type checkingType)
        {
            return " - " + checkingType.Name;
        }

        /// <summary>
        /// Written (in no piece): the tail of the progress text while an external check runs. Chosen form.
        /// </summary>
        private string GetWaitMessage()
        {
            return "...";
        }

        /// <summary>
        /// Written (in no piece): called after each save with every piece checked so far (OnRun keeps the list, so it is not
        /// cleared here as .AddPartPbProcess's ClearParts does): releases the saved pieces' Cam3D managers, which the checks opened.
        /// </summary>
        private void UpdateProcessPart(List<Part_Row> parts)
        {
            foreach (Part_Row part in parts)
            {
                part.DisposeManager();
            }
        }

        /// <summary>
        /// Written (in no piece): records in the log, as a user action (LogEventType.ActionUser), what the current user ran on
        /// the checked row. OnRun calls it on the UI thread once a row is saved.
        /// </summary>
        private void CurrentUser_History_Set(Jalvavel.Enums.UserAction action, NormeLin.Row row, string elementName)
        {
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.ActionUser, string.Format("{0} {1}", action, elementName), row?.GetType().Name ?? string.Empty, string.Empty);
        }
        /// <summary>
        /// Written (in no piece): the kind of a part-checking error (PartCheckingError.ErrorType); its members are the ones the
        /// solid checks raise. Own values (chosen).
        /// </summary>
        private enum bz
        {
            Unknown = 0, // chosen
            System = 1, // chosen
            PartSolidModeling = 2, // chosen
            ToolingSolidModeling = 3, // chosen
            CheckingProfileSolidModeling = 4, // chosen
            ToolingForbidden = 5, // chosen
            BackWebToolingForbidden = 6, // chosen
            ToolingOutOfSurface = 7, // chosen
            ToolingOnSurfaceEdge = 8, // chosen
            ToolingOnSurfaceEdgeGap = 9, // chosen
            ToolingInsideAnotherTooling = 10, // chosen
            ToolingIntersectionWithAnotherOne = 11, // chosen
            XmlDeserialization = 12, // chosen
        }

        /// <summary>
        /// Written (in no piece): the text lookup that .cs hands an id and its text to. No text table with these ids is in
        /// the tree, so each lookup answers the text the caller gives.
        /// </summary>
        private static class H
        {
            internal static string I(int id, string text)
            {
                return text;
            }
        }

        /// <summary>
        /// Written (in no piece): one selected row's work in .OnRun: the parts loaded for it, and, when a single part is checked
        /// from its grid row, that row, refreshed on the UI thread with the checked part's CAM through .AddPartPbProcess's CopyCam (which nothing
        /// else calls).
        /// </summary>
        private class WorkElement
        {
            internal Part_Table partTable;
            internal Part_Row updatedRow;

            internal void UpdateCurrentPart()
            {
                CopyCam(this.updatedRow, this.partTable[0]);
            }
        }

        /// <summary>
        /// Written (in no piece): the workstation parameter names that .OnRun looks WSPARAM rows up by (FindPrimaryKey takes the
        /// member's name as the parameter code).
        /// </summary>
        private enum WorkParamTypeEnum
        {
            WPM_APP_END, // automatic application at the bar end
            WPM_APP_SYM, // symmetric option (taper)
            WPM_APP_SYMF, // symmetric option (forward)
        }

        /// <summary>
        /// Written (in no piece): whether macro <paramref name="first"/> clashes with <paramref name="second"/> (CheckMacroError's
        /// "check of the solids"): true when a solid of one meets a solid of the other. Macros without solids clash with nothing.
        /// </summary>
        private static bool CheckPartMacroIntegrity(PartMacro first, PartMacro second)
        {
            if (first == null) throw new ArgumentNullException("first");
            if (second == null) throw new ArgumentNullException("second");
            List<Jalvavel.Graphics.GraphicsData.SolidData> firstSolids = first.GetSolids();
            List<Jalvavel.Graphics.GraphicsData.SolidData> secondSolids = second.GetSolids();
            if (firstSolids == null || secondSolids == null) return false;
            foreach (Jalvavel.Graphics.GraphicsData.SolidData a in firstSolids)
            {
                if (a == null || a.Solid == null) continue;
                foreach (Jalvavel.Graphics.GraphicsData.SolidData b in secondSolids)
                {
                    if (b == null || b.Solid == null) continue;
                    List<Solid> aSolids = a.Solid.GetSolids3D(0.5, null);
                    List<Solid> bSolids = b.Solid.GetSolids3D(0.5, null);
                    if (aSolids == null || bSolids == null) continue;
                    foreach (Solid aSolid in aSolids)
                    {
                        foreach (Solid bSolid in bSolids)
                        {
                            Solid[] common = Solid.Intersection(aSolid, bSolid);
                            if (common != null && common.Length > 0) return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Written (in no piece): the turning-period check of the part's macros (.cs: "Controllo periodi di tornitura"). No piece
        /// shows what a period is or when it is wrong, so it throws; CheckPartError's catch then reports the part as not checked.
        /// </summary>
        private static void CheckMacroPeriodError(Part part, List<PartError> errors)
        {
            throw new NotImplementedException("CheckPartProcess.CheckMacroPeriodError: the turning-period rule is in no piece");
        }

        private partial class cc
        {
            // Written (in no piece): the solids the pieces .9-.ApplicationProcess collect for one part, under the names they read and write
            // (.AddPartPbProcess's ToolingSolids holds the same lists under readable names).
            internal Solid partSolid; // the part's solid, with its outline and inner shapes cut out (BuildPartSolid)
            private Dictionary<PartPlane, List<Solid>> markingSolidList; // marking solids by face (AddMarkingSolid)
            private Dictionary<PartPlane, List<Solid>> holeSolidList; // hole solids by face (AddHoleSolid)
            private Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>> toolingSolidList; // milling and scribing solids by face (AddToolingSolid)
            private Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>> extraToolingSolidList; // extra milling and scribing solids by face (AddExtraToolingSolid)
            private Dictionary<PartPlane, Dictionary<ToolingSolidType, List<Solid>>> solidsByPlane = new Dictionary<PartPlane, Dictionary<ToolingSolidType, List<Solid>>>(); // the profile's tooling solids by face and type (GetToolingSolids reads it)

            // Written (in no piece): the lists that the four checks of .cs read (as .AddPartPbProcess's ToolingSolids names them) and the adders
            // that .ApplicationProcess fills them through (AddDrillingSolid holes, AddScribingSolid scribings, AddMillingSolid millings; markings go through .AddExtraToolingSolid's AddMarkingSolid).
            private Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>> drillingSolidList; // hole solids by face, cut or recut (AddDrillingSolid)
            private Dictionary<PartPlane, List<Solid>> scribingSolidList; // scribing solids by face (AddScribingSolid)
            private Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>> millingSolidList; // milling solids by face, cut or recut (AddMillingSolid)

            public Solid PartSolid
            {
                get { return this.partSolid; }
            }

            public Dictionary<PartPlane, List<Solid>> MarkingSolidList
            {
                get { return this.markingSolidList; }
            }

            public Dictionary<PartPlane, List<Solid>> ScribingSolidList
            {
                get { return this.scribingSolidList; }
            }

            public Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>> DrillingSolidList
            {
                get { return this.drillingSolidList; }
            }

            public Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>> MillingSolidList
            {
                get { return this.millingSolidList; }
            }

            /// <summary>Records a hole solid for a face with its kind (StandardCut or StandardRecut, as CollectHoleSolids sets it).</summary>
            private void AddDrillingSolid(PartPlane plane, ToolingSolidType toolingSolidType, Solid solid)
            {
                AddTyped(ref this.drillingSolidList, plane, toolingSolidType, solid);
            }

            /// <summary>Records a scribing solid for a face (CollectScribingSolids), under the rules of AddMarkingSolid.</summary>
            private void AddScribingSolid(PartPlane plane, Solid solid)
            {
                if (plane == PartPlane.None)
                {
                    throw new ArgumentOutOfRangeException("plane");
                }
                if (solid == null)
                {
                    throw new ArgumentNullException("solid");
                }
                if (this.scribingSolidList == null)
                {
                    this.scribingSolidList = new Dictionary<PartPlane, List<Solid>>();
                }
                List<Solid> list;
                if (!this.scribingSolidList.TryGetValue(plane, out list))
                {
                    list = new List<Solid>();
                    this.scribingSolidList.Add(plane, list);
                }
                list.Add(solid);
            }

            /// <summary>Records a milling solid for a face with its kind (StandardCut or StandardRecut, as CollectMillingSolids sets it).</summary>
            private void AddMillingSolid(PartPlane plane, ToolingSolidType toolingSolidType, Solid solid)
            {
                AddTyped(ref this.millingSolidList, plane, toolingSolidType, solid);
            }

            /// <summary>As .AddExtraToolingSolid's AddToolingSolid: a real face, a non-null solid, lists made on first use, duplicates kept.</summary>
            private static void AddTyped(ref Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>> byPlane, PartPlane plane, ToolingSolidType toolingSolidType, Solid solid)
            {
                if (plane == PartPlane.None)
                {
                    throw new ArgumentOutOfRangeException("plane");
                }
                if (solid == null)
                {
                    throw new ArgumentNullException("solid");
                }
                if (byPlane == null)
                {
                    byPlane = new Dictionary<PartPlane, List<Tuple<ToolingSolidType, Solid>>>();
                }
                List<Tuple<ToolingSolidType, Solid>> list;
                if (!byPlane.TryGetValue(plane, out list))
                {
                    list = new List<Tuple<ToolingSolidType, Solid>>();
                    byPlane.Add(plane, list);
                }
                list.Add(new Tuple<ToolingSolidType, Solid>(toolingSolidType, solid));
            }

            /// <summary>
            /// Records one of the profile's tooling solids under its face and type (AddToolingSolids hands them on), as .AddPartPbProcess's
            /// ToolingSolids.AddSolid does.
            /// </summary>
            private void AddSolid(PartPlane plane, ToolingSolidType toolingSolidType, Solid solid)
            {
                if (solid == null)
                {
                    throw new ArgumentNullException("solid");
                }
                Dictionary<ToolingSolidType, List<Solid>> byType;
                if (!this.solidsByPlane.TryGetValue(plane, out byType))
                {
                    byType = new Dictionary<ToolingSolidType, List<Solid>>();
                    this.solidsByPlane.Add(plane, byType);
                }
                List<Solid> list;
                if (!byType.TryGetValue(toolingSolidType, out list))
                {
                    list = new List<Solid>();
                    byType.Add(toolingSolidType, list);
                }
                list.Add(solid);
            }
        }
    }
}

namespace Jalvavel.Enums
{
    /// <summary>
    /// Written (in no part): the user actions CheckPartProcess records in the user history. Own values (chosen).
    /// </summary>
    public enum UserAction
    {
        PartChecking = 1, // chosen
    }
}
