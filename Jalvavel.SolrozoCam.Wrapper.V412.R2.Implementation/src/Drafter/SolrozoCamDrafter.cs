/*
 * Wraps a native drafter module behind ISolrozoCamDrafter. Public entry points convert the
 * caller's context with SolrozoCamHelper.ToContext, catch and log exceptions, and return false or
 * null instead of throwing. Each drawing operation opens the target part or offcut in the shared
 * _drafter instance, can first delete its existing profiles, sends geometry and toolings, then
 * saves. Init creates the module, and DllPath should already point the native DLL search path at
 * its folder. If creation fails, _drafter stays null and the drawing and tool-list methods return
 * early. TryOpenMachinablePart recovers from one failed open by disposing and recreating the
 * module.
 */
using Actcut.ActcutModelHelper;
using Actcut.ActcutModelManager;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        private string _dllPath;
        /// <summary>
        /// Native drafter session shared by all calls. It is null when Init failed or after
        /// Dispose, and TryOpenMachinablePart recreates it on demand.
        /// </summary>
        private DrafterModule _drafter;

        /// <summary>
        /// Win32 call that adds a folder to the process DLL search path, so the native libraries
        /// behind DrafterModule can be found when it is created.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool SetDllDirectory(string lpPathName);

        /// <summary>
        /// Hole tags are keyed with HoleComparer rather than reference equality. The dictionary is
        /// emptied at the end of every DrawPart run that reaches GetPartInfo, so entries from one
        /// draw don't leak into the next.
        /// </summary>
        private Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>> _cachedHoleTags = new Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>>(new SolrozoCamDrafter.HoleComparer());

        public string Name => "SolrozoCam Drafter";

        public string DllPath
        {
            get { return _dllPath; }
            set
            {
                // SetDllDirectory is only called when the path actually changes. The setting
                // applies to the whole process, not just this instance.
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

        private bool EnglishLanguage { get; set; }
        private bool PrecampreTraitements { get; set; }

        public SolrozoCamDrafter()
        {
        }

        public SolrozoCamDrafter(string dllPath, int modelId, int cutMachineId) : this()
        {
            // Order matters here: DllPath is set first so the DLL directory is in place before
            // Init constructs the DrafterModule.
            DllPath = dllPath;
            ModelId = modelId;
            CutMachineId = cutMachineId;

            Init();
        }

        public void Init()
        {
            try
            {
                _drafter = new DrafterModule();
                _drafter.Init(ModelId, CutMachineId);
            }
            catch (Exception)
            {
                // Any failure while creating or initialising the module leaves _drafter null. The
                // drawing methods treat that as "cannot draw" rather than as an error.
                _drafter = null;
            }
        }

        #region Plat

        /// <summary>
        /// HandleProcessCorruptedStateExceptions lets the catch below also receive corrupted-state
        /// exceptions, such as access violations raised in native code. These are then logged and
        /// the method returns false instead of ending the process.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public bool DrawPart(IContext context, int solrozoPartID, Cam3D partCam, SolrozoCamDrafterToolingGrants toolingGrants,
                             List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools, bool resetPart = false)
        {

            var result = false;
            partTools = null;
            try
            {
                // Both flags are reset before each draw, so values left by an earlier call don't
                // decide whether the bevel preparation steps run.
                PrecampreTraitements = false;
                EnglishLanguage = false;

                result = DrawPart(SolrozoCamHelper.ToContext(context), solrozoPartID, partCam, toolingGrants ,
                                  bradavanStartingPoints, sauvegardeReference, out partTools, resetPart);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Exception DrawPart");
            }

            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        public bool PrepareChanfer(IContext context, int solrozoPartID, Action<int> sauvegardeReference, out List<RemoteTool> partTools)
        {
            var result = false;
            partTools = null;
            try
            {
                result = process(SolrozoCamHelper.ToContext(context), solrozoPartID, sauvegardeReference, out partTools);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Exception PrepareChanfer");
            }

            return result;
        }

        public List<RemoteTool> GetPartListTools(IContext context, int solrozoPartID)
        {
            // Returns null, not an empty list, when no module exists or the part cannot be opened.
            if (_drafter == null || !TryOpenMachinablePart(solrozoPartID) )
            {
                return null;
            }

            return getToolingListSolrozoCam(SolrozoCamHelper.ToContext(context));
        }

        #endregion Plat

        #region BriseAir

        [HandleProcessCorruptedStateExceptions]
        public bool DrawOffcut(IContext context, int solrozoOffcutID, Face3D face, bool resetOffcut = false)
        {
            var result = false;
            try
            {
                result = DrawOffcut(SolrozoCamHelper.ToContext(context), solrozoOffcutID, face, resetOffcut);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Exception DrawOffcut");
            }

            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        public bool RotateOffcut(IContext context, int solrozoOffcutId, double angle)
        {
            var result = false;
            try
            {
                result = changeOffcutRotation(SolrozoCamHelper.ToContext(context), solrozoOffcutId, angle);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Exception RotateOffcut");
            }

            return result;
        }

        #endregion BriseAir

        [HandleProcessCorruptedStateExceptions]
        internal void Dispose()
        {
            try
            {
                // Release runs before Free. Any exception is swallowed, including the one thrown
                // when _drafter is already null. The finally block always clears the field, so the
                // next open re-runs Init.
                _drafter.Release();
                GC.SuppressFinalize(this);
                _drafter.Free();
            }
            catch
            {
            }
            finally
            {
                _drafter = null;
            }
        }

        #region CUSTOM

        private bool DrawOffcut(Wpm.Implement.Manager.IContext context, int solrozoOffcutID, Face3D face3D, bool resetOffcut = false)
        {
            if (_drafter == null || !TryOpenOffcut(solrozoOffcutID))
            {
                return false;
            }

            // Profiles are listed by walking FirstProfile/NextProfile until an identifier of zero
            // or less comes back, then deleted in one call. The offcut is saved only if something
            // was deleted.
            if (resetOffcut)
            {
                var profileIdentifiers = new List<int>();
                var position = 0;
                var identifier = _drafter.FirstProfile(out position);
                while (identifier > 0)
                {
                    profileIdentifiers.Add(identifier);
                    identifier = _drafter.NextProfile(ref position);
                }

                if (profileIdentifiers.Count > 0)
                {
                    _drafter.DeleteProfiles(profileIdentifiers.ToArray());
                    _drafter.SaveMachinablePart(true);
                }
            }

            // The outline and every inner loop of the face are defined with the Cut tooling and
            // sub-tooling. Any exception from defining or saving makes the method return false.
            const Tooling plasmaExterne = Tooling.Cut;
            const SubTooling plasma = SubTooling.Cut;

            try
            {
                DefineDrafter(context, face3D.Outline.Curves, plasmaExterne, plasma);
                foreach (var path in face3D.Inlines)
                {
                    DefineDrafter(context, path.Curves, plasmaExterne, plasma);
                }
                _drafter.SaveOffcut();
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
            Log.WriteLog(LogEventType.Information, string.Format(
                                                       "Calling TryOpenMachinablePart SolrozoCamId={0}, initDrafter={1}",
                                                       solrozoPartID, initDrafter));
            try
            {
                // Retry path: a failed first open calls back in with initDrafter true, which
                // disposes and recreates the module before opening again. Example: the open
                // throws, the recursion disposes, Init succeeds, the second open succeeds, and
                // true is returned. If the second open also throws, false is returned with no
                // further retry. If Init leaves _drafter null, the open call throws and takes the
                // same path.
                if (initDrafter)
                {
                    Dispose();
                }

                if (_drafter == null)
                {
                    Init();
                }

                _drafter.OpenMachinablePart(CamObjectType.Contour, solrozoPartID);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Exception TryOpenMachinablePart");
                return initDrafter ? false : TryOpenMachinablePart(solrozoPartID, true);
            }

            return true;
        }

        private bool DrawPart(Wpm.Implement.Manager.IContext context, int solrozoPartID, Cam3D cam3D, SolrozoCamDrafterToolingGrants toolingGrants,
                              List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools, bool resetPart = false)
        {
            partTools = null;
            if (_drafter == null || !TryOpenMachinablePart(solrozoPartID))
            {
                return false;
            }

            if (resetPart)
            {
                // Reset removes all current profiles, even when the list is empty. It cleans and
                // sticks the part only when it has a chamfer, then saves before anything new is
                // drawn.
                Log.WriteLog(LogEventType.Information, string.Format("Deleting solrozoPartID={0} geometry", solrozoPartID));
                List<int> bradavanInteriorContours = new List<int>();
                var position = 0;
                var identifier = _drafter.FirstProfile(out position);
                while (identifier > 0)
                {
                    bradavanInteriorContours.Add(identifier);
                    identifier = _drafter.NextProfile(ref position);
                }

                _drafter.DeleteProfiles(bradavanInteriorContours.ToArray());

                if (_drafter.HasChamfer())
                {
                    _drafter.Clean();
                    _drafter.Stick();
                }
                _drafter.SaveMachinablePart(true);
            }


            Log.WriteLog(LogEventType.Information, string.Format("Drawing solrozoPartID={0}", solrozoPartID));
            // Contour cuts are applied together with the holes before the contours are added.
            // Everything after depends on addContours succeeding; otherwise nothing more is saved
            // and false is returned.
            ApplyContourCuts(cam3D.Toolings.Parts.Contours, cam3D.Toolings.Parts.Holes);

            if (addContours(context, cam3D.Toolings.Parts.Contours, cam3D.Toolings.Parts.Chamfers, bradavanStartingPoints))
            {
                _drafter.SaveGeometry();
                // The caller's callback receives the part id right after the geometry save, before
                // bevel preparation and the remaining toolings are added.
                sauvegardeReference(solrozoPartID);
                var chamfers = cam3D.Toolings.Parts.Chamfers;
                // Bevel preparation is considered only when the part has chamfers, and each of the
                // two steps is further gated by its own flag.
                if (chamfers != null && chamfers.Count > 0)
                {
                    Log.WriteLog(LogEventType.Information, string.Format("PrepBevelPrecut for {0}", solrozoPartID));
                    if (PrecampreTraitements)
                    {
                        _drafter.PrepBevelPrecut();
                    }
                    if (EnglishLanguage)
                    {
                        _drafter.PrepBevel();
                    }
                }

                // The remaining toolings are added in a fixed order: markings, then
                // drilling/punching using the grants, scribings, millings with the grants' offset,
                // and finally lead cuts.
                addMarkings(context, cam3D.Toolings.Parts.Markings);
                ApplyDrillingPunching(context, cam3D.Toolings.Parts.Holes, toolingGrants);
                AddTooling_Scribings(context, cam3D.Toolings.Parts.Scribings);
                AddTooling_Millings(context, cam3D.Toolings.Parts.Millings, toolingGrants.MillingOffset);
                AddTooling_LeadCuts(context, cam3D.Toolings.Parts.Leadcuts);

                // prepareTools runs only when CustomizedMethod is set, and the final save comes
                // after it so its changes are stored with the part.
                if (CustomizedMethod)
                    prepareTools(context, solrozoPartID);
                _drafter.SaveMachinablePart(true);

                try
                {
                    // Width and Length are refreshed only if GetPartInfo succeeds; on failure the
                    // draw returns false.
                    var partInfo = _drafter.GetPartInfo();
                    Width = partInfo.Width;
                    Length = partInfo.Length;
                }
                catch (Exception e)
                {
                    Log.WriteLog(e, "Exception PartInfo");
                    _cachedHoleTags.Clear();
                    return false;
                }

                // The tool list is read only after the final save and the part-info refresh have
                // both succeeded.
                partTools = getToolingListSolrozoCam(context);
                _cachedHoleTags.Clear();
                return true;
            }
            return false;
        }

        #endregion CUSTOM
    }
}
