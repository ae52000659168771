using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Robot;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// CamConverter converts 3D items into CAM object that can be used in the CAM robot process
    /// This class hierarchy is used to generate contour and path objects that can directly be used to generate robot programs
    /// </summary>
    public static partial class CamConverter
    {
        /// <summary>
        /// ICamContourConverter is the interface for CAM contour converters.
        /// The task of a Contour Converter is to convert 2D or 3D tubing, hull, or profiled items into a machinable(cnc) contour
        /// as used in the CAM process.
        /// </summary>
        public interface ICamContourConverter
        {
            /// <summary>
            /// Path3D is the 3 dimensional path created from the CAM contour item
            /// </summary>
            Path3D Path { get; }

            /// <summary>
            /// Plane is the cutting plane of the contour. This has the dimensions of the contour item
            /// </summary>
            PartPlane Plane { get; }

            /// <summary>
            /// Process specifies the contour process
            /// </summary>
            ContourProcess Process { get; }

            /// <summary>
            /// ToolDescription is the string conversion of the tool used to create the contour.
            /// </summary>
            string ToolDescription { get; }

            /// <summary>
            /// Status is the contour status used in the iLS plotter programming
            /// </summary>
            ContourStatus Status { get; }

            /// <summary>
            /// DefaultChamferType is the default chamfer type (SPECIAL = 99) that can be used for entry level programming().
            /// </summary>
            ContourChamfer DefaultChamferType { get; }

            /// <summary>
            /// Level represents the machine layer at which the contour is created
            /// each contour can be created on one, two , three or four levels which eases the direct programming of the plotter.
            /// </summary>
            Niveau Level { get; }

            /// <summary>
            /// DefaultChamferV0 is the first default dimension used for the chamfer process program
            /// The V0 is typically the width of the chamfer.For production, chamfer table usage is preferred.And chamfer table defaults should be used for a robot grade production.
            /// </summary>
            double DefaultChamferV0 { get; }

            /// <summary>
            ///DefaultChamferV1 is the second default dimension used for the chamfer process program
            /// The V1 is typically the height of the chamfer.For production, chamfer table usage is preferred.And chamfer table defaults should be used for a robot grade production.
            /// </summary>
            double DefaultChamferV1 { get; }

            /// <summary>
            /// DefaultChamferV2 is the second default dimension used for the chamfer process program
            /// The V2 is typically the height of the chamfer in second use.For production, chamfer table usage is preferred.And chamfer table defaults should be used for a robot grade production.
            /// </summary>
            double DefaultChamferV2 { get; }

            /// <summary>
            /// Task 1942: CAM | Chamfering check and improve
            /// DefaultChamferV3 is the third default dimension used for the chamfer process programming
            /// The V3 is typically the width of the chamfer in second use.For production, chamfer table usage is preferred.And chamfer table defaults should be used for a robot grade production.
            /// </summary>
            double DefaultChamferV3 { get; }

            /// <summary>
            /// GetChamfers provides a list of chamfers found for this contour.
            /// </summary>
            List<PartChamfer> GetChamfers();

            /// <summary>
            /// GetPart finds the parent part of the contour.
            /// </summary>
            Part GetPart();
        }

        /// <summary>
        /// ICamPathConverter is the interface for CAM path converters.
        /// The task of a Path Converter is to convert 2D and 3D lines (and polylines) with or without textual data (named) into
        /// a machineable(cnc) path as used in the CAM process.
        /// For scribing, these are the lines/polylines with a Z value.
        /// Z=1.0 represents a short line.
        /// Z=2.0(50-150mm) a medium length line.
        /// Z=3.0(150mm+) long lines.
        /// Names on lines represent the "ScribeText(PartText)" engraved on the part.
        /// For leadcutting, LeadIn and Leadout information is added.
        /// </summary>
        public interface ICamPathConverter
        {
            // PATH RELATED INFORMATION

            /// <summary>
            /// Path is the 3 dimensional path created from the CAM item (line or linestring)
            /// </summary>
            Path3D Path { get; }

            /// <summary>
            /// Plane is the cutting plane of the path. This is the dimension of the converted line.o
            /// </summary>
            PartPlane Plane { get; }

            /// <summary>
            /// Process specifies the path process (typically for leadcutting only)
            /// </summary>
            PathProcess Process { get; }

            /// <summary>
            /// Status is the CAM status in the robot language
            /// </summary>
            PathStatus Status { get; }

            /// <summary>
            /// Probe is the probing method (typically OFF)
            /// </summary>
            PathProbe Probe { get; }

            /// <summary>
            /// Type is the type of ScribingType from the path (typically ScribingText)
            /// ScribingText is the default ScribingType
            /// </summary>
            ScribingType Type { get; }

            /// <summary>
            /// ChamferType is and overridden value from ICamContourConverter to enforce a chamfer to the outside of the path
            /// </summary>
            PathChamfer ChamferType { get; }

            /// <summary>
            /// ChamferV0 is and overridden value from ICamContourConverter to enforce a chamfer to the outside of the path
            /// </summary>
            double ChamferV0 { get; }

            /// <summary>
            /// ChamferV1 is and overridden value from ICamContourConverter to enforce a chamfer to the outside of the path
            /// </summary>
            double ChamferV1 { get; }

            /// <summary>
            /// ChamferV2 is and overridden value from ICamContourConverter to enforce a chamfer to the outside of the path
            /// </summary>
            double ChamferV2 { get; }

            /// <summary>
            /// Task 511: Chamfering on linescribed parts
            /// ChamferV3 is default value for the width of the chamfer to the outside, for the secondary lens chamfer
            /// </summary>
            double ChamferV3 { get; }

            /// <summary>
            /// ProcessQuality defines production, normal, quick, with different path speed and process parameters.
            /// These depend on the preferences assigned to the user
            /// </summary>
            ScribingProcessQuality ProcessQuality { get; }

            /// <summary>
            /// DefaultDepth is the default depth of a scribing or leadcutting.
            /// It is the depth at which the robot tool XY moves from the current Z level to the Z level of scribing.
            /// This value depends on the tool used.
            /// </summary>
            double DefaultDepth { get; }

            /// <summary>
            /// In case that no path is to be generated, the converter may generate a ScribingProcess enumerator
            /// which only indicates that the tool is going to be changed or a tooling process is to be executed.
            /// ScribingProcess.NONE indicates to generate ScribingLine
            /// </summary>
            ScribingProcess ScribingProcess { get; }

            /// <summary>
            /// Group represents the scribing group or leadcutting group, but not the process group
            /// The group sequence is CAM settings | Windows Order | Add Item to temporary structure Sequence.
            /// </summary>
            int Group { get; }

            /// <summary>
            /// Sequence represents the group sequence.
            /// The sequence sequence is CAM settings | Windows Order | Add Item to temporary structure Sequence.
            /// </summary>
            int Sequence { get; }

            /// <summary>
            /// ReverseArcs requests the path process to adjust the sliced path arcs to standard robot values
            /// Task 512: Reverse Arcs on linescribed parts
            /// </summary>
            bool ReverseArcs { get; }

            // LEADCUTTING RELATED INFORMATION

            /// <summary>
            /// LeadcutType optional interface value filled in for linescribed parts (not yet applicable) the type of leadcut.
            /// By default LeadcutType.NONE.
            /// </summary>
            LeadcutType LeadcutType { get; }

            /// <summary>
            /// AutomaticLeadIn  optional to trigger automatic leadin check. AutomaticLeadIn mostly aligns with LeadcutType.CONTINUOUS
            /// NOT VERY RELEVANT MORE
            /// Task 1935: ScribingText | Automatic LeadIn on ScribingText
            /// </summary>
            bool AutomaticLeadIn { get; }

            /// <summary>
            /// The LeadInType represents the expected movement to lead in the partcutting
            /// By default the LeadInType = LeadInType.ARC
            /// </summary>
            LeadInType LeadInType { get; }

            /// <summary>
            /// The LeadInDimension p represents the length of the leadin movement.
            /// By default the leadout type = 0 representing a smallest arc (typically mounting hole diameter)
            /// </summary>
            double LeadInDimension { get; }

            /// <summary>
            /// The LeadOutType represents the expected movement to lead out the partcutting
            /// By default the leadout type = LeadOutType.ARC
            /// </summary>
            LeadOutType LeadOutType { get; }

            /// <summary>
            /// The LeadOutDimension represents the length of the lead out movement.
            /// By default the leadout type = 0 representing a smallest arc (typically mounting hole diameter)
            /// For drilling type leading the type = LeadOutType.DRILLING
            /// </summary>
            double LeadOutDimension { get; }

            /// <summary>
            /// ToolDescription is the string conversion of the tool used to create the contour.
            /// </summary>
            string ToolDescription { get; }

            /// <summary>
            /// GetPart finds the parent part of the path.
            /// </summary>
            Part GetPart();

            /// <summary>
            /// GetChamfers provides a list of chamfers found for this path.
            /// </summary>
            List<PartChamfer> GetChamfers();
        }

        // PATH IMPLEMENTATION

        /// <summary>
        /// PartLeadcutCamPathConverter is the path converter for leadcutting
        /// The PartLeadcut is encapsulated into a Part structure.
        /// </summary>
        public partial class PartLeadcutCamPathConverter : BaseCamPathConverter<PartLeadcut>
        {
            /// <summary>
            /// The LeadOutDimension for leadcutting is stored on the PartLeadcut
            /// </summary>
            public override double LeadOutDimension { get { return Item.LeadOutDimension; } }

            /// <summary>
            /// Constructot for the CamPathConverter
            /// </summary>
            public PartLeadcutCamPathConverter(PartLeadcut item) : base(item)
            {
            }

            /// <summary>
            /// GetChamfers returns a list of PartChamfer from the leadcutting's Part
            /// </summary>
            public override List<PartChamfer> GetChamfers()
            {
                // The parent part comes from the base converter. Its result is used here without a
                // null check, so a lead cut with no parent part makes the next statement throw a
                // NullReferenceException instead of returning an empty list.
                var part = GetPart();

                // A new list is built on every call, so the caller owns it and may add, remove or
                // sort entries freely. Repeated calls produce separate lists, and their elements
                // are separate clones each time.
                List<PartChamfer> chamfersRes = new List<PartChamfer>();

                // GetToolings is called again here and once more in the loop header, and each call
                // is assumed to return the same toolings. Both null checks must stay ahead of the
                // loop, because enumerating a null Chamfers collection would throw. When the
                // toolings or their chamfers are missing, the method returns an empty list and
                // never returns null. Callers can therefore iterate the result without their own
                // null check.
                if (part.GetToolings() != null && part.GetToolings().Chamfers != null)
                {
                    // The loop enumerates the chamfer collection held by the part. Adding or
                    // removing chamfers on that part while this loop runs would break enumeration
                    // on a standard List. This method itself only reads the collection and never
                    // changes it.
                    foreach (var chamfer in part.GetToolings().Chamfers)
                    {
                        // A chamfer belongs to this lead cut only when its LeadcutId equals the Id
                        // of the wrapped PartLeadcut. Chamfers linked to other lead cuts of the
                        // same part are left out, and so is any chamfer whose LeadcutId matches no
                        // lead cut. No deduplication is done, so if the same chamfer appears twice
                        // in the list it is returned twice. The result keeps the order of the
                        // part's Chamfers collection.
                        if (chamfer.LeadcutId == Item.Id)
                        {
                            // Each match is added as the result of Clone, cast to PartChamfer,
                            // rather than the instance held in the part's toolings. Callers
                            // receive objects separate from the ones stored on the part, so
                            // changing a returned chamfer does not reach back into the part's
                            // tooling list. The cast throws an InvalidCastException if Clone ever
                            // returns something that is not a PartChamfer. This method never
                            // catches it, so one such chamfer fails the whole call instead of
                            // being skipped.
                            chamfersRes.Add((PartChamfer)chamfer.Clone());
                        }
                    }
                }

                // The list is empty, not null, when the part has no toolings, has no chamfers, or
                // has no chamfer linked to this lead cut. Its count equals the number of matching
                // entries. For example, if three of five chamfers carry this lead cut's Id, three
                // clones are returned.
                return chamfersRes;
            }
        }
    }
}
