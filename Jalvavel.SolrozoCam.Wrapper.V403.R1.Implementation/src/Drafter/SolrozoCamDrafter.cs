/*
 * Wraps a native drafting module so that callers can draw parts and offcuts and rotate offcuts,
 * with each call identified by an integer id. Setting the DLL path points the process's native DLL
 * search directory at it. Init then builds the module for the current model and cut-machine ids.
 * Each public method converts the public context with SolrozoCamHelper.ToContext and calls a
 * private overload of the same work. That overload opens the part or offcut, rewinds its profiles
 * if a reset is requested, draws the geometry and the toolings in a fixed order, and then saves.
 * All calls share the single _drafter instance, the two bevel flags and HolesMacroToolings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Actcut.ActcutModelHelper;
using Actcut.ActcutModelManager;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Win32 SetDllDirectory changes where the process looks for native DLLs; its boolean
        /// result is not checked here.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetDllDirectory(string lpPathName);
        #region Override fields of ISolrozoCamBaseCommon
        /// <summary>
        /// Get SolrozoCamDecoupe.dll name.
        /// </summary>
        public string Name => "SolrozoCamDecoupe.dll";
        #endregion

        #region Fields Privates
        private string _dllPath;
        public string DllPath
        {
            get => _dllPath;
            set
            {
                // The native directory is only set when the path actually changes. Assigning the
                // same string twice makes a single native call.
                if (_dllPath != value)
                {
                    _dllPath = value;
                    SetDllDirectory(_dllPath);
                }
            }
        }
        private int _modelId;
        public int ModelId { get => _modelId; set => _modelId = value; }
        private int _cutMachineId;
        public int CutMachineId { get => _cutMachineId; set => _cutMachineId = value; }
        private bool _customizedMethod;
        public bool CustomizedMethod { get => _customizedMethod; set => _customizedMethod = value; }

        private double _length;
        public double Length { get => _length; set => _length = value; }
        private double _width;
        public double Width { get => _width; set => _width = value; }
        private bool _scribeEnabled;
        private bool ScribeEnabled { get => _scribeEnabled; set => _scribeEnabled = value; }
        private bool _tagEnabled;
        private bool TagEnabled { get => _tagEnabled; set => _tagEnabled = value; }
        private DrafterModule _drafter;
        #endregion

        #region Fields Privates
        /// <summary>
        /// HoleComparer decides when two holes count as the same key, rather than reference
        /// equality. The private DrawPart empties this map at the end of every draw that succeeds.
        /// </summary>
        private Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>> HolesMacroToolings = new Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>>(new HoleComparer());
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SolrozoCamDrafter() : base()
        {
        }
        /// <summary>
        /// DllPath is assigned first so that the DLL directory is in place before Init creates the
        /// module, and Init reads both ids, so they must be set before it runs.
        /// </summary>
        public SolrozoCamDrafter(string dllPath, int modelId, int cutMachineId) : base()
        {
            this.DllPath = dllPath;
            this.ModelId = modelId;
            this.CutMachineId = cutMachineId;

            this.Init();
        }
        #endregion

        #region Public Members
        /// <summary>
        /// On any failure _drafter is left null, and the draw and open methods check for that and
        /// return false or null instead of touching the module.
        /// </summary>
        public void Init()
        {
            try
            {
                _drafter = new DrafterModule();
                _drafter.Init(this._modelId, this._cutMachineId);
            }
            catch (Exception ex)
            {
                _drafter = null;
            }            
        }

        /// <summary>
        /// Wrappers accept the public context type, convert it with SolrozoCamHelper.ToContext, and
        /// swallow any exception (corrupted-state ones included, via this attribute), so callers
        /// only ever see false or null.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public bool DrawPart(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoPartID, Cam3D partCam, SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools, bool resetPart = false)
        {
            bool returnValue = false;
            partTools = null;
            try
            {
                // Both bevel flags are cleared before every public draw, and the private DrawPart
                // reads them to decide whether PrepBevelPrecut or PrepBevel runs.
                TagEnabled = false;
                ScribeEnabled = false;
                returnValue = DrawPart(SolrozoCamHelper.ToContext(context), solrozoPartID, partCam, toolingGrants, bradavanStartingPoints, sauvegardeReference, out partTools, resetPart);
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex, "DrawPart", "", false);
            }
            return returnValue;
        }

        [HandleProcessCorruptedStateExceptions]
        public bool PrepareChanfer(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoPartID, Action<int> sauvegardeReference, out List<RemoteTool> partTools)
        {
            bool returnValue = false;
            partTools = null;
            try
            {
                // This overload of Open_Drafter returns the part's tools through partTools, and a
                // failure is only logged, giving false and a null list.
                returnValue = Open_Drafter(SolrozoCamHelper.ToContext(context), solrozoPartID, sauvegardeReference, out partTools);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "789189", "", false);
            }
            return returnValue;
        }
        public List<RemoteTool> GetPartListTools(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoPartID)
        {
            // It returns null when no module exists or the part cannot be opened, and it has no
            // try/catch, so exceptions from ToContext or GetTools reach the caller.
            if (_drafter == null || !TryOpenMachinablePart(solrozoPartID) )
            {
                return null;
            }
            return GetTools(SolrozoCamHelper.ToContext(context));
        }

        [HandleProcessCorruptedStateExceptions]
        public bool DrawOffcut(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoOffcutID, Face3D face, bool resetOffcut = false)
        {
            bool returnValue = false;
            try
            {
                // The converted context selects the private IContext overload, not this method
                // again.
                returnValue = this.DrawOffcut(SolrozoCamHelper.ToContext(context), solrozoOffcutID, face, resetOffcut);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "561778", "", false);
            }

            return returnValue;
        }
        [HandleProcessCorruptedStateExceptions]
        public bool RotateOffcut(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoOffcutId, double angle)
        {
            bool returnValue = false;
            try
            {
                returnValue = RotateOffcut(SolrozoCamHelper.ToContext(context), solrozoOffcutId, angle);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "RotateOffcut", "", false);
            }

            return returnValue;
        }

        /// <summary>
        /// When code unload from memory.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal void Dispose()
        {
            try
            {
                // The module is released before it is freed. The finally block always nulls
                // _drafter, so the next TryOpenMachinablePart builds a new one through Init.
                _drafter.Release();
                _drafter.Free();

                GC.SuppressFinalize(this);
            }
            catch (Exception ex)
            {
            }
            finally
            {
                _drafter = null;
            }
        }
        #endregion

        #region Private Members

        private bool DrawOffcut(IContext context, int solrozoOffcutID, Face3D face, bool resetOffcut = false)
        {
            if (_drafter == null || !this.TryOpenOffcut(solrozoOffcutID))
            {
                return false;
            }

            // A reset removes every existing profile before drawing, but it only deletes and saves
            // when at least one profile was found.
            if (resetOffcut)
            {
                List<int> profilesId = new List<int>();
                int iId = 0;

                // The cursor iId is filled by FirstProfile and advanced by NextProfile, and the
                // walk stops at the first id that is zero or negative.
                for (int id = _drafter.FirstProfile(out iId); id > 0; id = _drafter.NextProfile(ref iId))
                {
                    profilesId.Add(id);
                }

                if (profilesId.Count > 0)
                {
                    _drafter.DeleteProfiles(profilesId.ToArray());
                    _drafter.SaveMachinablePart(true);
                }
            }

            try
            {
                // The outer outline and each inner loop become profiles with Mark tooling and Cut
                // sub-tooling. Any exception here returns false, although deletions from a reset
                // have already been saved.
                this.createProfile(context, face.Outline.Curves, SolrozoCamDrafterConstants.Tooling.Mark, SolrozoCamDrafterConstants.SubTooling.Cut);
                foreach (var inline in face.Inlines)
                {
                    this.createProfile(context, inline.Curves, SolrozoCamDrafterConstants.Tooling.Mark, SolrozoCamDrafterConstants.SubTooling.Cut);
                }
                _drafter.SaveOffcut();
                return true;
            }
            catch
            { }
            return false;
        }

        //Open Machinable Part
        [HandleProcessCorruptedStateExceptions]
        internal bool TryOpenMachinablePart(int solrozoPartID, bool initDrafter = false)
        {
            Log.WriteLog(LogEventType.INFO, string.Format("TryOpenMachinablePart solrozoPartID: {0} initDrafter {1}", solrozoPartID, initDrafter), "", "");
            #region Open the CNC part
            try
            {
                // With initDrafter set, the current module is torn down and rebuilt before the
                // open is attempted.
                if (initDrafter)
                {
                    Dispose();
                }

                if (_drafter == null)
                {
                    // If Init fails, _drafter stays null and the open call below throws into the
                    // catch.
                    Init();
                }

                _drafter.OpenMachinablePart(CamObjectType.Contour, solrozoPartID);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "882923", "", false);

                // A failed open is retried once on a fresh module. For example, (5, false) fails,
                // then (5, true) disposes, re-inits and opens, and a second failure returns false.
                // So there are at most two attempts.
                if (!initDrafter)
                {
                    return TryOpenMachinablePart(solrozoPartID, true);
                }

                return false;
            }
            #endregion

            return true;
        }

        private bool DrawPart(IContext context, int solrozoPartID, Cam3D partCam, SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools, bool resetPart = false)
        {
            partTools = null;
            // Because of this check, a null module is not rebuilt here, even though
            // TryOpenMachinablePart could do it.
            if (_drafter == null || !TryOpenMachinablePart(solrozoPartID))
            {
                return false;
            }

            if (resetPart)
            {
                Log.WriteLog(LogEventType.INFO, string.Format("DrawPart reset solrozoPartID: {0}", solrozoPartID), "", "");
                List<int> profilesId = new List<int>();
                int iId = 0;

                for (int id = _drafter.FirstProfile(out iId); id > 0; id = _drafter.NextProfile(ref iId))
                {
                    profilesId.Add(id);
                }

                // Unlike the offcut reset, DeleteProfiles runs even with an empty list, and
                // chamfered parts are also cleaned and stuck before the save.
                _drafter.DeleteProfiles(profilesId.ToArray());
                if (_drafter.HasChamfer())
                {
                    _drafter.Clean();
                    _drafter.Stick();
                }
                _drafter.SaveMachinablePart(true);
            }

            Log.WriteLog(LogEventType.INFO, string.Format("DrawPart draw solrozoPartID: {0}", solrozoPartID), "", "");
            // Compound tools are filtered before the contours and chamfers are drawn. Only if
            // drawing succeeds are the geometry saved and the caller's callback invoked with the
            // part id.
            FilterCompoundTools(partCam.Toolings.Parts.Contours, partCam.Toolings.Parts.Holes);
            if (!DrawCurves(context, partCam.Toolings.Parts.Contours, partCam.Toolings.Parts.Chamfers, bradavanStartingPoints))
            {
                return false;
            }

            _drafter.SaveGeometry();
            // A null callback throws here, and the public DrawPart wrapper logs it and returns
            // false.
            sauvegardeReference(solrozoPartID);

            List<PartChamfer> chamfers = partCam.Toolings.Parts.Chamfers;
            // Bevel preparation is considered only when the part has at least one chamfer, and
            // then only for the flags that are enabled.
            if (chamfers != null && chamfers.Count > 0)
            {
                Log.WriteLog(LogEventType.INFO, string.Format("DrawPart bevel solrozoPartID: {0}", solrozoPartID), "", "");
                if (TagEnabled)
                {
                    _drafter.PrepBevelPrecut();
                }
                if (ScribeEnabled)
                {
                    _drafter.PrepBevel();
                }
            }

            // The remaining toolings are converted after the geometry save in this fixed order.
            // toolingGrants supplies both the hole grants and the milling offset.
            DrawMarkings(context, partCam.Toolings.Parts.Markings);
            ExplodeCompoundHolesGeometries(context, partCam.Toolings.Parts.Holes, toolingGrants);
            ConvertScribings(context, partCam.Toolings.Parts.Scribings);
            ConvertMillings(context, partCam.Toolings.Parts.Millings, toolingGrants.MillingOffset);
            ConvertLeadcuts(context, partCam.Toolings.Parts.Leadcuts);
            if (CustomizedMethod)
            {
                // This overload of Open_Drafter runs only when CustomizedMethod is set, and it
                // ignores the returned tools.
                Open_Drafter(context, solrozoPartID);
            }

            _drafter.SaveMachinablePart(true);

            try
            {
                // A failure to read the part size is only logged, so Length and Width keep their
                // values from the previous call.
                DrafterPartInfo partInfo = _drafter.GetPartInfo();
                Length = partInfo.Length;
                Width = partInfo.Width;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "DrawPart GetPartInfo", "", false);
            }

            // The tool list is read after the final save, and the hole macro map is cleared only
            // on this success path.
            partTools = GetTools(context);
            HolesMacroToolings.Clear();
            return true;
        }
    }
    #endregion
}
