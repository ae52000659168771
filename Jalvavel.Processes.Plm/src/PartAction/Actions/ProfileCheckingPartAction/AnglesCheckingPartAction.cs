/*
 * Decides whether an angle part row should be rotated and rotates it when needed. ActionPartRow
 * takes the first Cam3D part of the row's manager and gets a tooling priority order from the args
 * callback. It adds a HeighestFace entry for unequal L profiles and a SpecificNotchMacro entry
 * when these are absent, then runs an AngleRotationAnalyseProcess. That process raises
 * RotatePartInfo, and the handler fills one PartInfo per rotation entry with counts of cuts,
 * macros, markings, scribings, holes and leadcuts. AddMacros supplies the macro counts and GetFace
 * maps the plane of each tooling to a face. When Run returns Rotation, the row is rotated through
 * OnInvokeMethod and UpdateMatrix receives the matrix of the transformation applied.
 */
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Plm.AutoProcessing;
using Jalvavel.Processes.Plm.RotationAnalyse;
using ToolingType = Jalvavel.Processes.Plm.RotationAnalyse.ToolingType;
using System;
using System.Linq;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.PartAction.Actions.ProfileCheckingPartAction
{
    /// <summary>
    /// Part Action Class for angle part
    /// </summary>
    public class AnglesCheckingPartAction : PartActionBase,IAutoAction
    {

        /// <summary>
        /// Name of <see cref="AnglesCheckingPartAction"/> function
        /// </summary>
        public override string Name => "Profile Checking";

        private AnglesCheckingPartActionArgs m_args;

        /// <summary>
        /// Default ctor
        /// </summary>
        /// <param name="partActionForm"></param>
        /// <param name="args"></param>
        /// <param name="processingObject"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public AnglesCheckingPartAction(IPartActionContext partActionForm, AnglesCheckingPartActionArgs args, ProcessingObject processingObject = null)
            : base(partActionForm, null, processingObject)
        {
            if (args == null)
            {
                throw new ArgumentNullException(nameof(args));
            }
            m_args = args;
        }

        /// <summary>
        /// Action part row
        /// </summary>
        /// <param name="partRow"></param>
        /// <param name="checkedElementName"></param>
        /// <param name="param"></param>
        /// <param name="multiPart"></param>
        /// <returns></returns>
        protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            // Stays false unless the row rotation succeeds. A missing part, null toolings, an
            // unset callback or a non-rotation outcome all return false without changing the row.
            bool result = false;

            // Only the first part of the project structure is analysed, and any further parts are
            // ignored.
            Part part = partRow.GetManager().Cam3D.ProjectStructure.Parts.GetFirst();

            if (part != null)
            {

                if (part.GetToolings() != null)
                {
                    // Without a ToolingPriorityForPart callback, no analysis runs.
                    if (m_args.ToolingPriorityForPart != null)
                    {
                        ToolingPriority order = m_args.ToolingPriorityForPart(part);

                        // A null order from the callback is replaced with an empty ToolingPriority
                        // so that the entries below can still be added to it.
                        if (order == null)
                        {
                            order = new ToolingPriority();
                        }

                        // The as-cast gives null for any profile that is not an L_Profile, and
                        // that skips the HeighestFace entry.
                        var profil = part.GetProfile() as L_Profile;

                        if (profil != null)
                        {
                            // For an L profile whose IsEqualAngle is false, a HeighestFace entry
                            // listing flange then web is added, unless the callback's order
                            // already holds one.
                            if (!profil.IsEqualAngle())
                            {
                                if (!order.Contains(ToolingType.HeighestFace))
                                {
                                    ToolingPriorityDetail details = new ToolingPriorityDetail(ToolingType.HeighestFace);
                                    details.Add(new FaceDetail(ToolingFace.Flange, false));
                                    details.Add(new FaceDetail(ToolingFace.Web, false));
                                    order.Add(details);
                                }
                            }
                        }

                        //add specific notch macro
                        if (!order.Contains(ToolingType.SpecificNotchMacro))
                        {
                            // Added only when absent, so the callback can supply its own
                            // SpecificNotchMacro entry with a different face order; this default
                            // lists web before flange.
                            order.Add(new ToolingPriorityDetail(ToolingType.SpecificNotchMacro)
                            {
                                new FaceDetail(ToolingFace.Web,false),
                                new FaceDetail(ToolingFace.Flange,false)
                            });
                        }

                        if (order != null)
                        {
                            RotationAnalyseProcessArgs rotationAnalyseProcessArgs = new RotationAnalyseProcessArgs();
                            rotationAnalyseProcessArgs.PriorityOrder = order;


                            var rotProcess = new AngleRotationAnalyseProcess();

                            // Attached before Run. For each rotation entry in the event args, it
                            // replaces the entry's PartInfo with a new one built from the part as
                            // it would stand under that rotation.
                            rotProcess.RotatePartInfo += (sender, e) =>
                            {
                                foreach (var rot in e.RotateInfo)
                                {
                                    // Entries without rotation use the original part. Rotated
                                    // entries use the first part obtained by converting to a CCam,
                                    // calling RotateAngles and converting back to Cam3D.
                                    Part currentPart = part;

                                    //if rotation
                                    if (rot.Rotate == AngleRotation.Rotation)
                                    {
                                        ValvoNia.Cad.Cam.CCam cam = Core.Cad.Cam.CamConverter.ToCam(part);

                                        cam.RotateAngles();

                                        currentPart = Core.Cad.Cam.CamConverter.ToCam3D(cam).ProjectStructure.Parts.GetFirst();
                                    }

                                    // Cuts, macros and the four tooling kinds are counted into the
                                    // same new PartInfo, so each entry describes one candidate
                                    // orientation.
                                    rot.PartInfo = new PartInfo();

                                    ProfileCheckingPartActionHelper.AddCuts(currentPart, rot.PartInfo);
                                    AnglesCheckingPartAction.AddMacros(currentPart, rot.PartInfo);

                                    // GetFace is passed as the mapper from tooling plane to face.
                                    // Toolings on a plane other than the four web and flange
                                    // planes map to null.
                                    ProfileCheckingPartActionHelper.AddToolings(ToolingType.Marking, currentPart.GetToolings().Markings, rot.PartInfo,GetFace);
                                    ProfileCheckingPartActionHelper.AddToolings(ToolingType.Scribing, currentPart.GetToolings().Scribings, rot.PartInfo,GetFace);
                                    ProfileCheckingPartActionHelper.AddToolings(ToolingType.Drilling, currentPart.GetToolings().Holes, rot.PartInfo,GetFace);
                                    ProfileCheckingPartActionHelper.AddToolings(ToolingType.Leadcut, currentPart.GetToolings().Leadcuts, rot.PartInfo,GetFace);

                                    
                                }
                            };

                            // Only a Rotation outcome touches the row; any other outcome leaves
                            // result false.
                            if (rotProcess.Run(rotationAnalyseProcessArgs)==AngleRotation.Rotation)
                            {
                                ValvoNia.Cad.Geometry.Geometry3D.Transformation3D tr = null;

                                // partRow.Rotate is called through OnInvokeMethod, and tr and
                                // result are set from inside that call.
                                OnInvokeMethod(() =>
                                {
                                    // tr receives the transformation applied by the rotation. For an
                                    // angle section Part_Row.Rotate turns V then UVU whatever turn it
                                    // is given; V is passed (chosen).
                                    result = partRow.Rotate(RotationType.V, out tr);
                                });

                                // tr is read only after Rotate reports success, and its matrix is
                                // handed to UpdateMatrix.
                                if (result)
                                {
                                    UpdateMatrix(partRow, tr.Matrix);
                                }
                            }
                        }


                    }
                }

            }

            return result;

        }

        /// <summary>
        /// Get action description
        /// </summary>
        /// <returns></returns>
        protected override string GetDescription()
        {
            return "Checking Part Profile";
        }

        /// <summary>
        /// Adds macro counts for a part to partInfo, throwing ArgumentNullException on a null
        /// argument. Coping counts come from ComputeCopingData on the part's CCam conversion, which
        /// returns the web count before the flange count. The coping step is skipped when the
        /// conversion does not yield a CCam. Counts of zero add nothing, so a part with 2 web
        /// copings and 0 flange copings gets a single Web Macro entry of 2.
        /// </summary>
        internal static void AddMacros(Part part, PartInfo partInfo)
        {
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }

            if (partInfo == null)
            {
                throw new ArgumentNullException(nameof(partInfo));
            }

            double toe;
            double innerRadius;
            int nbOfFl;
            int nbOfWeb;

            if (Core.Cad.Cam.CamConverter.ToCam(part) is Core.Cad.Cam.CCam cam)
            {
                cam.ComputeCopingData(out toe, out innerRadius, out nbOfWeb, out nbOfFl, PartCopingType.All);

                if (nbOfWeb > 0)
                {
                    partInfo.AddTooling(ToolingType.Macro, ToolingFace.Web, nbOfWeb);
                }
                if (nbOfFl > 0)
                {
                    partInfo.AddTooling(ToolingType.Macro, ToolingFace.Flange, nbOfFl);
                }

            }

            // Null toolings or a null macro list skip the named scribing count without error.
            if (part.GetToolings() != null)
            {
                if (part.GetToolings().Macros != null)
                {
                    // Counts only scribing macros of status Normal (the unset status) named CRC, CSJ, ENC or ENH, matched
                    // case-insensitively through ToUpper.
                    int nbOfScribFromMacro = 0;
                    foreach (var macro in part.GetToolings().Macros)
                    {
                        if (macro.Type == PartMacroType.Scribing)
                        {
                            if (macro.Status == Core.Cad.Cam3D.ToolingStatus.Normal)
                            {
                                if (macro.Name.ToUpper() == "CRC"
                                 || macro.Name.ToUpper() == "CSJ"
                                 || macro.Name.ToUpper() == "ENC"
                                 || macro.Name.ToUpper() == "ENH")
                                {
                                    nbOfScribFromMacro += 1;
                                }
                            }
                        }
                    }
                    // For example, normal scribing macros named CRC, crc and XYZ give a count of
                    // 2, added as SpecificNotchMacro on the flange; XYZ is left out of the count.
                    if (nbOfScribFromMacro > 0)
                    {
                        partInfo.AddTooling(ToolingType.SpecificNotchMacro, ToolingFace.Flange, nbOfScribFromMacro);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the web planes (front and back) to the web and the flange planes (top and bottom)
        /// to the flange; any other plane gives null.
        /// </summary>
        public static ToolingFace? GetFace(PartPlane plane)
        {
            ToolingFace? result = null;

            switch (plane)
            {
                case PartPlane.FrontWeb:
                    result = ToolingFace.Web;
                    break;
                case PartPlane.BackWeb:
                    result = ToolingFace.Web;
                    break;
                case PartPlane.TopFlange:
                    result = ToolingFace.Flange;
                    break;
                case PartPlane.BottomFlange:
                    result = ToolingFace.Flange;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Explicit IAutoAction implementation that forwards to the class's own Run, so automatic
        /// processing starts the action the same way a direct call does.
        /// </summary>
        void IAutoAction.Run()
        {
            Run();
        }
    }
}
