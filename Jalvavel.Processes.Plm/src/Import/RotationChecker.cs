/*
 * Decides whether an angle or tube profile part should be turned about its axis so its machining
 * lands on preferred faces, and applies that turn. Both CheckPart overloads pick a priority order
 * for the profile kind, then run an analysis process. The process's RotatePartInfo event is
 * answered by building a PartInfo from the part as it stands, or from a rotated copy of its cam.
 * When the process returns a rotation, the cam is rotated. The Part overload then carries the turn
 * onto the Part by rebuilding its profile item and toolings from the rotated cam and multiplying
 * its part item matrices by the rotation transform. The TypeRotationSettings given at construction
 * are read by every call, and when they are null nothing is analysed.
 */
using Core = ValvoNia;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Analyzer3D;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Processes.Plm.PartAction.Actions.ProfileCheckingPartAction;
using Jalvavel.Processes.Plm.RotationAnalyse;
using Jalvavel.Processes.Plm.RotationAnalyse.Settings;
using System;
using System.Linq;
using ToolingType = Jalvavel.Processes.Plm.RotationAnalyse.ToolingType;
using ToolingPriority = Jalvavel.Processes.Plm.RotationAnalyse.ToolingPriority;

namespace Jalvavel.Processes.Plm.Import
{
    /// <summary>
    /// Stellt Methoden bereit Teile zu überprüfen und evtl. zu drehen.
    /// </summary>
    public class RotationChecker : IRotationChecker
    {
        /// <summary>
        /// Backing field for the settings that every check reads; it is set once, by the
        /// constructor.
        /// </summary>
        TypeRotationSettings typeRotationSettings;
        public TypeRotationSettings TypeRotationSettings
        {
            get { return typeRotationSettings; }
            private set { typeRotationSettings = value; }
        }
        /// <summary>
        /// Null is accepted here; both CheckPart overloads then return false without analysing or
        /// changing anything.
        /// </summary>
        public RotationChecker(TypeRotationSettings typeRotationSettings)
        {
            TypeRotationSettings = typeRotationSettings;
        }
        /// <summary>
        /// Überprüft einen <paramref name="cam"></paramref> und rotiert die Fertigungen falls nötig. 
        /// </summary>
        /// <param name="cam"></param>
        /// <returns>True, wenn cam rotiert wurde; sonst false.</returns>
        public bool CheckPart(CCam cam)
        {
            bool isDrillThrough, ret = false;
            if (cam == null)
            {
                throw new ArgumentNullException(nameof(cam));
            }
            // A head value of 1 marks the part as drilled through, and only then is the angle
            // analysis skipped. Example: a drilled-through L profile fails the first condition
            // below, is not a Tube either, and so returns false.
            isDrillThrough = cam.ReadHead(CCam.iDirectionInstructions).ToInt32(0) == 1;
            // The null check on the argument comes first, so a null cam throws even when there are
            // no settings.
            if (TypeRotationSettings == null)
            {
                return ret;
            }
            // The analysis works on the first part of a Cam3D conversion of the cam; this part is
            // also what the probes read when no turn is asked for.
            Part part = CamConverter.ToCam3D(cam).ProjectStructure.Parts.GetFirst();
            // Only the L and M categories take the angle path. GetSettings throws
            // ArgumentException for a profile that is not an L_Profile.
            if (!isDrillThrough && (cam.Shape.Category == Core.Base.Enums.Profile_Category.L || cam.Shape.Category == Core.Base.Enums.Profile_Category.M))
            {
                RotationAnalyseProcessArgs rotationAnalyseProcessArgs = GetSettings(part);
                if (rotationAnalyseProcessArgs != null)
                {
                    AngleRotationAnalyseProcess angleRotationAnalyseProcess = new AngleRotationAnalyseProcess();
                    // The handler is attached before Run so that any RotatePartInfo raised during
                    // Run is answered. For each candidate, it fills PartInfo with the toolings
                    // seen in that orientation.
                    angleRotationAnalyseProcess.RotatePartInfo += (sender, e) =>
                    {
                        foreach (RotateToolingFaces<AngleRotation> toolingInfo in e.RotateInfo)
                        {
                            // With no rotation, the unrotated part from the conversion above is
                            // described.
                            Part visitPart = part;
                            if (toolingInfo.Rotate == AngleRotation.Rotation)
                            {
                                // The turn is applied to temp, so probing leaves cam untouched;
                                // cam itself is rotated only after Run has picked a result.
                                CCam temp = cam.Copy(true);
                                temp.RotateAngles();
                                visitPart = CamConverter.ToCam3D(temp).ProjectStructure.Parts.GetFirst();
                            }
                            toolingInfo.PartInfo = GetPartInfo(visitPart);
                        }
                    };
                    // Only the Rotation result changes the cam, and that decides the return value.
                    if (angleRotationAnalyseProcess.Run(rotationAnalyseProcessArgs) == AngleRotation.Rotation)
                    {
                        cam.RotateAngles();
                        ret = true;
                    }
                }
            }
            else if (cam.Shape.Category == Core.Base.Enums.Profile_Category.Tube)
            {
                // GetTubeSettings returns null when no tube setting matches; the tube analysis is
                // then skipped and false is returned.
                RotationAnalyseProcessArgs rotationAnalyseProcessArgs = GetTubeSettings(part);
                if (rotationAnalyseProcessArgs != null)
                {
                    TubeRotationAnalyseProcess tubeRotationAnalyseProcess = new TubeRotationAnalyseProcess();
                    tubeRotationAnalyseProcess.RotatePartInfo += (sender, e) =>
                    {
                        foreach (RotateToolingFaces<TubeRotation> toolingInfo in e.RotateInfo)
                        {
                            Part visitPart = part;
                            // Each tube candidate other than None (for example Pos90) is described
                            // from a copy turned by exactly that amount.
                            if (toolingInfo.Rotate != TubeRotation.None)
                            {
                                CCam temp = cam.Copy(true);
                                temp.RotateTubes(toolingInfo.Rotate);
                                visitPart = CamConverter.ToCam3D(temp).ProjectStructure.Parts.GetFirst();
                            }
                            // The tube description also needs the drill-through flag of the chosen
                            // priority order, which the lambda captures from the args built above.
                            toolingInfo.PartInfo = GetPartInfo(visitPart, rotationAnalyseProcessArgs.PriorityOrder.DrillThrough);
                        }
                    };
                    // The returned value is the turn to apply, and None means keep the
                    // orientation.
                    TubeRotation ret2 = tubeRotationAnalyseProcess.Run(rotationAnalyseProcessArgs);
                    if (ret2 != TubeRotation.None)
                    {
                        cam.RotateTubes(ret2);
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Überprüft einen <paramref name="part"></paramref> und rotiert die Fertigungen falls nötig. 
        /// </summary>
        /// <param name="part"></param>
        /// <returns>True, wenn part rotiert wurde; sonst false.</returns>
        public bool CheckPart(Part part)
        {
            // Unlike the cam overload, this one decides on a cam built from the part and then
            // writes the chosen turn back onto the part.
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            // Without settings the part is left as is and false is returned.
            if (TypeRotationSettings != null)
            {
                // The probe copies below are taken from this cam, while an unrotated candidate is
                // described from part itself.
                CCam cam = CamConverter.ToCam(part);
                // The category comes from the part's profile rather than from a cam header, so no
                // drill-through test applies here.
                if (part.GetProfile().GetProfileCategory() == Core.Base.Enums.Profile_Category.L || part.GetProfile().GetProfileCategory() == Core.Base.Enums.Profile_Category.M)
                {
                    RotationAnalyseProcessArgs rotationAnalyseProcessArgs = GetSettings(part);
                    if (rotationAnalyseProcessArgs != null)
                    {
                        AngleRotationAnalyseProcess angleRotationAnalyseProcess = new AngleRotationAnalyseProcess();
                        angleRotationAnalyseProcess.RotatePartInfo += (sender, e) =>
                        {
                            foreach (RotateToolingFaces<AngleRotation> toolingInfo in e.RotateInfo)
                            {
                                Part visitPart = part;
                                if (toolingInfo.Rotate == AngleRotation.Rotation)
                                {
                                    CCam temp = cam.Copy(true);
                                    temp.RotateAngles();
                                    visitPart = CamConverter.ToCam3D(temp).ProjectStructure.Parts.GetFirst();
                                }
                                toolingInfo.PartInfo = GetPartInfo(visitPart);
                            }
                        };
                        // Only a Rotation result leads to any change of cam and part.
                        if (angleRotationAnalyseProcess.Run(rotationAnalyseProcessArgs) == AngleRotation.Rotation)
                        {
                            // The cam is turned first because RotatePart rebuilds the part's
                            // profile item and toolings from it; the other order would copy the
                            // unturned data.
                            cam.RotateAngles();
                            RotatePart(part, cam);
                            return true;
                        }
                    }
                }
                else if (part.GetProfile().GetProfileCategory() == Core.Base.Enums.Profile_Category.Tube)
                {
                    RotationAnalyseProcessArgs rotationAnalyseProcessArgs = GetTubeSettings(part);
                    if (rotationAnalyseProcessArgs != null)
                    {
                        TubeRotationAnalyseProcess tubeRotationAnalyseProcess = new TubeRotationAnalyseProcess();
                        tubeRotationAnalyseProcess.RotatePartInfo += (sender, e) =>
                        {
                            foreach (RotateToolingFaces<TubeRotation> toolingInfo in e.RotateInfo)
                            {
                                Part visitPart = part;
                                if (toolingInfo.Rotate != TubeRotation.None)
                                {
                                    CCam temp = cam.Copy(true);
                                    temp.RotateTubes(toolingInfo.Rotate);
                                    visitPart = CamConverter.ToCam3D(temp).ProjectStructure.Parts.GetFirst();
                                }
                                toolingInfo.PartInfo = GetPartInfo(visitPart, rotationAnalyseProcessArgs.PriorityOrder.DrillThrough);
                            }
                        };
                        // None leaves both cam and part unchanged and ends in the false return
                        // below.
                        TubeRotation ret = tubeRotationAnalyseProcess.Run(rotationAnalyseProcessArgs);
                        if (ret != TubeRotation.None)
                        {
                            cam.RotateTubes(ret);
                            // The same TubeRotation drives both the cam turn and the part turn, so
                            // the two stay in step.
                            RotateTubePart(part, cam, ret);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Builds the angle priority order: the user setting for equal or unequal angles, or an
        /// empty order, completed with default entries for any missing tooling types.
        /// </summary>
        private RotationAnalyseProcessArgs GetSettings(Part part)
        {
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            // Any non-L profile falls through to the ArgumentException at the end.
            L_Profile profile = part.GetProfile() as L_Profile;
            if (profile != null)
            {
                ToolingPriority toolingPriority = null;
                // Equal angles read EqualAngle and all other angles read Angle. A null setting
                // leaves toolingPriority null here.
                if (profile.IsEqualAngle())
                {
                    if (TypeRotationSettings.EqualAngle != null)
                    {
                        toolingPriority = TypeRotationSettings.EqualAngle.ToProcessSettings();
                    }
                }
                else if (TypeRotationSettings.Angle != null)
                {
                    toolingPriority = TypeRotationSettings.Angle.ToProcessSettings();
                }
                // A missing setting still gives a usable order, so the defaults below always have
                // something to extend.
                if (toolingPriority == null)
                {
                    toolingPriority = new ToolingPriority();
                }
                // Example: an unequal angle whose Angle setting is null ends with HeighestFace and
                // then SpecificNotchMacro, each listing Web before Flange. An equal angle gets
                // only the notch macro entry.
                if (!profile.IsEqualAngle())
                {
                    if (!toolingPriority.Contains(ToolingType.HeighestFace))
                    {
                        ToolingPriorityDetail heighestFaceDetail = new ToolingPriorityDetail(ToolingType.HeighestFace);
                        heighestFaceDetail.Add(new FaceDetail(ToolingFace.Web, false));
                        heighestFaceDetail.Add(new FaceDetail(ToolingFace.Flange, false));
                        toolingPriority.Add(heighestFaceDetail);
                    }
                }
                // A notch macro entry already present in the user settings is kept as configured
                // and is not duplicated.
                if (!toolingPriority.Contains(ToolingType.SpecificNotchMacro))
                {
                    ToolingPriorityDetail notchMacroDetail = new ToolingPriorityDetail(ToolingType.SpecificNotchMacro);
                    notchMacroDetail.Add(new FaceDetail(ToolingFace.Web, false));
                    notchMacroDetail.Add(new FaceDetail(ToolingFace.Flange, false));
                    toolingPriority.Add(notchMacroDetail);
                }
                if (toolingPriority != null)
                {
                    return new RotationAnalyseProcessArgs() { PriorityOrder = toolingPriority };
                }
                return null;
            }
            else
            {
                throw new System.ArgumentException(nameof(part));
            }
        }
        /// <summary>
        /// Builds the tube priority order from the SquareTube or Tube setting. There is no default
        /// here, so a missing setting yields null.
        /// </summary>
        private RotationAnalyseProcessArgs GetTubeSettings(Part part)
        {
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            // Any non-M profile falls through to the ArgumentException at the end.
            M_Profile profile = part.GetProfile() as M_Profile;
            if (profile != null)
            {
                ToolingPriority toolingPriority = null;
                // Square tubes read SquareTube and all other tubes read Tube.
                if (profile.IsSquareTube())
                {
                    if (TypeRotationSettings.SquareTube != null)
                    {
                        toolingPriority = TypeRotationSettings.SquareTube.ToProcessSettings();
                    }
                }
                else if (TypeRotationSettings.Tube != null)
                {
                    toolingPriority = TypeRotationSettings.Tube.ToProcessSettings();
                }
                if (toolingPriority != null)
                {
                    return new RotationAnalyseProcessArgs() { PriorityOrder = toolingPriority };
                }
                return null;
            }
            else
            {
                throw new System.ArgumentException(nameof(part));
            }
        }
        /// <summary>
        /// Erstellt die informationen der Fertigungen vons einem Teil.
        /// </summary>
        /// <param name="part"></param>
        /// <returns>Informationen der Fertigungen.</returns>
        private static PartInfo GetPartInfo(Part part)
        {
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            PartInfo partInfo = new PartInfo();
            ProfileCheckingPartActionHelper.AddCuts(part, partInfo);
            AnglesCheckingPartAction.AddMacros(part, partInfo);
            ProfileCheckingPartActionHelper.AddToolings(ToolingType.Drilling, part.GetToolings().Holes, partInfo, AnglesCheckingPartAction.GetFace);
            ProfileCheckingPartActionHelper.AddToolings(ToolingType.Marking, part.GetToolings().Markings, partInfo, AnglesCheckingPartAction.GetFace);
            ProfileCheckingPartActionHelper.AddToolings(ToolingType.Scribing, part.GetToolings().Scribings, partInfo, AnglesCheckingPartAction.GetFace);
            ProfileCheckingPartActionHelper.AddToolings(ToolingType.Leadcut, part.GetToolings().Leadcuts, partInfo, AnglesCheckingPartAction.GetFace);
            return partInfo;
        }
        /// <summary>
        /// Tube form of the description: holes go through AddDrillings with the drill-through flag
        /// instead of the generic drilling entry, and faces come from the tube face mapping.
        /// </summary>
        private static PartInfo GetPartInfo(Part part, bool isDrillThrough)
        {
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            PartInfo partInfo = new PartInfo();
            ProfileCheckingPartActionHelper.AddCuts(part, partInfo);
            TubesCheckingPartAction.AddMacros(part, partInfo);
            TubesCheckingPartAction.AddDrillings(part, partInfo, isDrillThrough);
            ProfileCheckingPartActionHelper.AddToolings(ToolingType.Marking, part.GetToolings().Markings, partInfo, TubesCheckingPartAction.GetFace);
            ProfileCheckingPartActionHelper.AddToolings(ToolingType.Scribing, part.GetToolings().Scribings, partInfo, TubesCheckingPartAction.GetFace);
            ProfileCheckingPartActionHelper.AddToolings(ToolingType.Leadcut, part.GetToolings().Leadcuts, partInfo, TubesCheckingPartAction.GetFace);
            return partInfo;
        }
        /// <summary>
        /// Maps the cam tube rotation to the part rotation type: the turn about the tube's length
        /// axis X, as TubesCheckingPartAction turns the part row. Any other value throws.
        /// </summary>
        private static RotationType GetRotationType(TubeRotation tubeRotation)
        {
            switch (tubeRotation)
            {
                case TubeRotation.Pos90:
                    return RotationType.RotationX90Positive;
                case TubeRotation.Neg90:
                    return RotationType.RotationX90Negative;
                case TubeRotation.Pos180:
                    return RotationType.RotationX180Positive;
                // CheckPart calls RotateTubePart only after ruling out None, so this case is not
                // reached from it.
                case TubeRotation.None:
                    return RotationType.None;
                default:
                    throw new ArgumentOutOfRangeException(nameof(tubeRotation));
            }
        }
        /// <summary>
        /// Post-multiplies every part item matrix by the rotation transform. Items without a matrix
        /// are skipped, and null PartItems makes this a no-op.
        /// </summary>
        private static void TranslatePart(Part part, Transformation3D transformation3D)
        {
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            if (transformation3D == null)
            {
                throw new ArgumentNullException(nameof(transformation3D));
            }
            if (part.PartItems != null)
            {
                foreach (PartItem partItem in part.PartItems)
                {
                    if (partItem.Matrix != null)
                    {
                        partItem.Matrix = partItem.Matrix * transformation3D.Matrix;
                    }
                }
            }
        }
        /// <summary>
        /// Turns a tube part by the chosen rotation. On success it takes the profile item and
        /// toolings from the already turned cam and moves the part items. When Rotate fails,
        /// nothing further is done and false is returned.
        /// </summary>
        private static bool RotateTubePart(Part part, CCam cam, TubeRotation tubeRotation)
        {
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            if (cam == null)
            {
                throw new ArgumentNullException(nameof(cam));
            }
            RotationType rotationType = GetRotationType(tubeRotation);
            Transformation3D transformation3D = null;
            // The turn is computed by part.Rotate, which reports the transform used through
            // transformation3D; that transform then drives the item update.
            if (part.Rotate(rotationType, out transformation3D, true))
            {
                // Profile and toolings are refreshed before the items are moved; TranslatePart
                // only touches part item matrices, so the two steps do not overlap.
                UpdateTubePartProfile(part, cam);
                if (transformation3D != null)
                {
                    TranslatePart(part, transformation3D);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Turns an angle part to match a cam already turned by RotateAngles, and returns false
        /// unless both partial turns succeed.
        /// </summary>
        private static bool RotatePart(Part part, CCam cam)
        {
            Transformation3D transformation3D = null;
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            if (cam == null)
            {
                throw new ArgumentNullException(nameof(cam));
            }
            Transformation3D transformation3DLeft = null;
            // An angle rotation is built as two turns of the part, V then UVU, the pair that
            // Part_Row.Rotate turns an angle section by.
            bool leftRot = part.Rotate(RotationType.V, out transformation3DLeft, false);
            Transformation3D transformation3DDown = null;
            // The second turn is requested even when the first one failed, because the two calls
            // are separate statements.
            bool downRot = part.Rotate(RotationType.UVU, out transformation3DDown, false);

            if (leftRot && downRot)
            {
                // The combined transform applies V then UVU, matching the order the turns were
                // made.
                transformation3D = transformation3DLeft * transformation3DDown;
                // Profile and toolings are taken from the turned cam in the same way as for tubes.
                UpdateTubePartProfile(part, cam);
                if (transformation3D != null)
                {
                    TranslatePart(part, transformation3D);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Replaces the part's profile reference and toolings with those of the first part
        /// converted from cam. The cam must already be turned for the result to match the new
        /// orientation.
        /// </summary>
        private static void UpdateTubePartProfile(Part part, CCam cam)
        {
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            if (cam == null)
            {
                throw new ArgumentNullException(nameof(cam));
            }
            Part newPart = cam.ConvertToCam3D().ProjectStructure.Parts.GetFirst();
            // New data is added to the part's own Cam3D, so the ids set below refer to entries in
            // that container.
            Cam3D ret = part.ItemCam3D;
            Profile sourceProfile = newPart.GetProfile();
            Profile newProfile = null;
            if (sourceProfile != null)
            {
                // Profiles are matched by name. An existing profile with the same name is reused,
                // and only an unknown name adds a clone.
                newProfile = ret.BaseData.Profiles.FindByName(sourceProfile.Name);
                if (newProfile == null)
                {
                    newProfile = (Profile)sourceProfile.Clone();
                    ret.BaseData.Profiles.Add(newProfile);
                }
            }
            var newPartProfileItem = newPart.GetPartProfileItem();
            PartProfileItem partProfileItem = null;
            if (newPartProfileItem != null)
            {
                // The profile item is cloned and given the profile id of the target container;
                // when the source has no profile, the clone keeps its own ProfileId.
                partProfileItem = (PartProfileItem)newPartProfileItem.Clone();
                if (newProfile != null)
                {
                    partProfileItem.ProfileId = newProfile.Id;
                }
                ret.ProfileItems.PartProfileItems.Add(partProfileItem);
            }
            if (partProfileItem != null)
            {
                // Only the part's reference moves to the new item. The previous profile item stays
                // in the collection.
                part.ProfileItemId = partProfileItem.Id;
            }
            // Clearing first means the part ends up with only the toolings of the turned cam, not
            // a mix of old and new ones.
            part.ClearToolings();
            part.AddToolings(newPart.GetToolings());
        }
    }
}
