/*
 * Models one machining operation exchanged through the gateway: numeric ids, a type code, a skip
 * flag, an attributes object and an ordered list of additional items, with member-wise equality,
 * hashing and JSON output. GenerateCam3DTooling is the entry point that turns the operation into
 * Cam3D toolings on a part. It stores the tool list, dispatches on the type code and calls one
 * builder (holes, marking, 2D path, 3D vertex path or macro), whose result is appended through
 * AddTooling. The builders share GetPartPlanes to turn the Side code into part planes and
 * GetPoint3D to place 2D coordinates on a plane. The hole, marking and path builders also tag
 * their toolings with the operation type and the Id.
 */
using RestSharp;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Fnc;
using Jalvavel.Hmi.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Jalvavel.Hmi.Gateway.Model;

namespace Jalvavel.Hmi.Gateway.Model
{ 
    /// <summary>
    /// GraphicsOperation
    /// </summary>
    [DataContract(Name = "GraphicsOperation")]
    public class GraphicsOperation : IEquatable<GraphicsOperation>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicsOperation" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        /// <param name="parentId">parentId.</param>
        /// <param name="programId">programId.</param>
        /// <param name="pieceId">pieceId.</param>
        /// <param name="pieceNumber">pieceNumber.</param>
        /// <param name="toBeSkipped">toBeSkipped.</param>
        /// <param name="status">status.</param>
        /// <param name="type">type.</param>
        /// <param name="attributes">attributes.</param>
        /// <param name="additionalItems">additionalItems.</param>
        public GraphicsOperation(decimal id = default(decimal), decimal parentId = default(decimal), decimal programId = default(decimal), decimal pieceId = default(decimal), decimal pieceNumber = default(decimal), bool toBeSkipped = default(bool), decimal status = default(decimal), decimal type = default(decimal), GraphicsOperationAttributes attributes = default(GraphicsOperationAttributes), List<GraphicsOperationAdditionalItem> additionalItems = default(List<GraphicsOperationAdditionalItem>))
        {
            // Each argument is copied into its property unchanged; since every parameter is
            // optional, a parameterless call gives zero ids, false, and null Attributes and
            // AdditionalItems, and the assignment order has no effect because the properties are
            // independent.
            this.Id = id;
            this.PieceNumber = pieceNumber;
            this.Type = type;
            this.ToBeSkipped = toBeSkipped;
            this.Attributes = attributes;
            this.Status = status;
            this.ParentId = parentId;
            this.AdditionalItems = additionalItems;
            this.ProgramId = programId;
            this.PieceId = pieceId;
        }

        /// <summary>
        /// Id
        /// </summary>
        /// <value>Id</value>
        [DataMember(Name = "Id", EmitDefaultValue = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// ParentId
        /// </summary>
        /// <value>ParentId</value>
        [DataMember(Name = "ParentId", EmitDefaultValue = true)]
        public decimal ParentId { get; set; }

        /// <summary>
        /// ProgramId
        /// </summary>
        /// <value>ProgramId</value>
        [DataMember(Name = "ProgramId", EmitDefaultValue = true)]
        public decimal ProgramId { get; set; }

        /// <summary>
        /// PieceId
        /// </summary>
        /// <value>PieceId</value>
        [DataMember(Name = "PieceId", EmitDefaultValue = true)]
        public decimal PieceId { get; set; }

        /// <summary>
        /// PieceNumber
        /// </summary>
        /// <value>PieceNumber</value>
        [DataMember(Name = "PieceNumber", EmitDefaultValue = true)]
        public decimal PieceNumber { get; set; }

        /// <summary>
        /// ToBeSkipped
        /// </summary>
        /// <value>ToBeSkipped</value>
        [DataMember(Name = "ToBeSkipped", EmitDefaultValue = true)]
        public bool ToBeSkipped { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        /// <value>Status</value>
        [DataMember(Name = "Status", EmitDefaultValue = true)]
        public decimal Status { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        /// <value>Type</value>
        [DataMember(Name = "Type", EmitDefaultValue = true)]
        public decimal Type { get; set; }

        /// <summary>
        /// Gets or Sets Attributes
        /// </summary>
        [DataMember(Name = "Attributes", EmitDefaultValue = true)]
        public GraphicsOperationAttributes Attributes { get; set; }

        /// <summary>
        /// Gets or Sets AdditionalItems
        /// </summary>
        [DataMember(Name = "AdditionalItems", EmitDefaultValue = true)]
        public List<GraphicsOperationAdditionalItem> AdditionalItems { get; set; }
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Attributes and AdditionalItems are appended through their own ToString, so the list
            // prints as its type name rather than its elements, and a null reference appends
            // nothing.
            var sb = new StringBuilder();
            sb.Append("class GraphicsOperation {\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  ParentId: ").Append(ParentId).Append("\n");
            sb.Append("  ProgramId: ").Append(ProgramId).Append("\n");
            sb.Append("  PieceId: ").Append(PieceId).Append("\n");
            sb.Append("  PieceNumber: ").Append(PieceNumber).Append("\n");
            sb.Append("  ToBeSkipped: ").Append(ToBeSkipped).Append("\n");
            sb.Append("  Status: ").Append(Status).Append("\n");
            sb.Append("  Type: ").Append(Type).Append("\n");
            sb.Append("  Attributes: ").Append(Attributes).Append("\n");
            sb.Append("  AdditionalItems: ").Append(AdditionalItems).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Because the class carries DataContract, Newtonsoft writes only the DataMember
            // properties under their Name values, so the computed OperationType, ToolType and
            // Tools members never appear in the JSON.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast turns null or any other type into null, which the typed overload rejects
            // with false.
            return this.Equals(input as GraphicsOperation);
        }

        /// <summary>
        /// Returns true if GraphicsOperation instances are equal
        /// </summary>
        /// <param name="input">Instance of GraphicsOperation to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GraphicsOperation input)
        {
            if (input == null)
                return false;

            // The decimal and bool members compare by value. Attributes match when both references
            // are the same, including both null, or when Attributes.Equals says so.
            // AdditionalItems match when they are the same list or both are non-null with equal
            // elements in the same order, so a null list and an empty list are not equal.
            return 
                (
                    this.Id == input.Id ||
                    (this.Id.Equals(input.Id))
                ) && 
                (
                    this.ParentId == input.ParentId ||
                    (this.ParentId.Equals(input.ParentId))
                ) && 
                (
                    this.ProgramId == input.ProgramId ||
                    (this.ProgramId.Equals(input.ProgramId))
                ) && 
                (
                    this.PieceId == input.PieceId ||
                    (this.PieceId.Equals(input.PieceId))
                ) && 
                (
                    this.PieceNumber == input.PieceNumber ||
                    (this.PieceNumber.Equals(input.PieceNumber))
                ) && 
                (
                    this.ToBeSkipped == input.ToBeSkipped ||
                    (this.ToBeSkipped.Equals(input.ToBeSkipped))
                ) && 
                (
                    this.Status == input.Status ||
                    (this.Status.Equals(input.Status))
                ) && 
                (
                    this.Type == input.Type ||
                    (this.Type.Equals(input.Type))
                ) && 
                (
                    this.Attributes == input.Attributes ||
                    (this.Attributes != null &&
                    this.Attributes.Equals(input.Attributes))
                ) && 
                (
                    this.AdditionalItems == input.AdditionalItems ||
                    this.AdditionalItems != null &&
                    input.AdditionalItems != null &&
                    this.AdditionalItems.SequenceEqual(input.AdditionalItems)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Starts from 41 and folds in each member with a factor of 59, letting overflow wrap.
            // Null Attributes and AdditionalItems are skipped and null items add 0. Items are
            // folded in list order, so reordering the list changes the hash, in line with the
            // ordered SequenceEqual in Equals. The properties are settable, so changing one after
            // the object is placed in a hashed collection changes its hash.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                hashCode = (hashCode * 59) + this.Id.GetHashCode();
                hashCode = (hashCode * 59) + this.ParentId.GetHashCode();
                hashCode = (hashCode * 59) + this.ProgramId.GetHashCode();
                hashCode = (hashCode * 59) + this.PieceId.GetHashCode();
                hashCode = (hashCode * 59) + this.PieceNumber.GetHashCode();
                hashCode = (hashCode * 59) + this.ToBeSkipped.GetHashCode();
                hashCode = (hashCode * 59) + this.Status.GetHashCode();
                hashCode = (hashCode * 59) + this.Type.GetHashCode();
                if (this.Attributes != null)
                    hashCode = (hashCode * 59) + this.Attributes.GetHashCode();
                if (this.AdditionalItems != null)
                    foreach (var item in this.AdditionalItems)
                        hashCode = (hashCode * 59) + (item != null ? item.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(ValidationContext validationContext)
        {
            // No rules are checked, so validation always succeeds with an empty result.
            yield break;
        }

        /// <summary>
        /// Converts Type with the ToInt32 extension and casts it without checking that the enum
        /// defines it; GenerateCam3DTooling's default branch absorbs codes the enum does not list.
        /// </summary>
        public OperationTypeEnum OperationType
        {
            get
            {
                return (OperationTypeEnum)this.Type.ToInt32();
            }
        }

        /// <summary>
        /// Reads Attributes.TS two ways. Text containing "TS" is treated as an enum name and parsed
        /// only if it matches a defined ToolTypeEnum name exactly, otherwise it gives NotDefined;
        /// for example "TS12" gives TS12 and "TSX" gives NotDefined. Any other text is converted to
        /// a number and cast directly. Attributes and TS must be non-null.
        /// </summary>
        public ToolTypeEnum ToolType
        {
            get
            {
                if (this.Attributes.TS.Contains("TS"))
                {
                    if (Enum.IsDefined(typeof(ToolTypeEnum), this.Attributes.TS))
                        return (ToolTypeEnum)(Enum.Parse(typeof(ToolTypeEnum), this.Attributes.TS));
                    else
                        return ToolTypeEnum.NotDefined;
                }
                else
                {
                    return (ToolTypeEnum)(this.Attributes.TS.ToInt32());
                }
            }
        }

        /// <summary>
        /// Holds the tool list assigned by GenerateCam3DTooling; it stays null until then, which
        /// makes GetToolDetail return null.
        /// </summary>
        private List<ToolListRecord> _tools;
        public List<ToolListRecord> Tools
        {
            get
            {
                return _tools;
            }
            set
            {
                _tools = value;
            }
        }

        /// <summary>
        /// Looks for the first tool record whose numeric ToolType equals this operation's ToolType
        /// and whose Code ends with Attributes.COD, then asks the HmiHelper singleton for that
        /// record's details by Id. It returns null when Tools is null or no record matches.
        /// </summary>
        public ToolDetails GetToolDetail()
        {
            if(this.Tools != null)
            {
                ToolListRecord t = this.Tools.Where(a => a.ToolType == (int)this.ToolType && a.Code.EndsWith(this.Attributes.COD)).FirstOrDefault();
                if (t != null)
                {
                    return HmiHelper.Instance.GetToolDetails(t.Id);
                }
            }
            return null;
        }

        /// <summary>
        /// Maps the Side code to a list of planes; null or a length other than 1 or 2 gives an
        /// empty list. One-character codes D, A, B and X give one plane each, and other letters
        /// give none.
        /// </summary>
        public List<PartPlane> GetPartPlanes(SectionType prfType, string side)
        {
            List<PartPlane> result = new List<PartPlane>();
            if (side != null)
            {
                switch (side.Length)
                {
                    case 1:
                        switch (side[0])
                        {
                            case 'D': result.Add(PartPlane.Right); break;
                            case 'A': result.Add(PartPlane.Left); break;
                            case 'B': result.Add(PartPlane.Top); break;
                            case 'X': result.Add(PartPlane.AllFaces); break;
                        }
                        break;

                    // Two-character codes go through two switches, so one code can yield two
                    // entries. For example "I1" gives [Top|Bottom, Top], "XD" gives
                    // [BottomChannel, Right], and "AD" gives only [TopChannel|BottomChannel]
                    // because 'A' has no first-letter case. GetHolings uses every entry, while
                    // GetMarking and GetPathTooling use the first.
                    case 2:
                        switch (side[0])
                        {
                            case 'X': result.Add(PartPlane.BottomChannel); break;
                            case 'I': result.Add(PartPlane.Top | PartPlane.Bottom); break;
                        }
                        switch (side)
                        {
                            case "I1":
                                result.Add(PartPlane.Top);
                                break;
                            case "I2":
                                result.Add(PartPlane.Bottom);
                                break;
                            // For "XA" and "XB" the hat choice depends on the section type: an UPR
                            // profile gets UpperHat with Left for XA and LowerHat with Right for
                            // XB, and every other type gets the opposite hat.
                            case "XA":
                                if (prfType == SectionType.UPR)
                                    result.Add(PartPlane.UpperHat | PartPlane.Left);
                                else
                                    result.Add(PartPlane.LowerHat | PartPlane.Left);
                                break;
                            case "XB":
                                if (prfType == SectionType.UPR)
                                    result.Add(PartPlane.LowerHat | PartPlane.Right);
                                else
                                    result.Add(PartPlane.UpperHat | PartPlane.Right);
                                break;
                            case "XD":
                                result.Add(PartPlane.Right);
                                break;
                            case "XC":
                                result.Add(PartPlane.Left);
                                break;
                            case "AD":
                                result.Add(PartPlane.TopChannel | PartPlane.BottomChannel);
                                break;
                        }
                        break;

                    default:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Dispatches on the same cast of Type that OperationType uses, and each case appends at
        /// most its builder's result to the part.
        /// </summary>
        public void GenerateCam3DTooling(Cam3D resultingCam3D, Part c3dpa, List<ToolListRecord> tools)
        {
            // Tools must be assigned first, because the hole builder reaches GetToolDetail, which
            // reads this list.
            this.Tools = tools;
            switch ((OperationTypeEnum)this.Type.ToInt32())
            {
                case OperationTypeEnum.Hol:
                case OperationTypeEnum.Point:
                case OperationTypeEnum.Slot:
                case OperationTypeEnum.Tap:
                case OperationTypeEnum.Deburr:
                case OperationTypeEnum.Bore:
                case OperationTypeEnum.Flare:
                case OperationTypeEnum.FHol:
                case OperationTypeEnum.DHol:
                case OperationTypeEnum.BHol:
                    {
                        // The hole builder can return several holes, one per plane and per pattern
                        // grid cell, and each one is added separately.
                        foreach (PartHole holing in GetHolings(c3dpa))
                        {
                            c3dpa.AddTooling(holing, -1);
                        }
                    }
                    break;
                case OperationTypeEnum.Mark:
                    c3dpa.AddTooling(GetMarking(c3dpa), -1);
                    break;
                case OperationTypeEnum.PathC:
                case OperationTypeEnum.PathS:
                case OperationTypeEnum.PathM:
                    // PathC, PathS and PathM build curves from 2D additional items placed on the
                    // first Side plane.
                    c3dpa.AddTooling(GetPathTooling(c3dpa), -1);
                    break;
                case OperationTypeEnum.PathV:
                    // PathV builds its curves from 3D additional item points instead of plane
                    // coordinates.
                    c3dpa.AddTooling(GetVertexTooling(c3dpa), -1);
                    break;
                case OperationTypeEnum.Mill:
                case OperationTypeEnum.Cope:
                    // For Mill and Cope a skipped operation produces no tooling at all, while the
                    // other types still add toolings marked Skipped. A macro without a name comes
                    // back null and is not added.
                    if (!this.ToBeSkipped)
                    {
                        PartMacro macro = GetMacro(c3dpa);
                        if (macro != null)
                        {
                            c3dpa.AddTooling(macro, -1);
                        }
                    }
                    break;
                case OperationTypeEnum.MSAW:
                    if (!this.ToBeSkipped)
                    {
                        // A missing or unrecognised macro position makes the builder return null,
                        // so nothing is added.
                        PartMacro macro = GetMSAWMacro(c3dpa);
                        if (macro != null)
                        {
                            c3dpa.AddTooling(macro, -1);
                        }
                    }
                    break;
                case OperationTypeEnum.Shape:
                case OperationTypeEnum.MCut:
                case OperationTypeEnum.Notch:
                case OperationTypeEnum.Shf:
                case OperationTypeEnum.Sense:
                case OperationTypeEnum.Misc:
                case OperationTypeEnum.Stiff:
                case OperationTypeEnum.Unknow:
                case OperationTypeEnum.PathVertex:
                case OperationTypeEnum.Vertex:
                case OperationTypeEnum.ToolTechnology:
                // These types, and any code the enum does not list, add nothing to the part.
                default:
                    // no result
                    break;
            }
        }

        /// <summary>
        /// Builds a grid of holes on each plane from Side, with PatternRPH + 1 rows and PatternRPK
        /// + 1 columns, each clamped to at least 1. For example, PatternRPH 2 and PatternRPK 0 give
        /// 3 rows by 1 column, so 3 holes per plane. An empty plane list returns an empty list.
        /// </summary>
        private List<PartHole> GetHolings(Part partProfile)
        {
            List<PartHole> result = new List<PartHole>();
            foreach (PartPlane partPlane in this.GetPartPlanes(partProfile.GetProfile().Type, this.Attributes.Side))
            {
                int rows = Math.Max(1, (int) this.Attributes.PatternRPH + 1);
                int columns = Math.Max(1, (int)this.Attributes.PatternRPK + 1);

                for(int r = 0; r < rows; r++)
                {
                    for(int c = 0; c < columns; c++)
                    { 
                        PartHole holing = new PartHole();
                        holing.ToolingType = Core.Cad.Cam3D.ToolingType.Hole;
                        // Skipped operations still produce holes, only with Skipped status.
                        holing.Status = this.ToBeSkipped ? ToolingStatus.Skipped : ToolingStatus.Active;
                        PartHoleOption hop = null;
                        // Rows step by PatternPPH along (sin a, cos a) and columns step by
                        // PatternPPK along (cos a, −sin a), with a being PatternAngle in degrees.
                        // At 0° row r adds r·PPH to y and column c adds c·PPK to x. At 90° a row
                        // adds to x and a column subtracts from y.
                        double x = this.Attributes.X + r * this.Attributes.PatternPPH * Math.Sin(this.Attributes.PatternAngle.DegreesToRadians()) + (c) * this.Attributes.PatternPPK * Math.Cos(this.Attributes.PatternAngle.DegreesToRadians());
                        double y = this.Attributes.Y + r * this.Attributes.PatternPPH * Math.Cos(this.Attributes.PatternAngle.DegreesToRadians()) - (c) * this.Attributes.PatternPPK * Math.Sin(this.Attributes.PatternAngle.DegreesToRadians());

                        // Diameter, angle and cylindrical geometry come from the attributes first;
                        // the switch below overrides them per operation type.
                        holing.Diameter = Attributes.Diameter;
                        holing.Angle = Attributes.Angle;
                        holing.Geometry = PartHoleGeometry.Cylindrical;

                        switch(this.OperationType)
                        {
                            case OperationTypeEnum.Hol:
                                holing.Process = PartHoleProcess.Meccanica;
                                // Hol is mechanical by default; tool types TS11, TS12 and TS13
                                // switch it to laser and take their sizes from the matching tool's
                                // details.
                                if (this.ToolType == ToolTypeEnum.TS11 || this.ToolType == ToolTypeEnum.TS12 || this.ToolType == ToolTypeEnum.TS13)
                                {
                                    holing.Process = PartHoleProcess.Laser;
                                    Api.Model.ToolDetails tool = GetToolDetail();
                                    // When no tool matches, break leaves the switch early, keeping
                                    // laser process with the attribute diameter and angle.
                                    if (tool == null)
                                        break;
                                    if(!string.IsNullOrEmpty(tool.Code))
                                    {
                                        string tmpCode = tool.Code.Substring(tool.Code.IndexOf('-') + 1);
                                        if(!string.IsNullOrEmpty(tmpCode))
                                            tmpCode = tmpCode.Left(tmpCode.IndexOf('-'));
                                        if (!string.IsNullOrEmpty(tmpCode))
                                            holing.Diameter = tmpCode.ToDouble(holing.Diameter);
                                    }
                                    // The head angle and the two extents are read from the tool
                                    // attributes whose LocalizationKey is A_HEAD, dY_0 and dY_1.
                                    holing.Angle = tool.Attributes.Where(s=> s.LocalizationKey== "A_HEAD").FirstOrDefault().Value.CurrentValue.ToString().ToDouble();
                                    double dy1 = Convert.ToDouble(tool.Attributes.Where(s => s.LocalizationKey == "dY_0").FirstOrDefault().Value.CurrentValue.ToString());
                                    double dy2 = Convert.ToDouble(tool.Attributes.Where(s => s.LocalizationKey == "dY_1").FirstOrDefault().Value.CurrentValue.ToString());
                                    switch(this.ToolType)
                                    {
                                        case ToolTypeEnum.TS12:
                                            holing.Geometry = PartHoleGeometry.Slotted;
                                            // A TS12 slot takes the larger extent as its length.
                                            holing.Length = Math.Max(dy2, dy1);
                                            break;

                                        case ToolTypeEnum.TS13:
                                            holing.Geometry = PartHoleGeometry.Rectangular;
                                            // A TS13 rectangle subtracts the diameter from each
                                            // extent. For example, diameter 10 with dY_0 40 and
                                            // dY_1 25 gives length 30 and width 15.
                                            holing.Length = dy1 - holing.Diameter;
                                            holing.Width = dy2 - holing.Diameter;
                                            break;

                                        default:
                                            break;
                                    }
                                }
                                break;
                            case OperationTypeEnum.Point:
                                // A Point becomes a marker with zero diameter and no hole
                                // geometry.
                                holing.Diameter = 0;
                                holing.Geometry = PartHoleGeometry.None;
                                holing.Process = PartHoleProcess.Marker;
                                break;
                            case OperationTypeEnum.Slot:
                                // A Slot is punched with a width of twice the attribute radius.
                                holing.Diameter = Attributes.Radius * 2;
                                holing.Geometry = PartHoleGeometry.Slotted;
                                holing.Process = PartHoleProcess.Punch;
                                break;
                            case OperationTypeEnum.Flare:
                                // A Flare adds a countersink on both sides whose diameter grows by
                                // depth times tan(CounterSinkAngle). For example, diameter 10,
                                // depth 2 and 45° give 12.
                                hop = new PartHoleOption(PartHoleOptionType.CounterSink);
                                hop.Side = PartHoleOptionSide.InOut;
                                hop.Depth = Attributes.Depth;
                                hop.Diameter = holing.Diameter + (Attributes.Depth * System.Math.Tan(Attributes.CounterSinkAngle.DegreesToRadians()));
                                holing.Depth = Attributes.Depth;
                                break;
                            case OperationTypeEnum.Tap:
                            case OperationTypeEnum.PathC:
                            case OperationTypeEnum.Deburr:
                            case OperationTypeEnum.Bore:
                                // These types only copy Depth; hole types without a case here keep
                                // the defaults set above.
                                holing.Depth = Attributes.Depth;
                                break;
                        }
                        // The hole is referenced on this plane at the grid point that GetPoint3D
                        // maps into part space.
                        holing.RefPoints = new PartHoleRefPoints(holing, partPlane, PartHoleReference.Any, GetPoint3D(x, y, partProfile.GetProfile(), partPlane), 0);
                        if (hop != null)
                            holing.Options.Add(hop);
                        // The metadata records the operation type name, the Id converted to int,
                        // and the hole's row and column within the pattern grid.
                        holing.Cam3DMetadata.Add("OperationType", this.OperationType.ToString());
                        holing.Cam3DMetadata.Add("UserData_SigmaNest_OperationId", this.Id.ToInt32());
                        result.Add(holing);
                        holing.Cam3DMetadata.Add(@"Cam3DMetadata_PartGeomteryMatrixIndex", new int[] { r, c });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one marking carrying the attribute text and angle, on the first Side plane,
        /// placed through GetPoint3D. If Side gives no plane, Plane keeps whatever PartPlane value
        /// the new marking starts with.
        /// </summary>
        private PartMarking GetMarking(Part partProfile)
        {
            PartMarking marking = new PartMarking();
            marking.Angle = Attributes.Angle;
            marking.Text = Attributes.MarkingCodeString;
            marking.Status = this.ToBeSkipped ? ToolingStatus.Skipped : ToolingStatus.Active;
            List<PartPlane> planes = this.GetPartPlanes(partProfile.GetProfile().Type, this.Attributes.Side);
            if (planes != null && planes.Count>0)
            {
                marking.Plane = planes.First();
            }
            marking.Point = GetPoint3D(Attributes.X, Attributes.Y, partProfile.GetProfile(), marking.Plane);
            FontType fontType;
            // Enum.TryParse also accepts numeric text that names no member, so IsDefined catches
            // such values and maps them to Undefined. When FontType is null, Height is left unset
            // and no font metadata is added.
            if (Attributes.FontType != null)
            { 
                Enum.TryParse(Attributes.FontType, out fontType);
                if (!Enum.IsDefined(typeof(FontType), fontType))
                    fontType = FontType.Undefined;
                // The marking height comes from the font type's WidthMm value.
                marking.Height = fontType.WidthMm();
                marking.Cam3DMetadata.Add("Cam3DMetadata_FontType", fontType.ToString());
            }
            marking.Cam3DMetadata.Add("OperationType", this.OperationType.ToString());
            marking.Cam3DMetadata.Add("UserData_SigmaNest_OperationId", this.Id.ToInt32());
            return marking;
        }

        /// <summary>
        /// Uses the first Side plane and picks scribing for PathS, leadcut for PathV and milling
        /// for PathC. Any other type leaves the tooling null and that null is returned. An empty
        /// plane list returns null.
        /// </summary>
        private PartTooling GetPathTooling(Part partProfile)
        {
            List<PartPlane> planes = this.GetPartPlanes(partProfile.GetProfile().Type, this.Attributes.Side);
            if (OperationType == OperationTypeEnum.PathV)
            {
                planes.Add(PartPlane.Left);
            }
            if (planes != null && planes.Count > 0)
            {
                PartPlane partPlane = planes.First();

                PartTooling partTooling = null;
                switch (this.OperationType)
                {
                    case OperationTypeEnum.PathS:
                        partTooling = new PartScribing();
                        partTooling.ToolingType = ToolingType.Scribing;
                        break;
                    case OperationTypeEnum.PathV:
                        partTooling = new PartLeadcut();
                        partTooling.ToolingType = ToolingType.Leadcut;
                        break;
                    case OperationTypeEnum.PathC:
                        partTooling = new PartMilling();
                        partTooling.ToolingType = ToolingType.Milling;
                        break;
                }
                if (partTooling != null)
                {
                    partTooling.Status = this.ToBeSkipped ? ToolingStatus.Skipped : ToolingStatus.Active;
                    partTooling.Origin = ToolingOrigin.None;
                    partTooling.Path3D = new Path3D();
                    Point2D tmp0 = null;
                    Point3D tmp = null;
                    Point3D tmp2 = null;

                    ICurve3D tmpC = null;
                    Point2D tmpP = null;
                    Point3D tmpCenter = null;

                    // Item j−1 to item j becomes one curve, so N items give N−1 curves and fewer
                    // than two items give an empty path. AdditionalItems must be non-null.
                    for (int j = 1; j < this.AdditionalItems.Count; j++)
                    {
                        tmp0 = new Point2D(this.AdditionalItems[j - 1].Attributes.X, this.AdditionalItems[j - 1].Attributes.Y);
                        tmp = GetPoint3D(tmp0.X, tmp0.Y, partProfile.GetProfile(), partPlane);
                        tmp2 = GetPoint3D(this.AdditionalItems[j].Attributes.X, this.AdditionalItems[j].Attributes.Y, partProfile.GetProfile(), partPlane);
                        // A positive radius on the end item makes an arc whose center
                        // Arc2D.GetCenter finds from the start point, the end point and the
                        // radius.
                        if (this.AdditionalItems[j].Attributes.Radius > 0)
                        {
                            tmpP = Arc2D.GetCenter(tmp0, new Point2D(this.AdditionalItems[j].Attributes.X, this.AdditionalItems[j].Attributes.Y), this.AdditionalItems[j].Attributes.Radius);
                            tmpP = new Point2D(tmpP.X, tmpP.Y);
                            tmpCenter = GetPoint3D(tmpP.X, tmpP.Y, partProfile.GetProfile(), partPlane);
                            tmpC = new Arc3D(tmpCenter, tmp2, tmp, 0.1);
                        }
                        else if (Math.Abs(this.AdditionalItems[j].Attributes.Radius) > 0)
                        {
                            tmpP = Arc2D.GetCenter(new Point2D(this.AdditionalItems[j].Attributes.X, this.AdditionalItems[j].Attributes.Y), tmp0, -this.AdditionalItems[j].Attributes.Radius);
                            tmpCenter = GetPoint3D(tmpP.X, tmpP.Y, partProfile.GetProfile(), partPlane);
                            tmpC = new Arc3D(tmpCenter, tmp, tmp2, 0.1);
                        }
                        else
                        {
                            tmpC = new Segment3D(tmp, tmp2);
                        }

                        partTooling.Path3D.Curves.Add(tmpC);
                    }
                    partTooling.Cam3DMetadata.Add("OperationType", this.OperationType.ToString());
                    partTooling.Cam3DMetadata.Add("UserData_SigmaNest_OperationId", this.Id.ToInt32());
                }
                return partTooling;
            }
            return null;
        }

        /// <summary>
        /// Builds a leadcut from consecutive 3D item points transformed by the part's first
        /// UserFrame transformation, with Left as the default plane. Only straight pairs (radius
        /// zero) add a segment, so pairs with a radius add no curve.
        /// </summary>
        private PartTooling GetVertexTooling(Part partProfile)
        {
            PartTooling partTooling = new PartLeadcut(0, 0);
            partTooling.ToolingType = ToolingType.Leadcut;
            partTooling.Status = this.ToBeSkipped ? ToolingStatus.Skipped : ToolingStatus.Active;
            partTooling.Origin = ToolingOrigin.None;
            partTooling.Plane= PartPlane.Left;
            partTooling.Path3D = new Path3D();
            Transformation3D t = partProfile.GetTransformations(TransformationType.UserFrame).First().GetTransformation();
            List <(PartPlane,PlanarSurface,bool)> faces = new List<(PartPlane, PlanarSurface, bool)>();
            // Each profile face contributes its plane, moved to the face outline's midpoint, and a
            // flag that starts true and stays true only while every point tested lies in that
            // plane.
            foreach (var f in partProfile.GetProfileItem().GetFaces())
            {
                var ps = f.Key.GetPlane();
                ps.CS.Origin = f.Value.Outline.MidPoint;
                ps.Point = f.Value.Outline.MidPoint;
                faces.Add((f.Key, ps, true));
            }
            
            for (int i = 1; i < this.AdditionalItems.Count; i++)
            {
                Point3D p1 = new Point3D(this.AdditionalItems[i - 1].Attributes.X, this.AdditionalItems[i - 1].Attributes.Y, this.AdditionalItems[i - 1].Attributes.Z);
                Point3D p2 = new Point3D(this.AdditionalItems[i].Attributes.X, this.AdditionalItems[i].Attributes.Y, this.AdditionalItems[i].Attributes.Z);
                p1.TransformBy(t.Matrix);
                p2.TransformBy(t.Matrix);
                if (!(Math.Abs(this.AdditionalItems[i].Attributes.Radius) > 0))
                {
                    ICurve3D curve = new Segment3D(p1, p2);
                    partTooling.Path3D.Curves.Add(curve);
                }
                // Every start point is tested, and on the last pair the end point as well, so a
                // face survives only if all points of the path lie on it.
                for (int f = 0; f < faces.Count; f++)
                {
                    if (faces[f].Item3 && !faces[f].Item2.IsInPlane(p1))
                    {
                        faces[f] = (faces[f].Item1, faces[f].Item2, false);
                    }
                    if (faces[f].Item3 && i == this.AdditionalItems.Count - 1 && !faces[f].Item2.IsInPlane(p2))
                    {
                        faces[f] = (faces[f].Item1, faces[f].Item2, false);
                    }
                }
            }

            (PartPlane, PlanarSurface, bool)? fc = faces.FirstOrDefault(p => p.Item3);
            // When no face survives, FirstOrDefault returns the default tuple, whose flag is
            // false, so the nullable always has a value and the flag check decides. In that case
            // the plane stays Left.
            if (fc.HasValue && fc.Value.Item3)
            {
                partTooling.Plane = fc.Value.Item1;
            }

            partTooling.Cam3DMetadata.Add("OperationType", this.OperationType.ToString());
            partTooling.Cam3DMetadata.Add("UserData_SigmaNest_OperationId", this.Id.ToInt32());
            // The first item's direction vector is recorded, and a zero vector is replaced by the
            // surviving face's normal. When no face survived, the default tuple's surface is null
            // and the zero vector is kept.
            Vector3D v = new Vector3D(this.AdditionalItems[0].Attributes.VX, this.AdditionalItems[0].Attributes.VY, this.AdditionalItems[0].Attributes.VZ);
            if (v.IsZero && fc.Value.Item2 != null)
            {
                v = fc.Value.Item2.Normal;
            }
            partTooling.Cam3DMetadata.Add("VectorX", v.X);
            partTooling.Cam3DMetadata.Add("VectorY", v.Y);
            partTooling.Cam3DMetadata.Add("VectorZ", v.Z);

            // The same substitution is then applied to the last item's direction vector, which is
            // added under the same three keys.
            v = new Vector3D(this.AdditionalItems.Last().Attributes.VX, this.AdditionalItems.Last().Attributes.VY, this.AdditionalItems.Last().Attributes.VZ);
            if (v.IsZero && fc.Value.Item2 != null)
            {
                v = fc.Value.Item2.Normal;
            }
            partTooling.Cam3DMetadata.Add("VectorX", v.X);
            partTooling.Cam3DMetadata.Add("VectorY", v.Y);
            partTooling.Cam3DMetadata.Add("VectorZ", v.Z);
            return partTooling;
        }

    
        /// <summary>
        /// Returns null when MacroName is null or empty. Otherwise it creates a macro with that
        /// name and copies the 22 attribute values A through T, Alfa and Beta into parameters of
        /// the same names.
        /// </summary>
        private PartMacro GetMacro(Part partProfile)
        {
            PartMacro macro = null;
            if (!string.IsNullOrEmpty(Attributes.MacroName))
            {
                macro = new PartMacro(Attributes.MacroName);

                macro.Parameters["A"] = Attributes.A;
                macro.Parameters["B"] = Attributes.B;
                macro.Parameters["C"] = Attributes.C;
                macro.Parameters["D"] = Attributes.D;
                macro.Parameters["E"] = Attributes.E;
                macro.Parameters["F"] = Attributes.F;
                macro.Parameters["G"] = Attributes.G;
                macro.Parameters["H"] = Attributes.H;
                macro.Parameters["I"] = Attributes.I;
                macro.Parameters["J"] = Attributes.J;
                macro.Parameters["K"] = Attributes.K;
                macro.Parameters["L"] = Attributes.L;
                macro.Parameters["M"] = Attributes.M;
                macro.Parameters["N"] = Attributes.N;
                macro.Parameters["O"] = Attributes.O;
                macro.Parameters["P"] = Attributes.P;
                macro.Parameters["Q"] = Attributes.Q;
                macro.Parameters["R"] = Attributes.R;
                macro.Parameters["S"] = Attributes.S;
                macro.Parameters["T"] = Attributes.T;
                macro.Parameters["Alfa"] = Attributes.Alfa;
                macro.Parameters["Beta"] = Attributes.Beta;
            }
            return macro;
        }

        /// <summary>
        /// A position that fails to parse gives the enum default, and numeric text that names no
        /// member is caught by IsDefined. Both become NotSpecified, which returns null.
        /// </summary>
        private PartMacro GetMSAWMacro(Part partProfile)
        {
            MacroPosition position = MacroPosition.NotSpecified;
            Enum.TryParse(Attributes.MacroPosition, out position);
            if (!Enum.IsDefined(typeof(MacroPosition), position))
                position = MacroPosition.NotSpecified;

            if (position == MacroPosition.NotSpecified)
                return null;

            // The macro is named MSAW, or MSAWF when the position is InTheEnd, and receives only
            // parameters A through E.
            PartMacro macro = new PartMacro("MSAW");

            if (position== MacroPosition.InTheEnd)
            {
                macro.Name = "MSAWF";
            }

            macro.Parameters["A"] = Attributes.A;
            macro.Parameters["B"] = Attributes.B;
            macro.Parameters["C"] = Attributes.C;
            macro.Parameters["D"] = Attributes.D;
            macro.Parameters["E"] = Attributes.E;

            return macro;
        }

        /// <summary>
        /// Maps plane coordinates x, y to a 3D point. The default keeps X = x and Y = y with Z as a
        /// new Point3D gives it; only the four exact plane values below change that.
        /// </summary>
        private Point3D GetPoint3D(double x, double y, Profile profile, PartPlane plane)
        {
            var p = new Point3D
            {
                X = x,
                Y = y
            };
            var op = profile;

            // Combined values such as Top|Bottom or UpperHat|Left from GetPartPlanes match no case
            // here and keep the plain x, y point.
            switch (plane)
            {
                case PartPlane.LowerHat:
                    // LowerHat takes Y and Z from the Cam3D point of the origin on that plane,
                    // flipping Y for LPR and LAB, keeps x, and transforms the result by the first
                    // part's UserFrame matrix.
                    p = Cam3DHelper.GetCam3DPoint(new Point3D(), profile, false, plane);
                    if (op.Type == SectionType.LPR || op.Type == SectionType.LAB)
                        p.Y *= -1;
                    p = new Point3D(x, p.Y, p.Z);
                    Transformation3D t = profile.GetParts().First().GetTransformations(TransformationType.UserFrame).First().GetTransformation();
                    p.TransformBy(t.Matrix);
                    t.Matrix[2, 3] = 0;
                    break;

                case PartPlane.UpperHat:
                    // UpperHat takes Y and Z from the plane's origin point, flipping Z for LAB,
                    // keeps x, and applies no transformation.
                    p = Cam3DHelper.GetCam3DPoint(new Point3D(), profile, false, plane);
                    if (op.Type == SectionType.LAB)
                        p.Z *= -1;
                    p = new Point3D(x, p.Y, p.Z);
                    break;

                case PartPlane.TopChannel:
                    // TopChannel negates y for LPR and keeps Z from the initial point.
                    if (profile.Type == SectionType.LPR)
                        y *= -1;
                    p = new Point3D(x, y, p.Z);
                    break;
                case PartPlane.BottomChannel:
                    // BottomChannel negates y for UPR, sets Z to 0 and transforms by the first
                    // part's UserFrame matrix. It reuses the variable t declared in the LowerHat
                    // section, since switch sections share one scope.
                    if (profile.Type == SectionType.UPR)
                        y *= -1;
                    p = new Point3D(x, y, 0);
                    t = profile.GetParts().First().GetTransformations(TransformationType.UserFrame).First().GetTransformation();
                    p.TransformBy(t.Matrix);

                    break;
            }
            return p;
        }
    }
}
