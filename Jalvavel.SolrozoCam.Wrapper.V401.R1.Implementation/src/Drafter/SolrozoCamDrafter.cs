/*
 * Wraps a native drafting module so that a caller can turn a 3D CAM model into machining geometry
 * for parts and offcuts. Each public entry point converts its IContext with
 * SolrozoCamHelper.ToContext and forwards to a private overload inside a try/catch that logs the
 * failure and returns false. Each private overload first opens its target through
 * TryOpenMachinablePart or TryOpenOffcut. It can then delete the existing profiles, write contours
 * and toolings, and save. All calls share the _Drafter field: Dispose releases it and sets it
 * null, and the next TryOpenMachinablePart call creates it again through Init.
 */
using Actcut.ActcutModelManager;
using Solrozo.BaseUI;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Drafter
{
    public partial class SolrozoCamDrafter : Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamDrafter, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamBaseCommon
    {
        private string _DllPath;
        private int _ModelId;
        private int _CutMachineId;
        private DrafterModule _Drafter;
        /// <summary>
        /// When true, the private DrawPart calls UpdatePartTooling after all other toolings and
        /// before the final save.
        /// </summary>
        private bool _CustomizedMethod=false;
        /// <summary>
        /// Length and Width are overwritten from GetPartInfo after a successful DrawPart. They keep
        /// their previous values when that lookup throws.
        /// </summary>
        private double _Length;
        private double _Width;
        /// <summary>
        /// The public DrawPart sets both bevel flags to false before forwarding. The private
        /// DrawPart calls PrepBevelPrecut or PrepBevel only when the part has chamfers and the
        /// matching flag is true.
        /// </summary>
        private bool _bevelEnabled = false;
        private bool _bevelPrecutEnabled = false;
        /// <summary>
        /// Win32 SetDllDirectory adds one folder to the search path that later native library loads
        /// in this process use.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern bool SetDllDirectory(string lpPathName);
        public string Name { get { return "PAU DORDELIN"; } }
        public string DllPath
        {
            get { return _DllPath; }
            set
            {
                // The comparison skips the native call when the same path is assigned again. The
                // constructor assigns the path before Init, so the folder is already in the search
                // path when DrafterModule is created.
                if (_DllPath != value)
                {
                    _DllPath = value;

                    SetDllDirectory(_DllPath);
                }
            }
        }
        public int ModelId
        {
            get { return _ModelId; }
            set { _ModelId = value; }
        }

        public int CutMachineId
        {
            get { return _CutMachineId; }
            set { _CutMachineId = value;}
        }

        public bool CustomizedMethod
        {
            get { return _CustomizedMethod; }
            set { _CustomizedMethod = value; }
        }

        public double Length
        {
            get { return _Length; }
            set { _Length = value; }
        }

        public double Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        private bool BevelEnabled
        {
            get { return _bevelEnabled; }
            set { _bevelEnabled = value; }
        }

        private bool BevelPrecutEnabled
        {
            get { return _bevelPrecutEnabled; }
            set { _bevelPrecutEnabled = value; }
        }
        /// <summary>
        /// Keys are matched by HoleComparer rather than by reference. The map is cleared at the end
        /// of every successful DrawPart, so its entries do not carry over to the next part.
        /// </summary>
        Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>> _IdCamKeyHolesMacroTools = new Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>>(new HoleComparer());
        public SolrozoCamDrafter() { }

        /// <summary>
        /// The ids are assigned before Init because Init passes _ModelId and _CutMachineId to
        /// DrafterModule.Init. The parameterless constructor leaves _Drafter null until Init or the
        /// first open.
        /// </summary>
        public SolrozoCamDrafter(string dllPath,int modelId,int cutMachineId) : this()
        {
            DllPath = dllPath;
            ModelId = modelId;
            CutMachineId = cutMachineId;
            Init();
        }

        //Must release the module if not used anymore
        public void Init()
        {
            try
            {
                this._Drafter = new DrafterModule();
                _Drafter.Init(_ModelId, _CutMachineId);
            }
            catch (Exception)
            {

                // A failed Init leaves _Drafter null. TryOpenMachinablePart and TryOpenOffcut try
                // Init again on their next call, and the Draw and Open paths return false when it
                // fails again.
                _Drafter = null;
            }
        }

        /// <summary>
        /// HandleProcessCorruptedStateExceptions lets the catch block below also receive
        /// corrupted-state exceptions, such as access violations raised in native code. These are
        /// logged, and the method returns false.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public bool DrawPart(IContext context, int solrozoPartID, Cam3D partCam,SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools, bool resetPart = false)
        {
            var res = false;
            partTools = null;
            try
            {
                // Both flags are reset on every call, so a bevel setting never carries over from
                // one part to the next.
                BevelPrecutEnabled = false;
                BevelEnabled = false;
                res = DrawPart(SolrozoCamHelper.ToContext(context), solrozoPartID, partCam, toolingGrants, bradavanStartingPoints, sauvegardeReference,out partTools, resetPart);
            }
            catch (Exception x)
            {
                ValvoNia.Base.Log.WriteLog(x, "DrawPart - Error", "", false);
            }

            return res;
        }

        [HandleProcessCorruptedStateExceptions]
        public bool PrepareChanfer(IContext context, int solrozoPartID, Action<int> sauvegardeReference, out List<RemoteTool> partTools)
        {
            var res = false;
            partTools = null;
            try
            {
                // The result and partTools come straight from LoadPartExtended. An exception
                // leaves partTools null and the result false.
                res = LoadPartExtended(SolrozoCamHelper.ToContext(context), solrozoPartID, sauvegardeReference, out partTools);
            }
            catch (Exception x)
            {
                ValvoNia.Base.Log.WriteLog(x, "PrepareChanfer - Error", "", false);
            }
            return res;
        }

        public List<RemoteTool> GetPartListTools(IContext context, int solrozoPartID)
        {
            // Returns null when the part cannot be opened, rather than an empty list.
            if (TryOpenMachinablePart(solrozoPartID))
            {
                return this.GetPartListTools(SolrozoCamHelper.ToContext(context));
            }
            return null;
        }

        [HandleProcessCorruptedStateExceptions]
        public bool DrawOffcut(IContext context, int solrozoOffcutID, Face3D face, bool resetOffcut = false)
        {
            var res = false;
            try
            {
                res = DrawOffcut(SolrozoCamHelper.ToContext(context), solrozoOffcutID, face, resetOffcut);
            }
            catch (Exception x)
            {
                ValvoNia.Base.Log.WriteLog(x, "DrawOffcut - Error", "", false);
            }
            return res;
        }

        [HandleProcessCorruptedStateExceptions]
        public bool RotateOffcut(IContext context, int solrozoOffcutId, double angle)
        {
            var res = false;

            try
            {
                res = RotateOffcut(SolrozoCamHelper.ToContext(context), solrozoOffcutId, angle);
            }
            catch (Exception x)
            {
                ValvoNia.Base.Log.WriteLog(x, "RotateOffcut - Error", "", false);
            }

            return res;
        }


        /// <summary>
        /// Release runs before Free, and any exception from either call is swallowed. The finally
        /// block always nulls _Drafter, which makes the next TryOpenMachinablePart call run Init
        /// again.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal void Dispose()
        {
            try
            {
                _Drafter.Release();
                _Drafter.Free();
                GC.SuppressFinalize(this);
            }
            catch { }
            finally
            {
                _Drafter = null;
            }
        }

        bool DrawOffcut(Wpm.Implement.Manager.IContext context, int solrozoOffcutID, Face3D face, bool resetOffcut = false)
        {
            // Returns false without drawing when the offcut cannot be opened.
            if (!TryOpenOffcut(solrozoOffcutID)) return false;
            // Profile ids are collected by walking FirstProfile/NextProfile until an id of zero or
            // less comes back, then all are deleted in one call. For example, ids 3 and 7 followed
            // by 0 give DeleteProfiles([3, 7]). With no profiles, the array is empty.
            if (resetOffcut)
            {
                var bradavanProfiles = new List<int>();
                int iProfile, iContext;
                iProfile = _Drafter.FirstProfile(out iContext);
                while (iProfile > 0)
                {
                    bradavanProfiles.Add(iProfile);
                    iProfile = _Drafter.NextProfile(ref iContext);
                }


                _Drafter.DeleteProfiles(bradavanProfiles.ToArray());
                _Drafter.SaveMachinablePart(true);
            }

            // The outline is written first, then each inner loop, all with Cut tooling. Any
            // exception returns false before SaveOffcut.
            try
            {
                SetGeometry(context, face.Outline.Curves, SolrozoCamDrafterConstants.Tooling.Cut);
                foreach (var path in face.Inlines)
                {
                    SetGeometry(context, path.Curves, SolrozoCamDrafterConstants.Tooling.Cut);
                }
                _Drafter.SaveOffcut();
                return true;
            }
            catch { return false; }


        }


        [HandleProcessCorruptedStateExceptions]
        internal bool TryOpenMachinablePart(int solrozoPartID, bool initDrafter = false)
        {
            // At most two attempts are made. On the first failure, the catch calls this method
            // again with initDrafter true, which disposes the module, runs Init and reopens the
            // part. A second failure returns false.
            ValvoNia.Base.Log.WriteLog(LogEventType.DEBUG, string.Format("Usinage. Ouverture demande {0}, init= {1}", solrozoPartID, initDrafter));

            try
            {
                //If need to release the module before, we should init it again
                if (initDrafter) Dispose();

                //Test if module has been disposed
                if (_Drafter == null) Init();

                // default(CamObjectType) passes the enum's zero value.
                _Drafter.OpenMachinablePart(default(Actcut.ActcutModelHelper.CamObjectType), solrozoPartID);
            }
            catch (Exception x) {
                ValvoNia.Base.Log.WriteLog(x, "TryOpenMachinablePart - Error", "", false);
                if (initDrafter == false) return TryOpenMachinablePart(solrozoPartID, true);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Every step after UpdatePartContour runs only when that call succeeds. Otherwise the
        /// method returns false with partTools null and without calling sauvegardeReference.
        /// </summary>
        bool DrawPart(Wpm.Implement.Manager.IContext context, int solrozoPartID, Cam3D partCam,Jalvavel.Solrozo.Base.Interfaces.SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints,
           Action<int> sauvegardeReference, out List<RemoteTool> partTools,
           bool resetPart = false)
        {
            partTools = null;
            if (!TryOpenMachinablePart(solrozoPartID)) return false;
            if (resetPart)
            {
                Log.WriteLog(LogEventType.DEBUG, string.Format("Usinage. Reset en cours {0}", solrozoPartID));
                var bradavanProfiles = new List<int>();
                int iProfile, iContext;
                iProfile = _Drafter.FirstProfile(out iContext);
                while (iProfile > 0)
                {
                    bradavanProfiles.Add(iProfile);
                    iProfile = _Drafter.NextProfile(ref iContext);
                }

                _Drafter.DeleteProfiles(bradavanProfiles.ToArray());
                // Clean and Stick run only when the module reports a chamfer, and both happen
                // before the reset is saved.
                if (_Drafter.HasChamfer())
                {
                    _Drafter.Clean();
                    _Drafter.Stick();
                }
                _Drafter.SaveMachinablePart(true);
            }

            Log.WriteLog(LogEventType.DEBUG, string.Format("Usinage. Ecrire info {0}", solrozoPartID));
            // Part info from the contours and holes is written before the contour update that
            // decides whether the rest runs.
            WritePartInfo(partCam.Toolings.Parts.Contours, partCam.Toolings.Parts.Holes);

            if (UpdatePartContour(context, partCam.Toolings.Parts.Contours, partCam.Toolings.Parts.Chamfers, bradavanStartingPoints))
            {
                _Drafter.SaveGeometry();
                // The callback receives the part id after the geometry is saved but before
                // markings, holes and the other toolings are written.
                sauvegardeReference(solrozoPartID);
                var chanfreins = partCam.Toolings.Parts.Chamfers;
                // The null-conditional makes a null chamfer list count as none, so no bevel
                // preparation happens.
                if(chanfreins?.Count > 0)
                {
                    Log.WriteLog(LogEventType.DEBUG, string.Format("Usinage. Chanfreins trouvés {0}", solrozoPartID));
                    if (BevelPrecutEnabled)
                    {
                        _Drafter.PrepBevelPrecut();

                    }
                    if (BevelEnabled)
                    {
                        _Drafter.PrepBevel();
                    }

                }
                UpdatePartMarking(context, partCam.Toolings.Parts.Markings);

                // toolingGrants must be non-null here, because its MillingOffset is read two lines
                // below.
                WriteHoles(context, partCam.Toolings.Parts.Holes, toolingGrants);
                SetPartScribing(context, partCam.Toolings.Parts.Scribings);
                SetPartMillings(context, partCam.Toolings.Parts.Millings, toolingGrants.MillingOffset);
                SetPartLeadcut(context, partCam.Toolings.Parts.Leadcuts);
                if (_CustomizedMethod) UpdatePartTooling(context, solrozoPartID);
                // The final save covers every tooling written since SaveGeometry.
                _Drafter.SaveMachinablePart(true);

                // A failure while reading dimensions is logged only as a warning. The method still
                // returns true, and Width and Length keep their old values.
                try
                {
                    var partInfo = _Drafter.GetPartInfo();
                    Width = partInfo.Width;
                    Length = partInfo.Length;
                }
                catch (Exception x) { 
                    Log.WriteLog(x, "DrawPart - 2) GetPartInfo search dimension info - Warning", "", false);
                }
                // The tool list is read after the final save, so it reflects the toolings just
                // written.
                partTools = GetPartListTools(context);
                _IdCamKeyHolesMacroTools.Clear();
                return true;
            }
            return false;
        }

    }
}
