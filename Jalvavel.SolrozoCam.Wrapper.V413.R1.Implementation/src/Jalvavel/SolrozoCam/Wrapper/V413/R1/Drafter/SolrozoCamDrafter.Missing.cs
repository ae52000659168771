using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Actcut.ActcutModelHelper;
using Actcut.ActcutModelManager;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using SolrozoCamDrafterConstants = Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Drafter
{
    /// <summary>
    /// The drafter's entry points, which no 4.1.3 piece holds: the module, its opening of a part, the part and offcut drawings
    /// and the chamfer preparation, written after 4.1.2 R2's drafter over the 4.1.3 pieces' own steps.
    /// </summary>
    public partial class SolrozoCamDrafter
    {
        private string _dllPath;
        private DrafterModule drafterModule;
        private int cutMachineId;

        /// <summary>The macro tools already read for a hole (holes compared by HoleComparer); emptied after each part drawn.</summary>
        private Dictionary<ValvoNia.Cad.Cam3D.Toolings.PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>> holeMacroTools =
            new Dictionary<ValvoNia.Cad.Cam3D.Toolings.PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>>(new HoleComparer());

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool SetDllDirectory(string lpPathName);

        public string Name => "SolrozoCam Drafter";

        public string DllPath
        {
            get { return _dllPath; }
            set
            {
                if (_dllPath != value)
                {
                    _dllPath = value;
                    SetDllDirectory(_dllPath);
                }
            }
        }

        public int ModelId { get; set; }

        public int CutMachineId { get => cutMachineId; set => cutMachineId = value; }

        public bool CustomizedMethod { get; set; }

        public double Length { get; set; }

        public double Width { get; set; }

        /// <summary>Set when a milling chamfer found its tool: the bevel precut runs after the contours.</summary>
        private bool BevelPrecutEnabled { get; set; }

        /// <summary>Set when a chamfer is cut with the OXY tool: the bevel preparation runs after the contours.</summary>
        private bool BevelPrepEnabled { get; set; }

        public SolrozoCamDrafter()
        {
        }

        public SolrozoCamDrafter(string dllPath, int modelId, int cutMachineId) : this()
        {
            DllPath = dllPath;
            ModelId = modelId;
            CutMachineId = cutMachineId;

            Init();
        }

        public void Init()
        {
            try
            {
                drafterModule = new DrafterModule();
                drafterModule.Init(ModelId, CutMachineId);
            }
            catch (Exception)
            {
                drafterModule = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        public bool DrawPart(IContext context, int solrozoPartID, Cam3D partCam, SolrozoCamDrafterToolingGrants toolingGrants,
                             List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools, bool resetPart = false)
        {
            var result = false;
            partTools = null;
            try
            {
                BevelPrecutEnabled = false;
                BevelPrepEnabled = false;

                result = DrawPart(SolrozoCamHelper.ToContext(context), solrozoPartID, partCam, toolingGrants,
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
                result = PrepareMachinablePart(SolrozoCamHelper.ToContext(context), solrozoPartID, sauvegardeReference, out partTools);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Exception PrepareChanfer");
            }

            return result;
        }

        public List<RemoteTool> GetPartListTools(IContext context, int solrozoPartID)
        {
            if (drafterModule == null || !TryOpenMachinablePart(solrozoPartID))
            {
                return null;
            }

            return BuildRemoteTools(SolrozoCamHelper.ToContext(context));
        }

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
                result = TryRotatePart(SolrozoCamHelper.ToContext(context), solrozoOffcutId, angle);
            }
            catch
            {
            }

            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        internal void Dispose()
        {
            try
            {
                drafterModule.Release();
                GC.SuppressFinalize(this);
                drafterModule.Free();
            }
            catch
            {
            }
            finally
            {
                drafterModule = null;
            }
        }

        /// <summary>The style a marking is drawn with: the tree's marking holds no style process, so each is drawn as font text.</summary>
        private static Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess MarkingStyleOf(ValvoNia.Cad.Cam3D.Toolings.PartMarking marking)
            => Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess.Text;

        /// <summary>The ids of the open drawing's profiles.</summary>
        private List<int> ProfileIds()
        {
            var ids = new List<int>();
            var position = 0;
            var identifier = drafterModule.FirstProfile(out position);
            while (identifier > 0)
            {
                ids.Add(identifier);
                identifier = drafterModule.NextProfile(ref position);
            }
            return ids;
        }

        private bool DrawOffcut(Wpm.Implement.Manager.IContext context, int solrozoOffcutID, Face3D face3D, bool resetOffcut = false)
        {
            if (drafterModule == null || !TryOpenOffcut(solrozoOffcutID))
            {
                return false;
            }

            if (resetOffcut)
            {
                var profileIdentifiers = ProfileIds();
                if (profileIdentifiers.Count > 0)
                {
                    drafterModule.DeleteProfiles(profileIdentifiers.ToArray());
                    drafterModule.SaveMachinablePart(true);
                }
            }

            try
            {
                // The outline and each inner loop are cut as outer contours with the cutting sub-tooling.
                var contours = new List<PartContour> { new PartContour { Contour = face3D.Outline, Type = PartContourType.Outline } };
                foreach (var path in face3D.Inlines)
                {
                    contours.Add(new PartContour { Contour = path, Type = PartContourType.Outline });
                }
                AddContourMachining(context, contours, null, null);
                drafterModule.SaveOffcut();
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
            Log.WriteLog(LogEventType.Information, string.Format("Calling TryOpenMachinablePart SolrozoCamId={0}, initDrafter={1}", solrozoPartID, initDrafter));
            try
            {
                if (initDrafter)
                {
                    Dispose();
                }

                if (drafterModule == null)
                {
                    Init();
                }

                drafterModule.OpenMachinablePart(CamObjectType.Contour, solrozoPartID);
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
            if (drafterModule == null || !TryOpenMachinablePart(solrozoPartID))
            {
                return false;
            }

            if (resetPart)
            {
                Log.WriteLog(LogEventType.Information, string.Format("Deleting solrozoPartID={0} geometry", solrozoPartID));
                drafterModule.DeleteProfiles(ProfileIds().ToArray());
                drafterModule.SaveMachinablePart(true);
            }

            Log.WriteLog(LogEventType.Information, string.Format("Drawing solrozoPartID={0}", solrozoPartID));
            AssignToolCodes(cam3D.Toolings.Parts.Contours, cam3D.Toolings.Parts.Holes);

            if (AddContourMachining(context, cam3D.Toolings.Parts.Contours, cam3D.Toolings.Parts.Chamfers, bradavanStartingPoints))
            {
                drafterModule.SaveGeometry();
                sauvegardeReference(solrozoPartID);
                var chamfers = cam3D.Toolings.Parts.Chamfers;
                if (chamfers != null && chamfers.Count > 0)
                {
                    if (BevelPrecutEnabled)
                    {
                        drafterModule.PrepBevelPrecut();
                    }
                    if (BevelPrepEnabled)
                    {
                        drafterModule.PrepBevel();
                    }
                }

                AddPartMarkings(context, cam3D.Toolings.Parts.Markings);
                ProcessHoles(context, cam3D.Toolings.Parts.Holes, toolingGrants);
                DrawScribings(context, cam3D.Toolings.Parts.Scribings);
                DrawMillings(context, cam3D.Toolings.Parts.Millings, toolingGrants.MillingOffset);
                DrawLeadcuts(context, cam3D.Toolings.Parts.Leadcuts);

                if (CustomizedMethod)
                    ApplyAutoTooling(context, solrozoPartID);
                drafterModule.SaveMachinablePart(true);

                try
                {
                    var partInfo = drafterModule.GetPartInfo();
                    Width = partInfo.Width;
                    Length = partInfo.Length;
                }
                catch (Exception e)
                {
                    Log.WriteLog(e, "Exception PartInfo");
                    holeMacroTools.Clear();
                    return false;
                }

                partTools = BuildRemoteTools(context);
                holeMacroTools.Clear();
                return true;
            }
            return false;
        }
    }

    internal static class PathCircleExtensions
    {
        /// <summary>Whether the path is the given circle: a circle with the same centre and radius (within 1e-06).</summary>
        internal static bool IsCircleSame(this Path3D path, Circle3D circle)
        {
            if (path == null || circle == null || !path.IsCircle(1e-06) || !(path.Curves[0] is Circle3D own))
                return false;
            return Math.Abs(own.Radius - circle.Radius) <= 1e-06 && own.Center.DistanceTo(circle.Center) <= 1e-06;
        }
    }
}
