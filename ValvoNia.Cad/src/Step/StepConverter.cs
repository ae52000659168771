using System;
using System.IO;
using System.Linq;
using devDept.Eyeshot.Entities;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Analyzer3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Import;

namespace ValvoNia.Cad.Step
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;

    /// <summary>
    /// Converter of Step file to Cam3D corresponding objects
    /// </summary>
    public static class StepConverter
    {
        #region Public Methods

        /// <summary>
        /// Generate <see cref="Cam3D"/> from<see cref="StepFile"/> object.
        /// Each product in the step file is converted into an instance of a part in the generated
        /// <see cref="Cam3D"/> object.
        /// </summary>
        /// <param name="step"><see cref="StepFile"/> file to convert</param>
        /// <returns>Converted <see cref="Cam3D"/> object</returns>
        public static Cam3D ToCam3D(StepFile step)
        {
            Cam3D result = null;
            if (step != null)
            {
                result = new Cam3D(Cam3DType.Import);

                // Convert parts
                foreach (StepPart part in step.Parts)
                {
                    if (part.Nomenclature.Profile != null && part.Nomenclature.Profile.Name.Length > 0)
                    {
                        part.Cam3D = ToCam3D(part);
                        result.AddCam3D(part.Cam3D);

                        // If part is an assembly main part, place it at origin
                        if (part.AdditionnalHeaderAttributes.ContainsKey((PlmEntity.Assembly, PlmProperty.MasterPart)))
                        {
                            // The main-part name is upper-cased on both sides, so the match
                            // against the part name ignores case.
                            string masterName = part.AdditionnalHeaderAttributes[(PlmEntity.Assembly, PlmProperty.MasterPart)].ToUpper();
                            if (part.PartName.ToUpper() == masterName)
                            {
                                Part compPart = result.ProjectStructure.Parts.FindByName(part.Cam3D.ProjectStructure.Projects[0].Name, masterName.ToUpper());
                                if (compPart is not null)
                                {
                                    foreach (Assembly assy in compPart.GetAssemblies())
                                    {
                                        // A negative MainPartId means the assembly has no main
                                        // part yet; an assembly already given one by an earlier
                                        // product keeps it.
                                        if (assy.MainPartId < 0)
                                        {
                                            assy.MainPartId = compPart.Id;
                                            foreach (AssemblyItem ai in assy.AssemblyItems)
                                            {
                                                // Every item of the assembly is reset to identity so
                                                // the main part sits at the origin and the other
                                                // items are expressed relative to it.
                                                ai.Matrix = Geometry.Array.Matrix.Identity(4);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // For all assemblies without main part, get the part having the most generated profile length
                foreach (Assembly assy in result.ProjectStructure.Assemblies)
                {
                    // Only assemblies still lacking a main part after all products are converted
                    // reach this fallback.
                    if (assy.MainPartId < 0)
                    {
                        // Parts are ordered by ascending profile length, so the last one is the
                        // longest; a part with no profile item counts as length 0. With lengths
                        // 1200, 0 and 3500 the part with 3500 is chosen.
                        assy.MainPartId = assy.GetParts()?.OrderBy(p => p.GetProfileItem()?.Length ?? 0).LastOrDefault()?.Id ?? -1;
                        // If GetParts returns null the first choice gives -1, and the first part
                        // is tried instead; an empty assembly keeps -1.
                        if (assy.MainPartId < 0)
                            assy.MainPartId = assy.GetParts()?.FirstOrDefault()?.Id ?? -1;

                        // Always put the main part at origin if not already done
                        if (assy.MainPartId >= 0)
                        {
                            // Items are reset only when a main part was found, so an assembly with
                            // no parts is left unchanged.
                            foreach (AssemblyItem ai in assy.AssemblyItems)
                            {
                                ai.Matrix = Geometry.Array.Matrix.Identity(4);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Generate <see cref="Cam3D"/> from a step file path.
        /// Each product in the step file is converted into an instance of a part in the generated
        /// <see cref="Cam3D"/> object.
        /// </summary>
        /// <param name="stepPath">Path of the step file to convert</param>
        /// <returns>Converted <see cref="Cam3D"/> object</returns>
        public static Cam3D ToCam3D(string stepPath)
        {
            if (File.Exists(stepPath))
            {
                StepFile step = new StepFile(stepPath);
                step.Read();
                return ToCam3D(step);
            }
            return null;
        }

        /// <summary>
        /// Generate <see cref="Cam3D"/> from a <see cref="StepPart"/>.
        /// </summary>
        /// <param name="stepPart"><see cref="StepPart"/> to convert</param>
        /// <returns>Converted <see cref="Cam3D"/> object</returns>
        public static Cam3D ToCam3D(StepPart stepPart)
        {
            Matrix newOrgTransformation;

            // The Cam3D is created before the null test, so a null stepPart throws here rather
            // than reaching the final return.
            stepPart.Cam3D = new Cam3D(Cam3DType.Import);

            if (stepPart != null)
            {
                // The header update is expected to create the parts; later steps use Parts[0]
                // without checking the count, while only the CAD file assignment is guarded.
                stepPart.Nomenclature.UpdateCam3DHeader(stepPart.Cam3D);

                if (stepPart.Cam3D.ProjectStructure.Parts.Count > 0)
                    stepPart.Cam3D.ProjectStructure.Parts[0].SetCadFile(stepPart.StepFile);

                Analyzer3DResultItem resultItem = stepPart.GetDefaultResultItem();

                // When no default result exists, the first analysis result is used instead.
                if (resultItem == null)
                    resultItem = stepPart.AnalysisResult.FirstOrDefault();

                if (resultItem != null)
                {
                    if (resultItem != null)
                    {
                        if (Base.Param.ComplexPartManagement)
                        {
                            // Complex parts get their geometry directly from the B-rep instead of
                            // from analysis toolings.
                            if (resultItem.IsComplex)
                            {
                                stepPart.Cam3D.ProjectStructure.Parts[0].Analysis = PartAnalysis.ComplexPart;
                                var brep = EyeshotHelper.FromBrep(stepPart.Entity);
                                if (brep != null)
                                {
                                    PartGeometry partGeometry = new PartGeometry(GeometrySource.CAD, brep);
                                    if (partGeometry != null)
                                        stepPart.Cam3D.ProjectStructure.Parts[0].AddGeometry(partGeometry);
                                }
                            }
                        }

                        Transformation3D partTransformation = resultItem.PartTransformation;

                        // Non-complex parts are brought back into their analysis frame by the
                        // inverse of the part transformation; complex parts keep their CAD
                        // coordinates, so identity is used.
                        if (stepPart.Cam3D.ProjectStructure.Parts[0].Analysis != PartAnalysis.ComplexPart)
                            partTransformation.Matrix.Inverse(out newOrgTransformation);
                        else
                            newOrgTransformation = Matrix.Identity(4);

                        for (int i = 0; i < stepPart.Cam3D.ProjectStructure.Parts[0].PartItems.Count; ++i)
                        {
                            // Each part item takes the assembly placement of the same index
                            // followed by the reframing, so AssemblyTransformation must have at
                            // least as many entries as PartItems.
                            stepPart.Cam3D.ProjectStructure.Parts[0].PartItems[i].Matrix = stepPart.AssemblyTransformation[i].Matrix * newOrgTransformation;
                        }

                        if (resultItem.Part != null)
                        {
                            // Toolings are copied only for non-complex parts, matching the
                            // identity frame used for complex geometry above.
                            if (resultItem.IsComplex == false)
                            {
                                foreach (PartTooling tooling in resultItem.Part.GetToolings())
                                {
                                    // Toolings are cloned so the part does not share instances
                                    // with the analysis result.
                                    stepPart.Cam3D.ProjectStructure.Parts[0].AddTooling(tooling.Clone() as PartTooling, -1);
                                }
                            }
                        }
                    }
                }
            }
            return stepPart.Cam3D;
        }

        /// <summary>
        /// Analyze all part's entities
        /// </summary>
        /// <param name="stepFile"><see cref="StepFile"/> to analyze</param>
        /// <param name="options">Analyze options (see <see cref="Analyzer3DOptions"/>)</param>
        /// <param name="profile">Profile to use for analysis</param>
        public static void AnalyzeFile(StepFile stepFile, Analyzer3DOptions options = null, Profile profile = null)
        {
            if (options == null)
                options = new Analyzer3DOptions();

            // A null stepFile throws here.
            foreach (StepPart part in stepFile.Parts)
            {
                AnalyzePart(part, options, profile);
            }
        }

        /// <summary>
        /// Analyze step's entities for a given part
        /// </summary>
        /// <param name="stepPart"><see cref="StepPart"/> to analyze</param>
        /// <param name="options">Analyze options (see <see cref="Analyzer3DOptions"/>)</param>
        /// <param name="profile">Profile to use for analysis</param>
        public static void AnalyzePart(StepPart stepPart, Analyzer3DOptions options = null, Profile profile = null)
        {
            if (options == null)
                options = new Analyzer3DOptions();

            // The entity is cloned before scaling so the original B-rep in the step part keeps its
            // own units.
            Brep clonedBrep = stepPart.Entity.Clone() as Brep;
            double factor = GetBlockScale(stepPart);
            Brep scaledBrep = clonedBrep.Clone() as Brep;
            // Analysis runs on millimetre geometry; a block reference scale overrides the file
            // unit factor.
            scaledBrep.Scale(factor);

            Analyzer3D.Analyzer3D analyzer = new Analyzer3D.Analyzer3D(scaledBrep, options, stepPart.AdditionalEntities);
            // Results replace any earlier analysis of this part instead of accumulating.
            analyzer.RunAnalysis(profile);

            // Copy results
            stepPart.AnalysisResult.Clear();
            foreach (var item in analyzer.Results)
            {
                stepPart.AnalysisResult.Add(item);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Generate new part from a <see cref="StepFile"/>
        /// </summary>
        /// <param name="step"><see cref="StepFile"/> to convert</param>
        /// <returns><see cref="Cam3D"/> with new part</returns>
        private static Cam3D CreatePartFromStep(StepFile step)
        {
            if (step is null)
            {
                throw new ArgumentNullException(nameof(step));
            }
            Cam3D result = new Cam3D(Cam3DType.Part);
            Part part = null;

            // Create the new part
            if (!String.IsNullOrEmpty(step.FileName))
            {
                string partName = Path.GetFileNameWithoutExtension(step.FileName);
                if (!String.IsNullOrEmpty(partName))
                {
                    part = new Part(partName);
                    result.ProjectStructure.Parts.Add(part);
                }
            }

            if (part != null)
            {
                part.SetCadFile(step);
                // Both branches currently attach the same generic profile, so a part always
                // receives a profile item whether or not the file loaded and validated.
                if (step.IsLoaded && step.IsValid)
                {
                    UnknownProfile profile = new UnknownProfile();

                    // Add a generic profile as baseData
                    result.BaseData.Profiles.Add(profile);

                    // Set profile reference to profile item
                    PartProfileItem profileItem = new PartProfileItem();
                    // The profile item links to the profile by Id, so the profile is added to the
                    // base data first.
                    profileItem.ProfileId = profile.Id;

                    // Update part's profile item
                    result.ProfileItems.PartProfileItems.Add(profileItem);
                    part.ProfileItemId = profileItem.Id;
                }
                else
                {
                    UnknownProfile profile = new UnknownProfile();

                    // Add a generic profile as baseData
                    result.BaseData.Profiles.Add(profile);

                    // Set profile reference to profile item
                    PartProfileItem profileItem = new PartProfileItem();
                    profileItem.ProfileId = profile.Id;

                    // Update part's profile item
                    result.ProfileItems.PartProfileItems.Add(profileItem);
                    part.ProfileItemId = profileItem.Id;
                }
            }

            return result;
        }

        /// <summary>
        /// Find step reference for scaling during analysis (needed if entity has been referenced
        /// more than one).
        /// </summary>
        /// <param name="stepPart"><see cref="StepPart"/> to find scale factor from</param>
        /// <returns>Scale factor</returns>
        private static double GetBlockScale(StepPart stepPart)
        {
            // Get the scale (mainly for sheet for now which is always used inside block reference)
            double factor = 1d;
            // Only a block reference at the top of the first block stack supplies a scale; its X
            // factor is used for all axes.
            if (stepPart?.BlockStack?.FirstOrDefault()?.FirstOrDefault() is BlockReference block)
                factor = stepPart.BlockStack.First().First().GetScaleFactorX();
            else
                factor = devDept.Geometry.Utility.GetUnitsToMmFactor(stepPart.StepFile.Units);

            return factor;
        }

        #endregion Private Methods
    }
}
