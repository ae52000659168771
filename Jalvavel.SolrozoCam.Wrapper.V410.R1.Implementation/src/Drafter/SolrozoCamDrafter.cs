/*
 * Wraps a drafter module to draw CAM geometry onto parts and offcuts identified by integer ids.
 * Each public method converts the incoming context with SolrozoCamHelper.ToContext, calls a
 * private or shared worker, and turns exceptions into a false or null result. The workers open the
 * item through the shared pDrafterModule, optionally delete its existing profiles, draw contours
 * and toolings, save, and for parts build the list of tools used. Init must have created
 * pDrafterModule before drawing. TryOpenMachinablePart rebuilds the module once if opening fails,
 * and MacroTools, UseOffset and DorrevikToExt carry state within one part draw.
 */
#pragma warning disable 

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;


using Jalvavel.SolrozoCam.Wrapper.Interface;
using Actcut.ActcutModelManager;
using Jalvavel.SolrozoCam.Wrapper.Drafter;

using System.Collections.Generic;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Interfaces;
using static Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        #region API
        /// <summary>
        /// SetDllDirectory is the Win32 call that adds a directory to the process-wide DLL search
        /// path used by later library loads.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern bool SetDllDirectory(string lpPathName);

        /// <summary>
        /// Identifier reported through ISolrozoCamBaseCommon; it names this version-specific wrapper.
        /// </summary>
        public string Name { get { return "SolrozoCam.Wrapper.V410.R1.Drafter"; } }

        private string _dllPath;
        public string DllPath
        {
            get { return _dllPath; }
            set
            {
                // The search path is changed only when the value differs, so assigning the same
                // path again makes no Win32 call.
                if (_dllPath != value)
                {
                    _dllPath = value;
                    SetDllDirectory(_dllPath);
                }
            }
        }
        public int ModelId { get; set; }
        public int CutMachineId { get; set; }
        public bool CustomizedMethod { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }

        /// <summary>
        /// The public DrawPart resets this flag and DorrevikToExt to false before each draw, and
        /// the private DrawPart reads them to choose which bevel preparation steps run.
        /// </summary>
        private bool UseOffset { get; set; }
        private bool DorrevikToExt { get;  set; }

        /// <summary>
        /// Keys are matched with HoleComparer rather than by reference. The dictionary is cleared
        /// after every successful part draw and when the public DrawPart catches an exception.
        /// </summary>
        Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>> MacroTools = new Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>>(new HoleComparer());

        #endregion

        #region private
        /// <summary>
        /// Null when Init failed or after Dispose, and the workers check for null before using it.
        /// </summary>
        private DrafterModule pDrafterModule;
        #endregion

        #region Constructors
        public SolrozoCamDrafter() { }

        /// <summary>
        /// DllPath is assigned before Init, so the search directory is already set when the module
        /// is created and initialised.
        /// </summary>
        public SolrozoCamDrafter(string dllPath, int modelId, int cutMachineId) : this()
        {
            DllPath = dllPath;
            ModelId = modelId;
            CutMachineId = cutMachineId;
            Init();
        }

        #endregion
        #region Methods
        /// <summary>
        /// Any exception from creating or initialising the module is swallowed and leaves
        /// pDrafterModule null, which the drawing methods then treat as unusable.
        /// </summary>
        public void Init()
        {
            try
            {
                pDrafterModule = new DrafterModule();
                pDrafterModule.Init(ModelId, CutMachineId);
            }
            catch (Exception err)
            {
                pDrafterModule = null;
            }
        }
        #endregion

        #region Máthodes Open ACT
        /// <summary>
        /// With this attribute, catch blocks on .NET Framework also receive corrupted-state
        /// exceptions such as access violations, so they surface as a false result.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public bool DrawPart(IContext context, int solrozoPartID, Cam3D partCam, SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools, bool resetPart = false)
        {
            bool result = false;
            partTools = null;
            try
            {
                // Resetting here keeps bevel flags from an earlier part from affecting this one.
                DorrevikToExt = false;
                UseOffset = false;
                result = DrawPart(SolrozoCamHelper.ToContext(context), solrozoPartID, partCam, toolingGrants, bradavanStartingPoints, sauvegardeReference, out partTools, resetPart);
            }
            catch (Exception err)
            {
                Log.WriteLog(err, "DrawPart failed. See. innerException.");
                // Clearing on failure keeps macro tools from an aborted draw out of the next draw.
                MacroTools.Clear();
            }
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        public bool PrepareChanfer(IContext context, int solrozoPartID, Action<int> sauvegardeReference, out List<RemoteTool> partTools)
        {
            bool result = false;
            partTools = null;
            try
            {
                result = PrepareDraftWithoutLock(SolrozoCamHelper.ToContext(context), solrozoPartID, sauvegardeReference, out partTools);
            }
            catch (Exception err)
            {
                Log.WriteLog(err, "PrepareChanfer failed. See. innerException.");
            }
            return result;
        }

        public List<RemoteTool> GetPartListTools(IContext context, int solrozoPartID)
        {
            // Returns null, not an empty list, when there is no module or the part cannot be
            // opened.
            if (pDrafterModule == null || !TryOpenMachinablePart(solrozoPartID)) return null;
            return CreateRemoteToolFromCuttingElementUsedSummaryArray(SolrozoCamHelper.ToContext(context));
        }

        [HandleProcessCorruptedStateExceptions]
        public bool DrawOffcut(IContext context, int solrozoOffcutID, Face3D face, bool resetOffcut = false)
        {
            bool result = false;
            try
            {
                result = DrawOffcut(SolrozoCamHelper.ToContext(context), solrozoOffcutID, face, resetOffcut);
            }
            catch (Exception err)
            {
                Log.WriteLog(err, "DrawOffcut failed. See. innerException.");
            }
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        public bool RotateOffcut(IContext context, int solrozoOffcutId, double angle)
        {
            bool result = false;
            try
            {
                // Every exception from the rotation is discarded silently, and the caller only
                // sees false.
                result = DefaultItemRotate(SolrozoCamHelper.ToContext(context), solrozoOffcutId, angle);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Release runs before Free. If pDrafterModule is already null, the resulting exception is
        /// caught, and the finally block always nulls the field so the next TryOpenMachinablePart
        /// calls Init again.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal void Dispose()
        {
            try
            {
                pDrafterModule.Release();
                pDrafterModule.Free();
                GC.SuppressFinalize(this);
            }
            catch
            {
            }
            finally
            {
                pDrafterModule = null;
            }
        }

        #endregion

        #region méthodes

        private bool DrawOffcut(Wpm.Implement.Manager.IContext context, int solrozoOffcutID, Face3D face, bool resetOffcut = false)
        { 
            if (pDrafterModule == null || !TryOpenOffcut(solrozoOffcutID)) return false;
            // nTag 0 means reset, meaning all existing profiles are removed before drawing.
            int nTag = resetOffcut ? 0 : 1;
            if (nTag == 0)
            {
                List<int> profiles = new List<int>();
                // FirstProfile starts a cursor and NextProfile advances it, and the loop ends at
                // the first id that is zero or negative. The ids are gathered first and deleted in
                // one call after the walk ends.
                for (int num2 = pDrafterModule.FirstProfile(out var curID); num2 > 0; num2 = pDrafterModule.NextProfile(ref curID))
                {
                    profiles.Add(num2);
                }
                pDrafterModule.DeleteProfiles(profiles.ToArray());
                pDrafterModule.SaveMachinablePart(true);
            }
            try
            {
                // The outline is drawn first, then each inner loop, all as Cut with automatic
                // compensation. SaveOffcut runs only after every curve is drawn, and any exception
                // returns false without saving.
                DrawCurve(context, face.Outline.Curves, Tooling.Cut, SubTooling.Cut, 0, null, null, 0.0, null, CompensationSide.Auto);
                foreach (var inline in face.Inlines)
                {
                    DrawCurve(context, inline.Curves, Tooling.Cut, SubTooling.Cut, 0, null, null, 0.0, null, CompensationSide.Auto);
                }
                pDrafterModule.SaveOffcut();
                return true;
            }
            catch
            {
                return false;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        internal bool TryOpenMachinablePart(int solrozoPartID, bool initDrafter = false)
        {
            // On the first failure the method calls itself once with initDrafter true, which
            // disposes and reinitialises the module. For example, an open that throws leads to
            // Dispose, Init, and a second open, and if that also throws the result is false.
            // Recursion is at most two levels deep.
            Log.WriteLog(LogEventType.Debug, $"try to open part {solrozoPartID} ; initDrafter : {initDrafter}");
            try
            {
                if (initDrafter)
                {
                    Dispose();
                }

                if (pDrafterModule == null)
                {
                    Init();
                }
                // The part is opened with the Contour object type.
                pDrafterModule.OpenMachinablePart(Actcut.ActcutModelHelper.CamObjectType.Contour, solrozoPartID);
            }
            catch (Exception err)
            {
                Log.WriteLog(err, "OpenMachinablePart Failed. See. innerException.");

                if (initDrafter)
                {
                    return false;
                }

                return TryOpenMachinablePart(solrozoPartID, true);
            }
            return true;
        }

        private bool DrawPart(Wpm.Implement.Manager.IContext context, int solrozoPartID, Cam3D partCam, SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools, bool resetPart = false)
        {
            partTools = null;
            if (pDrafterModule == null || !TryOpenMachinablePart(solrozoPartID)) return false;

            int nTag = resetPart ? 0 : 1;
            if (nTag == 0)
            {
                Log.WriteLog(LogEventType.Debug, $"Reset part {solrozoPartID}");

                var profiles = new List<int>();

                for (int num2 = pDrafterModule.FirstProfile(out var curID); num2 > 0; num2 = pDrafterModule.NextProfile(ref curID))
                {
                    profiles.Add(num2);
                }
                pDrafterModule.DeleteProfiles(profiles.ToArray());
                // When the part has a chamfer, Clean and Stick run after the profiles are deleted
                // and before the reset is saved.
                if (pDrafterModule.HasChamfer())
                {
                    pDrafterModule.Clean();
                    pDrafterModule.Stick();
                }
                pDrafterModule.SaveMachinablePart(true);
            }
            Log.WriteLog(LogEventType.Debug, $"Draw toolings part {solrozoPartID}");
            // Hole processing is set to no tooling before contours are added.
            SetHolesProcessToNoTooling(partCam.Toolings.Parts.Contours, partCam.Toolings.Parts.Holes);

            // If adding contours fails, the method returns false at this point and partTools stays
            // null. Geometry, the callback and all later toolings are then skipped.
            if (AddPartContoursWithoutLock(context, partCam.Toolings.Parts.Contours, partCam.Toolings.Parts.Chamfers, bradavanStartingPoints))
            {
                pDrafterModule.SaveGeometry();
                // The callback receives the part id once the geometry is saved, before bevels and
                // the other toolings are added.
                sauvegardeReference?.Invoke(solrozoPartID);

                var bradavanChamfers = partCam.Toolings.Parts.Chamfers;
                if (bradavanChamfers != null && bradavanChamfers.Count > 0)
                {
                    Log.WriteLog(LogEventType.Debug, $"Prepare bevel part {solrozoPartID}");
                    // PrepBevelPrecut runs unless DorrevikToExt is set, and PrepBevel only when
                    // UseOffset is set; either one runs only when the part has chamfers.
                    if (!DorrevikToExt)
                    {
                        pDrafterModule.PrepBevelPrecut();
                    }
                    if (UseOffset)
                    {
                        pDrafterModule.PrepBevel();
                    }
                }

                // Markings are added whatever CustomizedMethod is.
                AddPartMarkingsWithoutLock(context, partCam.Toolings.Parts.Markings);
                // Without a customized method, holes, scribings, leadcuts and millings are
                // processed here. Otherwise only InitPart3DWithoutLock runs.
                if (!CustomizedMethod)
                {
                    UpdateHoleInParts(context, partCam.Toolings.Parts.Holes, toolingGrants);
                    ProcessScribings(context, partCam.Toolings.Parts.Scribings);
                    ProcessLeadcuts(context, partCam.Toolings.Parts.Leadcuts);
                    ProcessMillings(context, partCam.Toolings.Parts.Millings, toolingGrants.MillingOffset);
                }
                else
                {
                    InitPart3DWithoutLock(context, solrozoPartID);
                }

                pDrafterModule.SaveMachinablePart(true);

                // With auto tagging, PrepBevel runs again only if DorrevikToExt is false and
                // UseOffset is true, and any exception from it is ignored.
                if (toolingGrants.AutoTagEnabled)
                {
                    if (!DorrevikToExt && UseOffset)
                    {
                        try
                        {
                            pDrafterModule.PrepBevel();
                        }
                        catch
                        {
                        }
                    }
                }

                // get part dimensions
                try
                {
                    // If GetPartInfo throws, Length and Width keep the values from the previous
                    // part, because they are not reset first.
                    var info = pDrafterModule.GetPartInfo();
                    this.Length = info.Length;
                    this.Width = info.Width;
                }
                catch (Exception err)
                {
                    Log.WriteLog(err, "GetPartInfo Failed. See. innerException.");
                }

                // The tool list is built after the final save, so it reflects every tooling added
                // above.
                partTools = CreateRemoteToolFromCuttingElementUsedSummaryArray(context);

                MacroTools.Clear();

                return true;
            }
            return false;
        }
        #endregion

    }
}
