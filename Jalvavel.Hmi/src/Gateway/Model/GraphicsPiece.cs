/*
 * Serializable model of one piece, holding an id, a program id, identifier and attribute objects
 * and a repetition value, with text and JSON renderings plus property-by-property equality and
 * hashing. GenerateCam3D turns the piece into CAM structures: it appends a project, drawing,
 * assembly and part to the given Cam3D's project structure and links them by their ids. It then
 * reuses or creates the profile named after Attributes.ProgarlaVel, and for sector profiles it
 * adds a profile item and head and tail break toolings taken from the attribute angles. The built
 * part and the chosen profile type are kept in private fields that each call overwrites, and the
 * part is returned, or null when no profile is found or generated. ToCam3D builds only a bare
 * named part.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.BaseData;

namespace Jalvavel.Hmi.Gateway.Model
{
    [DataContract(Name = "GraphicsPiece")]
    public class GraphicsPiece : IEquatable<GraphicsPiece>, IValidatableObject
    {   
        /// <summary>
        /// Part built by the latest GenerateCam3D call; that call sets it to null when no profile
        /// could be found or generated.
        /// </summary>
        private Part part;
        /// <summary>
        /// Profile type picked by GenerateCam3D; each call first resets it to its default, and it
        /// stays at the default when no profile is found.
        /// </summary>
        private ProfileType ProfileType;

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicsPiece" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        /// <param name="programId">programId.</param>
        /// <param name="identifiers">identifiers.</param>
        /// <param name="attributes">attributes.</param>
        /// <param name="repetitions">repetitions.</param>
        public GraphicsPiece(decimal id = default, decimal programId = default, GraphicsPieceIdentifier identifiers = default, GraphicsPieceAttributes attributes = default, object repetitions = default)
        {
            Id = id;            
            ProgramId = programId;            
            Identifiers = identifiers;            
            Attributes = attributes;            
            Repetitions = repetitions;
        }
        
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="Id", EmitDefaultValue=true)]
        public decimal Id { get; set; }
        /// <summary>
        /// Gets or Sets ProgramId
        /// </summary>
        [DataMember(Name="ProgramId", EmitDefaultValue=true)]
        public decimal ProgramId { get; set; }
        /// <summary>
        /// Gets or Sets Identifiers
        /// </summary>
        [DataMember(Name="Identifiers", EmitDefaultValue=true)]
        public GraphicsPieceIdentifier Identifiers { get; set; }
        /// <summary>
        /// Gets or Sets Attributes
        /// </summary>
        [DataMember(Name="Attributes", EmitDefaultValue=true)]
        public GraphicsPieceAttributes Attributes { get; set; }
        /// <summary>
        /// Gets or Sets Repetitions
        /// </summary>
        [DataMember(Name="Repetitions", EmitDefaultValue=true)]
        public object Repetitions { get; set; }
     
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Each property goes on its own line; nested objects are appended through their own
            // ToString, and a null property appends nothing after its label.
            StringBuilder sb = new StringBuilder();
            sb.Append("class GraphicsPiece {\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  ProgramId: ").Append(ProgramId).Append("\n");
            sb.Append("  Identifiers: ").Append(Identifiers).Append("\n");
            sb.Append("  Attributes: ").Append(Attributes).Append("\n");
            sb.Append("  Repetitions: ").Append(Repetitions).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Because the class carries DataContract, Newtonsoft serializes only the DataMember
            // properties, so the private part and ProfileType fields never appear in the JSON.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast turns null or any non-GraphicsPiece input into null, which the typed
            // overload answers with false.
            return this.Equals(input as GraphicsPiece);
        }

        /// <summary>
        /// Returns true if GraphicsPiece instances are equal
        /// </summary>
        /// <param name="input">Instance of GraphicsPiece to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GraphicsPiece input)
        {
            if (input == null)
                return false;

            // A property matches when both sides are the same reference, including both null, or
            // when this side's value Equals the other's; all five properties must match.
            return 
                (
                    this.Id == input.Id ||
                    (this.Id != null &&
                    this.Id.Equals(input.Id))
                ) && 
                (
                    this.ProgramId == input.ProgramId ||
                    (this.ProgramId != null &&
                    this.ProgramId.Equals(input.ProgramId))
                ) && 
                (
                    this.Identifiers == input.Identifiers ||
                    (this.Identifiers != null &&
                    this.Identifiers.Equals(input.Identifiers))
                ) && 
                (
                    this.Attributes == input.Attributes ||
                    (this.Attributes != null &&
                    this.Attributes.Equals(input.Attributes))
                ) && 
                (
                    this.Repetitions == input.Repetitions ||
                    (this.Repetitions != null &&
                    this.Repetitions.Equals(input.Repetitions))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // The hash starts at 41 and folds in each property as hash * 59 + propertyHash, so
                // the first step gives 41 * 59 + Id.GetHashCode(); null reference properties are
                // skipped rather than contributing a term.
                int hashCode = 41;
                
                    hashCode = hashCode * 59 + this.Id.GetHashCode();
                
                    hashCode = hashCode * 59 + this.ProgramId.GetHashCode();
                if (this.Identifiers != null)
                    hashCode = hashCode * 59 + this.Identifiers.GetHashCode();
                if (this.Attributes != null)
                    hashCode = hashCode * 59 + this.Attributes.GetHashCode();
                if (this.Repetitions != null)
                    hashCode = hashCode * 59 + this.Repetitions.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            yield break;
        }

        private string PartName
        {
            get
            {
                // Part name built from the id, for example Id 12 gives "Part12".
                return $"Part{Id}";
            }
        }

        private string ProgarlaVelLocal
        {
            get
            {
                // Name under which the profile is looked up in, and stored into, the Cam3D base
                // data, for example ProgarlaVel 7 gives "ProfileNo7".
                return $"ProfileNo{Attributes.ProgarlaVel}";
            }
        }

        /// <summary>
        /// Appends this piece's structures to resultingCam3D and returns the new part;
        /// getProfileInfoFromId supplies profile details for an integer profile number when no
        /// profile with the ProgarlaVel name exists yet.
        /// </summary>
        internal Part GenerateCam3D(Cam3D resultingCam3D,Func<int,ProfileDetails> getProfileInfoFromId)
        {
            // Project, drawing and assembly are created from the identifier names and added in
            // this order, because each later object is linked through the Id of one created before
            // it.
            var project = new Project(Identifiers.Project);
            resultingCam3D.ProjectStructure.Projects.Add(project);
            var drawing = new Drawing(Identifiers.Drawing);
            resultingCam3D.ProjectStructure.Drawings.Add(drawing);
            drawing.ProjectId = project.Id;
            var assembly = new Assembly(Identifiers.Assembly);
            resultingCam3D.ProjectStructure.Assemblies.Add(assembly);
            var assemblyDrawing = new AssemblyDrawing(drawing.Id, 1);
            assembly.Drawings.Add(assemblyDrawing);
            var assemblyItem = new AssemblyItem(0, assemblyDrawing.Id);
            assembly.AssemblyItems.Add(assemblyItem);

            // The part is linked to the assembly through a PartAssembly and a PartItem whose guid
            // points at the assembly item, and the assembly's MainPartId then points back at the
            // part.
            part = new ValvoNia.Cad.Cam3D.ProjectStructure.Part(PartName);
            part.Unit = Unite.Millimeter;
            resultingCam3D.ProjectStructure.Parts.Add(part);
            var partAssembly = new PartAssembly(assembly.Id, 1);
            part.Assemblies.Add(partAssembly);
            var partItem = new PartItem(0, partAssembly.Id);
            part.PartItems.Add(partItem);
            partItem.Guids.Add(new PartGuid(assemblyItem.Id));
            assembly.MainPartId = part.Id;
            ProfileType = default(ProfileType);

            // Pieces sharing a ProgarlaVel reuse the profile already in base data; only on a miss
            // is a profile generated from the details looked up with the ToInt32(0) conversion of
            // ProgarlaVel and added.
            Profile profile = resultingCam3D.BaseData.Profiles.FindByName(ProgarlaVelLocal);
            if (profile == null)
            {
                profile = getProfileInfoFromId((Attributes.ProgarlaVel).ToInt32(0)).GenerateCam3dProfile(ProgarlaVelLocal);
                if (profile != null)
                    resultingCam3D.BaseData.Profiles.Add(profile);
            }

            // Without a profile the part is discarded and null is returned, while the project,
            // drawing, assembly and part added above stay in resultingCam3D.
            if (profile != null)
            {
                ValvoNia.Cad.Cam3D.ProfileItems.PartProfileItem partProfile = null;
                // Only Plate_Profile instances count as plates; every other profile kind is
                // handled as a sector.
                ProfileType = profile is Plate_Profile ? ProfileType.Plate : ProfileType.Sector;

                if (ProfileType == ProfileType.Sector)
                {
                    part.Analysis = PartAnalysis.Sector;
                    // Length is converted to double, and a Width of zero or less is stored as 0.
                    partProfile = new PartProfileItem()
                    {
                        Length = Convert.ToDouble(Attributes.Length),
                        Width = Attributes.Width > 0 ? Attributes.Width : 0,
                        ProfileType = ProfileType,
                        ProfileId = profile.Id                       
                    };
                    // Sign multipliers for the break angles: web angles keep their sign and flange
                    // angles are negated, while Z sections swap this; for example web 10 and
                    // flanges 5 give 10 and -5, or -10 and 5 on a Z section.
                    int wi = 1, fi=-1;
                    if (profile.Type == SectionType.Z)
                    {
                        wi = -1;
                        fi = 1;
                    }
                    // The break type is Both when both head angles are nonzero, Web when only the
                    // web angle is, and Flanges otherwise; since this branch needs at least one
                    // nonzero angle, the type is never None when the tooling is added.
                    if (Attributes.WebInitialAngle != 0 || Attributes.FlangesInitialAngle != 0)
                    {
                        var webInit = PartBreakType.None;
                        if (Attributes.WebInitialAngle != 0 && Attributes.FlangesInitialAngle != 0)
                         webInit  = PartBreakType.Both;
                        if (webInit == PartBreakType.None && Attributes.WebInitialAngle != 0)
                          webInit  = PartBreakType.Web;
                        if (webInit == PartBreakType.None)
                          webInit  = PartBreakType.Flanges;

                        if (webInit != PartBreakType.None)
                            part.AddTooling(new ValvoNia.Cad.Cam3D.Toolings.PartBreak(webInit, PartBreakSide.Head,  wi * Attributes.WebInitialAngle, fi * Attributes.FlangesInitialAngle) );
                    }
                    // Tail break built the same way as the head break, from the final web and
                    // flange angles.
                    if (Attributes.WebFinalAngle != 0 || Attributes.FlangesFinalAngle != 0)
                    {
                        var webEnd = PartBreakType.None;
                        if (Attributes.WebFinalAngle != 0 && Attributes.FlangesFinalAngle != 0)
                         webEnd  = PartBreakType.Both;
                        if (webEnd == PartBreakType.None && Attributes.WebFinalAngle != 0)
                          webEnd  = PartBreakType.Web;
                        if (webEnd == PartBreakType.None)
                          webEnd  = PartBreakType.Flanges;

                        if (webEnd != PartBreakType.None)
                            part.AddTooling(new ValvoNia.Cad.Cam3D.Toolings.PartBreak(webEnd, PartBreakSide.Tail,  wi * Attributes.WebFinalAngle, fi * Attributes.FlangesFinalAngle) );
                    }
                }
                else
                {
                    // Plates get this analysis and no profile item or breaks, so partProfile stays
                    // null and ProfileItemId is not set.
                    part.Analysis = PartAnalysis.HeadWebHeadWeb;
                }

                // Only sector pieces reach here with a profile item, which is registered in the
                // Cam3D profile items and referenced from the part by its id.
                if (partProfile != null)
                {
                    resultingCam3D.ProfileItems.PartProfileItems.Add(partProfile);
                    part.ProfileItemId = partProfile.Id;
                }

                // Z sections get a Z origin; every other section type gets a W origin.
                if (part.GetProfile().Type == SectionType.Z)
                    part.AddOrigin(OriginType.OriginZ);
                else
                    part.AddOrigin(OriginType.OriginW);
            }
            else
                part = null;

            return part;
        }

        /// <summary>
        /// Builds a standalone part named from Identifiers.Part in millimeters; it is not added to
        /// any Cam3D, and the local variable shadows the part field, which this method leaves
        /// unchanged.
        /// </summary>
        public Part ToCam3D()
        {
            var part = new Part
            {
                Name = Identifiers.Part,
                Unit = Unite.Millimeter
            };
            
            return part;
        }
    }
}
