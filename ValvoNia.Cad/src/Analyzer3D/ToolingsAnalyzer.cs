/*
 * Detects tooling features on a part and writes them back to it, through two entry points.
 * AnalyzeBrep repairs a solid body, looks for chamfers on it with a strategy chosen by the
 * profile's section type, and attaches what it finds to the part. RunToolingAnalysis stores the
 * part in currentPart and, when the part has CAM data, runs a fixed sequence of hole-conversion,
 * contour, rotation, plate, macro and update steps on it. The analyzer options and the current
 * part are shared state between calls. The four collaborator interfaces are optional and may be
 * null.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Analyzer3D
{
    public partial class ToolingsAnalyzer : IDisposable
    {
        public ToolingAnalyzerOptions Options
        {
            get => analyzerOptions; set
            {
                if (analyzerOptions != value)
                    analyzerOptions = value;
            }
        }
        private ToolingAnalyzerOptions analyzerOptions;

        public ValvoNia.Cad.Cam3D.ProjectStructure.Part Part
        {
            get => currentPart; set
            {
                if (currentPart != value)
                    currentPart = value;
            }
        }
        private ValvoNia.Cad.Cam3D.ProjectStructure.Part currentPart;

        private IFlatStdConverter flatStdConverter;

        private IRotationChecker rotationChecker;

        private IReferenceUpdater referenceUpdater;

        private ICopingMacroUpdater copingMacroUpdater;

        /// <summary>
        /// Every collaborator is stored exactly as passed, so any of them may be null. The options
        /// always start as a fresh default instance, so Options is never null straight after
        /// construction.
        /// </summary>
        public ToolingsAnalyzer(IFlatStdConverter flatStdConverter =null, IRotationChecker rotationChecker = null,
            IReferenceUpdater referenceUpdater = null, ICopingMacroUpdater copingMacroUpdater = null)
        {
            this.analyzerOptions = new ToolingAnalyzerOptions();
            this.rotationChecker = rotationChecker;
            this.flatStdConverter = flatStdConverter;
            this.copingMacroUpdater = copingMacroUpdater;
            this.referenceUpdater = referenceUpdater;
        }

        public void AnalyzeBrep(Brep brep, ValvoNia.Cad.Cam3D.ProjectStructure.Part part, ToolingAnalyzerOptions options = null, List<Entity> additionalEntities = null)
        {
            // The null-conditional reads come before the argument checks, so a null part reaches
            // the ArgumentNullException below instead of failing here.
            var section = part?.GetProfile();

            var profileItem = part?.GetPartProfileItem();

            if (part == null) throw new ArgumentNullException(nameof(part));
            if (brep == null) throw new ArgumentNullException(nameof(brep));
            if (section == null) throw new ArgumentNullException(nameof(part), "profile is null.");
            if (section == null) throw new ArgumentNullException(nameof(part), "profile is null.");

            // A non-null options argument replaces the stored options for all later calls as well,
            // not only for this one.
            if (options != null)
                this.analyzerOptions = options;

            // The topology is fixed and the body rebuilt first, so both chamfer searches below
            // work on the repaired body.
            brep.FixTopology();
            brep.Rebuild(0, false);

            Dictionary<PartPlane, List<Tuple<List<CompositeCurve>, List<List<PartChamfer>>>>> chamfers = null;
            // M sections with a positive web radius, and the U3 and L2 subtypes, try the
            // radius-face analysis first and fall back to FindChamfers when it returns null. For
            // example, an M section with web radius 0 and another subtype goes straight to
            // FindChamfers.
            if ((section.Type == SectionType.M && section.GetWebRadius() > 0)
                || section.SubType == SectionSubType.U3
                || section.SubType == SectionSubType.L2)
            {
                chamfers = this.AnalyzeRadiusFaceChamfers(profileItem, brep);
                if (chamfers == null)
                    chamfers = this.FindChamfers(profileItem, brep);
            }
            else
                chamfers = this.FindChamfers(profileItem, brep);

            if (chamfers != null)
            {
                this.AddChamfers(part, chamfers, additionalEntities);
                // Additional entities are only stored on the part when chamfers were found. When
                // chamfers is null, they are ignored.
                if (additionalEntities != null)
                    this.addEntityAsDataToPart(brep, part, additionalEntities);
            }
        }

        public void RunToolingAnalysis(Part part)
        {
            // The part is stored even when it is null, and in that case nothing else runs. The
            // parameterless steps below get their part only through this field.
            this.currentPart = part;

            if (this.currentPart != null && this.currentPart.ItemCam3D != null)
            {
                if (Param.ConvertHolesCutting)
                {
                    var profile = part.GetProfile();
                    // Custom sections convert inline cuts to drillings with zero minimum diameter
                    // and length. Other sections use the configured cutting minimums and also
                    // convert drillings back to inline cuts.
                    if (profile?.Type == SectionType.Custom)
                        Cam3DHelper.ConvertInlineToDrilling(this.currentPart, 0, 0, 0.01);
                    else
                    {
                        Cam3DHelper.ConvertInlineToDrilling(this.currentPart, Param.CuttingMinDiameter, Param.CuttingMinLength, 0.01);
                        Cam3DHelper.ConvertDrillingToInline(this.currentPart, Param.CuttingMinDiameter, Param.CuttingMinLength, 0.0001);
                    }
                }

                Cam3DHelper.UpdateBackWebDrillings(this.currentPart);

                analyzeContours();
                tryCheckEndRotationFromSLIT();
                tryConvertPlate();
                CopePartMacros();
                UpdatePart();
                UpdateChevrons();
            }
        }

        public void Dispose()
        {
        }
    }
}
