/*
 * Runs a two-stage analysis on a Brep solid. First, a ProfileAnalyzer looks for section profiles
 * on a worker thread, with the wait capped by a time limit. Then, for each validator that detected
 * a matching profile, a new clone of the stored solid is moved into that validator's frame and
 * passed to a ToolingsAnalyzer. Each accepted detection becomes an Analyzer3DResultItem that owns
 * a new single-part Cam3D. The constructor keeps its own clone of the input, RunAnalysis replaces
 * Results on every call, and CancelAnalysis needs a prior RunAnalysis.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;
using devDept.Eyeshot.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ValvoNia.Cad.Analyzer3D
{
    public class Analyzer3D
    {
        /// <summary>
        /// Cloned once at construction; every run and every detection starts from a further clone,
        /// so TransformBy and MergeFaces never touch this field or the caller's solid.
        /// </summary>
        private Brep originalBrep;
        /// <summary>
        /// May be null; when present, each detection clones these entities and moves the clones by
        /// the same transformation as the solid.
        /// </summary>
        private List<Entity> additionalEntities;
        /// <summary>
        /// Rebuilt on every run from that run's working clone.
        /// </summary>
        private PositionAnalyzer positionAnalyzer;
        private ProfileAnalyzer profileAnalyzer;
        private Analyzer3DOptions analyzerOptions;
        /// <summary>
        /// Stays null until the first RunAnalysis, then holds a new list per run.
        /// </summary>
        private List<Analyzer3DResultItem> results;

        #region "Properties"

        /// <summary>
        /// The setter accepts null as given, unlike the constructor, which substitutes default
        /// options.
        /// </summary>
        public Analyzer3DOptions AnalyzerOptions { get => analyzerOptions; set => analyzerOptions = value; }
        public ProfileAnalyzer ProfileAnalyzer { get => profileAnalyzer; }
        public List<Analyzer3DResultItem> Results { get => results; }

        #endregion "Properties"

        #region "Constructors"

        /// <summary>
        /// item must be non-null because Clone is called on it at once; a null options argument
        /// falls back to new default options.
        /// </summary>
        public Analyzer3D(Brep item, Analyzer3DOptions options, List<Entity> additionalEntities = null)
        {
            originalBrep = item.Clone() as Brep; //devdept
            this.analyzerOptions = options;
            this.additionalEntities = additionalEntities;
            if (analyzerOptions == null)
            {
                analyzerOptions = new Analyzer3DOptions();
            }
        }

        #endregion "Constructors"

        #region "Methods"

        /// <summary>
        /// A null profile accepts every detected profile; otherwise a detection must have the same
        /// Type, and its height and width must each be within 0.0001 of the requested ones.
        /// </summary>
        public void RunAnalysis(ValvoNia.Cad.Cam3D.BaseData.Profile profile)
        {
            if (originalBrep == null)
            {
                throw new ArgumentNullException("Brep cannot be null!");
            }
            Brep brep;
            {
                brep = originalBrep.Clone() as Brep;
                results = new List<Analyzer3DResultItem>();
                List<SectionSubType> sectionSubTypes = new List<SectionSubType>();
                var sectionTypes = new List<SectionType>();
                positionAnalyzer = new PositionAnalyzer(brep);

                /// Start with a profile analyzer and after with a tooling analyzer              
                ProfileAnalyzer currentProfileAnalyzer = new ProfileAnalyzer(brep, positionAnalyzer, analyzerOptions.ProfileAnalyzerOptions);
                profileAnalyzer = currentProfileAnalyzer;
                // Profile analysis runs on its own thread so the wait below can be bounded.
                Thread analyzeThread = new Thread(() =>
                {
                    currentProfileAnalyzer.RunAnalysis(profile);
                });
                analyzeThread.Start();
                // The cast applies before the multiplication, so a limit of 2.5 seconds becomes 2
                // and then 2000 ms. Join returns after that time even if the thread is still
                // running, and the code goes on with whatever ProfileRecoverList holds at that
                // moment.
                analyzeThread.Join((int)analyzerOptions.ProfileAnalyzerOptions.MaximumAnalysisTime * 1000);

                // profileAnalyzer is assigned before the thread starts, so it always belongs to
                // this run.
                if (profileAnalyzer.ProfileRecoverList != null)
                {
                    // Iterates a snapshot taken with ToList, because the analyzer thread may still
                    // be changing the live list after a timeout.
                    foreach (ProfileRecover recover in profileAnalyzer.ProfileRecoverList.ToList())
                    {
                        foreach (var validator in recover.Validators.Values)
                        {
                            // Only validators that have finished and reported a detection produce
                            // result items.
                            if (validator.State == ValidatorState.Terminated && validator.ResultType == ValidatorResult.Detected)
                            {
                                if (validator.Profile != null)
                                {
                                    if (profile != null)
                                    {
                                        // For example, heights of 100.0 and 100.00005 differ by
                                        // 0.00005, which counts as equal.
                                        bool hCorrect = Math.Abs(profile.GetHeight() - validator.Profile.GetHeight()) < 0.0001;
                                        bool wCorrec = Math.Abs(profile.GetWidth() - validator.Profile.GetWidth()) < 0.0001;
                                        if (!hCorrect || !wCorrec
                                            || profile.Type != validator.Profile.Type)
                                        {
                                            continue;
                                        }
                                    }
                                    sectionTypes.Add(validator.Profile.Type);
                                    sectionSubTypes.Add(validator.Profile.SubType);

                                    var id = validator.GetPartProfileItem();
                                    // Starting again from the original keeps the previous
                                    // detection's transformation and merged faces from carrying
                                    // over.
                                    brep = originalBrep.Clone() as Brep; //devdept
                                    // Faces are merged only for plates whose recover holds more
                                    // than two MaxXY entries.
                                    if (validator.Profile.Type == SectionType.Plate && recover.MaxXY.Count > 2)
                                    {
                                        try
                                        {
                                            // The merge runs on its own thread so it can be cut
                                            // off after 5 seconds.
                                            Thread mergefaceThread = new Thread(() =>
                                            {
                                                brep.MergeFaces();
                                                brep.Regen(1); // regen is necessary to calculate normals
                                            });

                                            mergefaceThread.Start();
                                            bool joined = mergefaceThread.Join(5000);
                                            // On timeout the thread is aborted, and the thrown
                                            // exception is caught just below.
                                            if (!joined)
                                            {
                                                mergefaceThread.Abort();
                                                throw new Exception("MergeFace faild for geometry");
                                            }
                                        }
                                        catch
                                        {
                                            // Any merge failure, a timeout included, falls back to
                                            // an unmerged clone, so the detection still goes
                                            // ahead.
                                            brep = originalBrep.Clone() as Brep; //devdept
                                        }
                                    }
                                    brep.TransformBy(validator.Transformation);

                                    var transformedAdditionalEntities = new List<Entity>();

                                    if (additionalEntities != null)
                                    {
                                        foreach (Entity entity in additionalEntities)
                                        {
                                            // The clones are transformed, which leaves the
                                            // caller's entities in their own frame.
                                            Entity transformed = entity.Clone() as Entity;
                                            transformed.TransformBy(validator.Transformation);
                                            transformedAdditionalEntities.Add(transformed);
                                        }
                                    }

                                    // Builds a one-part Cam3D linked by ids: the PartProfileItem
                                    // points to the profile clone through ProfileId, and the Part
                                    // points to the PartProfileItem through ProfileItemId.
                                    Cam3D.Cam3D cam3d = new Cam3D.Cam3D(Cam3DType.Profile);
                                    var profileToClone = validator.Profile.Clone() as Profile;
                                    cam3d.BaseData.Profiles.Add(profileToClone);
                                    id.ProfileId = profileToClone.Id;
                                    cam3d.ProfileItems.PartProfileItems.Add(id);

                                    var part = new Part();
                                    part.ProfileItemId = id.Id;
                                    cam3d.ProjectStructure.Parts.Add(part);

                                    ToolingsAnalyzer toolingAnalyzer = new ToolingsAnalyzer();
                                    try
                                    {
                                        // With complex-part management on, RO profiles skip the
                                        // tooling analysis but still get a result item.
                                        if (Param.ComplexPartManagement && profileToClone.Type == SectionType.RO)
                                        {
                                            // skip santisation
                                        }
                                        else
                                        {
                                            // If AnalyzeBrep throws, no result item is added and
                                            // the loop moves on to the next validator.
                                            toolingAnalyzer.AnalyzeBrep(brep, part, analyzerOptions.ToolingAnalyzerOptions, transformedAdditionalEntities);
                                        }

                                        // ForceComplex is set only under ComplexPartManagement,
                                        // and only for RO profiles or for plates the profile
                                        // analyzer marked as complex; IsComplex starts false.
                                        results.Add(new Analyzer3DResultItem()
                                        {
                                            ProfileRecover = recover,
                                            PartTransformation = new Transformation3D(validator.Transformation.Matrix),
                                            Part = part,
                                            ForceComplex = Param.ComplexPartManagement && (validator.Profile.Type == SectionType.RO
                                                || (validator.Profile.Type == SectionType.Plate && profileAnalyzer.IsComplex)),
                                            IsComplex = false,
                                        });
                                    }
                                    catch
                                    {
                                        // Do nothing, because no part transformation means that no operation can be done on this
                                        // part/section
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// profileAnalyzer stays null until RunAnalysis has run, so cancelling earlier cannot reach
        /// an analyzer.
        /// </summary>
        public void CancelAnalysis(List<SectionType> sections = null)
        {
            profileAnalyzer.CancelAnalysis(sections);
        }

        #endregion "Methods"
    }
}
