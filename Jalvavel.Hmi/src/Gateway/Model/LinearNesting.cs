/*
 * Holds one linear nesting job as a serializable model and turns it into a Cam3D cutting
 * description. Equality, hashing and ToString cover all eleven data members, while the CAM region
 * reads lengths, cut sizes and symmetry flags from localized attribute lists. GenerateCam3D drives
 * the conversion: it imports each referenced piece's part through caller-supplied lookups and
 * resolves the profile. It then calls AddStock, AddNestingItems and AddPart in that order, because
 * the later two read the BarNesting and stock profile item that AddStock stores as the first
 * cutting. The result is kept in a private field and exposed read-only through ResultingCam3D.
 */
using ValvoNia.Base;
using ValvoNia.Base.Converters.Json;
using ValvoNia.Base.Converters.Json.NestingCode;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Index;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Hmi.Gateway.Api.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Serialized through DataContract with each member named after its property; EmitDefaultValue
    /// is true on every member, so zeros and nulls are written out rather than omitted.
    /// </summary>
    [DataContract(Name = "LinearNesting")]
    public class LinearNesting : HmiModelBase, IEquatable<LinearNesting>, IValidatableObject
    {
        /// <summary>
        /// Built by GenerateCam3D, which replaces it with a new Cam3D on each call; it stays null
        /// until the first call.
        /// </summary>
        private Cam3D resultingCam3D;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinearNesting" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        /// <param name="stockItem">stockItem.</param>
        /// <param name="nestingItems">nestingItems.</param>
        /// <param name="attributes">attributes.</param>
        /// <param name="groupAttributes">groupAttributes.</param>
        /// <param name="maxSchedulableQuantity">maxSchedulableQuantity.</param>
        /// <param name="processingError">processingError.</param>
        /// <param name="name">name.</param>
        /// <param name="totalQuantity">totalQuantity.</param>
        /// <param name="programType">programType.</param>
        /// <param name="profileId">profileId.</param>
        public LinearNesting(decimal id = default, LinearNestingStockItem stockItem = default, List<LinearNestingItem> nestingItems = default, List<LinearNestingCommonAttribute> attributes = default, Dictionary<string, List<LinearNestingCommonAttribute>> groupAttributes = default, decimal maxSchedulableQuantity = default, LinearNestingProcessingError processingError = default, string name = default, decimal totalQuantity = default, decimal programType = default, decimal profileId = default)
        {
            // Arguments are stored as passed, so the lists and dictionary are shared with the
            // caller rather than copied, and omitted arguments leave nulls and zeros.
            Id = id;
            StockItem = stockItem;
            NestingItems = nestingItems;
            Attributes = attributes;
            GroupAttributes = groupAttributes;
            MaxSchedulableQuantity = maxSchedulableQuantity;
            ProcessingError = processingError;
            Name = name;
            TotalQuantity = totalQuantity;
            ProgramType = programType;
            ProfileId = profileId;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name = "Id", EmitDefaultValue = true)]
        public decimal Id
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets StockItem
        /// </summary>
        [DataMember(Name = "StockItem", EmitDefaultValue = true)]
        public LinearNestingStockItem StockItem
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets NestingItems
        /// </summary>
        [DataMember(Name = "NestingItems", EmitDefaultValue = true)]
        public List<LinearNestingItem> NestingItems
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets Attributes
        /// </summary>
        [DataMember(Name = "Attributes", EmitDefaultValue = true)]
        public List<LinearNestingCommonAttribute> Attributes
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets GroupAttributes
        /// </summary>
        [DataMember(Name = "GroupAttributes", EmitDefaultValue = true)]
        public Dictionary<string, List<LinearNestingCommonAttribute>> GroupAttributes
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets MaxSchedulableQuantity
        /// </summary>
        [DataMember(Name = "MaxSchedulableQuantity", EmitDefaultValue = true)]
        public decimal MaxSchedulableQuantity
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets ProcessingError
        /// </summary>
        [DataMember(Name = "ProcessingError", EmitDefaultValue = true)]
        public LinearNestingProcessingError ProcessingError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name = "Name", EmitDefaultValue = true)]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets TotalQuantity
        /// </summary>
        [DataMember(Name = "TotalQuantity", EmitDefaultValue = true)]
        public decimal TotalQuantity
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets ProgramType
        /// </summary>
        [DataMember(Name = "ProgramType", EmitDefaultValue = true)]
        public decimal ProgramType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets ProfileId
        /// </summary>
        [DataMember(Name = "ProfileId", EmitDefaultValue = true)]
        public decimal ProfileId
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Nested objects go through their own ToString; for the List and Dictionary members
            // that is the framework default, which prints the type name instead of the entries.
            var sb = new StringBuilder();
            sb.Append("class LinearNesting {\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  StockItem: ").Append(StockItem).Append("\n");
            sb.Append("  NestingItems: ").Append(NestingItems).Append("\n");
            sb.Append("  Attributes: ").Append(Attributes).Append("\n");
            sb.Append("  GroupAttributes: ").Append(GroupAttributes).Append("\n");
            sb.Append("  MaxSchedulableQuantity: ").Append(MaxSchedulableQuantity).Append("\n");
            sb.Append("  ProcessingError: ").Append(ProcessingError).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  TotalQuantity: ").Append(TotalQuantity).Append("\n");
            sb.Append("  ProgramType: ").Append(ProgramType).Append("\n");
            sb.Append("  ProfileId: ").Append(ProfileId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null or non-LinearNesting argument becomes null through the as cast and so
            // compares unequal.
            return Equals(input as LinearNesting);
        }

        /// <summary>
        /// Returns true if LinearNesting instances are equal
        /// </summary>
        /// <param name="input">Instance of LinearNesting to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LinearNesting input)
        {
            if (input == null)
            {
                return false;
            }

            // Decimal members compare by value; reference members match when they are the same
            // reference, both null included, or when this side is non-null and its Equals accepts
            // the other. Lists are compared with SequenceEqual, so order matters: items A,B and
            // B,A are unequal. GroupAttributes is likewise compared as a sequence of key-value
            // pairs in enumeration order.
            return
                (
                    Id == input.Id ||
                    Id.Equals(input.Id)
                ) &&
                (
                    StockItem == input.StockItem ||
                    (StockItem != null &&
                    StockItem.Equals(input.StockItem))
                ) &&
                (
                    NestingItems == input.NestingItems ||
                    (NestingItems != null &&
                    input.NestingItems != null &&
                    NestingItems.SequenceEqual(input.NestingItems))
                ) &&
                (
                    Attributes == input.Attributes ||
                    (Attributes != null &&
                    input.Attributes != null &&
                    Attributes.SequenceEqual(input.Attributes))
                ) &&
                (
                    GroupAttributes == input.GroupAttributes ||
                    (GroupAttributes != null &&
                    input.GroupAttributes != null &&
                    GroupAttributes.SequenceEqual(input.GroupAttributes))
                ) &&
                (
                    MaxSchedulableQuantity == input.MaxSchedulableQuantity ||
                    MaxSchedulableQuantity.Equals(input.MaxSchedulableQuantity)
                ) &&
                (
                    ProcessingError == input.ProcessingError ||
                    (ProcessingError != null &&
                    ProcessingError.Equals(input.ProcessingError))
                ) &&
                (
                    Name == input.Name ||
                    (Name != null &&
                    Name.Equals(input.Name))
                ) &&
                (
                    TotalQuantity == input.TotalQuantity ||
                    TotalQuantity.Equals(input.TotalQuantity)
                ) &&
                (
                    ProgramType == input.ProgramType ||
                    ProgramType.Equals(input.ProgramType)
                ) &&
                (
                    ProfileId == input.ProfileId ||
                    ProfileId.Equals(input.ProfileId)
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
                // Starts at 41 and folds in each member by multiplying by 59; for Id 0 the first
                // step gives 41 * 59 + 0 = 2419. Null reference members are skipped and null list
                // entries add 0.
                int hashCode = 41;
                // Collections add the hashes of their entries in order, so equal objects holding
                // different list instances hash alike.
                hashCode = (hashCode * 59) + Id.GetHashCode();
                if (StockItem != null)
                {
                    hashCode = (hashCode * 59) + StockItem.GetHashCode();
                }
                if (NestingItems != null)
                {
                    foreach (var item in NestingItems)
                        hashCode = (hashCode * 59) + (item != null ? item.GetHashCode() : 0);
                }
                if (Attributes != null)
                {
                    foreach (var attribute in Attributes)
                        hashCode = (hashCode * 59) + (attribute != null ? attribute.GetHashCode() : 0);
                }
                if (GroupAttributes != null)
                {
                    foreach (var group in GroupAttributes)
                        hashCode = (hashCode * 59) + group.GetHashCode();
                }
                hashCode = (hashCode * 59) + MaxSchedulableQuantity.GetHashCode();
                if (ProcessingError != null)
                {
                    hashCode = (hashCode * 59) + ProcessingError.GetHashCode();
                }
                if (Name != null)
                {
                    hashCode = (hashCode * 59) + Name.GetHashCode();
                }
                hashCode = (hashCode * 59) + TotalQuantity.GetHashCode();
                hashCode = (hashCode * 59) + ProgramType.GetHashCode();
                hashCode = (hashCode * 59) + ProfileId.GetHashCode();
                return hashCode;
            }
        }        
        
        #region CAM Methods

        /// <summary>
        /// Chooses the profile number: a positive ProfileId wins, so ProfileId 12 gives 12, while 0
        /// or less falls back to the stock item's value. GenerateCam3D uses it both to name the
        /// Cam3D profile and as the key passed to getProfileInfoFromId.
        /// </summary>
        private int ProgarlaVel
        {
            get
            {
                if ((ProfileId > 0))
                {
                    return ProfileId.ToInt32(0);
                }

                return StockItem.ProgarlaVel;
            }
        }
        
        private double StockLength
        {
            get
            {
                // Only the first attribute with the StockLength key is read; if its value is
                // missing or does not convert to a double, the stock item's Length is used, and
                // NaN when there is no stock item. NaN fails the StockLength > 0 test in
                // GenerateCam3D, so no stock is built.
                var stockLength = Attributes.Where(attribute => attribute.LocalizationKey == LocalizationLibrary.StockLength).Select(attribute => attribute?.Value?.CurrentValue?.ToDoubleNullable()).FirstOrDefault();
                if (stockLength != null)
                {
                    return (double)stockLength;
                }

                return StockItem?.Length ?? double.NaN;
            }
        }

        /// <summary>
        /// Returns NaN when neither attribute yields a number; AddStock assigns the result to the
        /// cutting profile item's length.
        /// </summary>
        private double PartLength
        {
            get
            {
                //prima usano il valore dall'attributo apposito, se non c'è usano quello dalla lista
                var partLength = Attributes.Where(attribute => attribute.LocalizationKey == LocalizationLibrary.PartLength).Select(attribute => attribute?.Value?.CurrentValue?.ToDoubleNullable()).FirstOrDefault();
                if (partLength != null)
                {
                    return (double)partLength;
                }                

                return Attributes.Where(attribute => attribute.LocalizationKey == LocalizationLibrary.TotalLength).Select(attribute => attribute?.Value?.CurrentValue?.ToDoubleNullable()).FirstOrDefault() ?? double.NaN;
            }
        }
        
        /// <summary>
        /// Like the getters below, takes the first attribute with the matching key and falls back
        /// to NaN, which then flows unchanged into the BarNesting field that AddStock fills from
        /// it.
        /// </summary>
        private double InitialCutLength
        {
            get
            {
                return Attributes.Where(attribute => attribute.LocalizationKey == LocalizationLibrary.InitialCut).Select(attribute => attribute?.Value?.CurrentValue?.ToDoubleNullable()).FirstOrDefault() ?? double.NaN;
            }
        }
        
        private double EndCutLength
        {
            get
            {
                return Attributes.Where(attribute => attribute.LocalizationKey == LocalizationLibrary.EndCut).Select(attribute => attribute?.Value?.CurrentValue?.ToDoubleNullable()).FirstOrDefault() ?? double.NaN;
            }
        }

        /// <summary>
        /// Becomes the BarNesting's SawThickness, from which AddNestingItems computes the kerf step
        /// after each cut.
        /// </summary>
        private double BladeThickness
        {
            get
            {
                return Attributes.Where(attribute => attribute.LocalizationKey == LocalizationLibrary.Blade).Select(attribute => attribute?.Value?.CurrentValue?.ToDoubleNullable()).FirstOrDefault() ?? double.NaN;
            }
        }

        private double CutDistance
        {
            get
            {
                return Attributes.Where(attribute => attribute.LocalizationKey == LocalizationLibrary.CutDistance).Select(attribute => attribute?.Value?.CurrentValue?.ToDoubleNullable()).FirstOrDefault() ?? double.NaN;
            }
        }

        /// <summary>
        /// Stored as the bar's ScrapLength by AddStock.
        /// </summary>
        private double RemainderLength
        {
            get
            {
                return Attributes.Where(attribute => attribute.LocalizationKey == LocalizationLibrary.Remainder).Select(attribute => attribute?.Value?.CurrentValue?.ToDoubleNullable()).FirstOrDefault() ?? double.NaN;
            }
        }

        /// <summary>
        /// Get Cam3D Profile
        /// </summary>
        public Cam3D ResultingCam3D { get => resultingCam3D; }

        /// <summary>
        /// Apply changes from updated LinearNesting object.
        /// </summary>
        public bool ApplyChange(LinearNesting newGfx)
        {
            // Returns false for every argument and leaves this instance unchanged.
            return false;
        }

        /// <summary>
        /// Generate Cam3D info for this profile
        /// </summary>
        /// <param name="getProfileInfoFromId">Function that returns ProfileDetails from an Id</param>
        /// <param name="getPieceInfoFromId">Function that returns GraphicsResponse from a Id</param>
        /// <param name="getMachineConfiguration">Function that returns MachineConfiguration</param>
        public void GenerateCam3D(Func<int, ProfileDetails> getProfileInfoFromId, Func<int, GraphicsResponse> getPieceInfoFromId, Func<MachineConfiguration> getMachineConfiguration)
        {
            // A machine whose FixedWire setting equals this value is treated as back-to-front,
            // which flips how AddStock and AddNestingItems measure positions along the bar; any
            // other value, or a missing configuration, keeps the standard type.
            int fixedWire = 1;
            // Every call starts from an empty cutting Cam3D, so parts and profiles from an earlier
            // call are not carried over.
            resultingCam3D = new Cam3D(Cam3DType.Cutting);
            MachineType machineType = MachineType.Standard;
            
            MachineConfiguration machineConfiguration = getMachineConfiguration();
            if (machineConfiguration?.Machine?.FixedWire == fixedWire)
            {
                machineType = MachineType.BarOrStrip_BackToFront;
            }

            // Collects the Ids of items whose content is a piece, cast to int; cut items drop out
            // because the as cast yields null. With no NestingItems the list is null and the
            // import loop is skipped.
            List<int> pieceIds = NestingItems?.Select(i => i.Content.ActualInstance as LinearNestingItemContentPiece).Where(i => i != null).Select(i => (int)i.Id).ToList();
            if (pieceIds != null)
            {
                foreach (var pieceId in pieceIds)
                {
                    var piece = getPieceInfoFromId(pieceId);
                    // Pieces are generated on demand with the same profile lookup, so a
                    // GraphicsResponse already holding a Cam3D is reused as is.
                    if (piece.ResultingCam3D == null)
                    {
                        piece.GenerateCam3D(getProfileInfoFromId);
                    }

                    // Only the first part of each piece is imported, and only when no part with
                    // the same project name and part name is present yet, so a piece listed
                    // several times is added once.
                    if (resultingCam3D.ProjectStructure.Parts.FindByName(piece.ResultingCam3D.ProjectStructure.Parts.First().GetProject().Name, piece.ResultingCam3D.ProjectStructure.Parts.First().Name) == null)
                    {
                        resultingCam3D.AddCam3D(piece.ResultingCam3D.ProjectStructure.Parts.First());
                    }
                }
            }

            string profileName = $"Profile_{ProgarlaVel}";
            // Looking the name up first avoids adding a second profile with the same name when one
            // is already in the new Cam3D.
            var profile = resultingCam3D.BaseData.Profiles.FindByName(profileName);
            if (profile == null)
            {
                // The profile details come from the caller's lookup keyed by ProgarlaVel; a null
                // profile from GenerateCam3dProfile is not stored and stops the build below.
                profile = getProfileInfoFromId(ProgarlaVel).GenerateCam3dProfile(profileName);

                if (profile != null)
                    resultingCam3D.BaseData.Profiles.Add(profile);
            }

            // Both a profile and a positive stock length are needed; a NaN length fails the
            // comparison. The three calls must run in this order: AddNestingItems reads the
            // BarNesting that AddStock adds as the first cutting, and AddPart names and sizes the
            // stock part from that same cutting.
            if (profile != null && StockLength > 0)
            {
                //viene inserita nello stock la riga principale con la posizione della barra originale
                AddStock(profile, machineType);
                AddNestingItems(machineType);
                AddPart();
            }
        }

        /// <summary>
        /// Creates the stock, a stock profile item of StockLength, a cutting profile item of
        /// PartLength based on it, and one BarNesting with Order 1 that links them, reading each id
        /// only after its object has been added to its collection. It then sets the bar's
        /// LinearPosition from the first nesting item's code values.
        /// </summary>
        private void AddStock(Profile profile, MachineType machineType)
        {
            NestingStock stock = new NestingStock();
            resultingCam3D.Optimizing.Stocks.Add(stock);

            StockProfileItem stockProfileItem = new StockProfileItem();
            stockProfileItem.ProfileType = ProfileType.BentStrip;
            stockProfileItem.ProfileId = profile.Id;
            stockProfileItem.Length = StockLength;
            resultingCam3D.ProfileItems.StockProfileItems.Add(stockProfileItem);
            stock.ProfileItemId = stockProfileItem.Id;

            CuttingProfileItem cuttingProfileItem = new CuttingProfileItem(stockProfileItem);
            cuttingProfileItem.Length = PartLength;
            resultingCam3D.ProfileItems.CuttingProfileItems.Add(cuttingProfileItem);

            BarNesting barNesting = new BarNesting();
            barNesting.StockId = stock.Id;
            barNesting.Order = 1;
            barNesting.ProfileItemId = cuttingProfileItem.Id;
            // Initial and end cut swap roles with the machine type: back-to-front uses InitialCut
            // as FirstCut and EndCut as EndScrap, the standard type the reverse.
            if (machineType == MachineType.BarOrStrip_BackToFront)
            {
                barNesting.FirstCut = InitialCutLength;
                barNesting.EndScrap = EndCutLength;
            }
            else
            {
                barNesting.FirstCut = EndCutLength;
                barNesting.EndScrap = InitialCutLength;
            }
            barNesting.SawThickness = BladeThickness;
            barNesting.CutsDistance = CutDistance;
            barNesting.ScrapLength = RemainderLength;
            // The machine type is also recorded in the cutting's metadata as a string.
            barNesting.Cam3DMetadata.Add("MachineType", machineType.ToString());
            resultingCam3D.Optimizing.Cuttings.Add(barNesting);

            decimal distanceFromR1 = 0;
            decimal webAngle = 0;
            decimal flangeAngle = 0;
            // Offsets come from the first nesting item only; when there are no items all three
            // stay 0.
            if (NestingItems != null && NestingItems.Count > 0)
            {
                NestingItems.First().CodeGenerators.TryGetValue(NestingCodeType.DistanceFromR1, out distanceFromR1);
                NestingItems.First().CodeGenerators.TryGetValue(NestingCodeType.StartAngleWebHorizontal, out webAngle); //angolo anima
                NestingItems.First().CodeGenerators.TryGetValue(NestingCodeType.StartAngleFlangeVertical, out flangeAngle); //angolo flangia
            }

            // A positive web angle shifts the start by the profile height times the tangent of the
            // angle, so height 50 at 45 degrees gives 50. Zero or negative angles add no web
            // offset.
            double webOffset = 0;
            if (webAngle > 0)
            {
                webOffset = barNesting.GetProfile().GetHeight() * Math.Tan(Utility.DegreesToRadians(Math.Abs((double)webAngle)));
            }

            // Back-to-front measures from the far end of the bar. With stock length 6000, distance
            // 100 and no angles, the position is 6000 - 100 = 5900; the standard type gives 100.
            if (machineType == MachineType.BarOrStrip_BackToFront)
            {
                barNesting.LinearPosition = stockProfileItem.Length - (double)distanceFromR1 - webOffset;
            }
            else
            {
                barNesting.LinearPosition = (double)distanceFromR1 - webOffset;
            }

            // The flange offset is half the profile width times the tangent of the absolute flange
            // angle and is added for either sign of angle; at 0 degrees it is 0.
            double flangeOffset = barNesting.GetProfile().GetWidth() / 2 * Math.Tan(Utility.DegreesToRadians(Math.Abs((double)flangeAngle)));
            barNesting.LinearPosition += flangeOffset;
        }

        /// <summary>
        /// Walks NestingItems in order with a running position: each piece item records the current
        /// position, and each cut item moves the position to just past that cut. Pieces become
        /// BarNestingItems on the first cutting, and cuts at the first or last index also add a
        /// remain. Nothing is added when the first cutting is not a BarNesting or there are no
        /// items.
        /// </summary>
        private void AddNestingItems(MachineType machineType)
        {
            BarNesting barNesting = resultingCam3D.Optimizing.Cuttings.FirstOrDefault() as BarNesting;
            if (barNesting != null)
            {
                if (NestingItems != null)
                {
                    double stockLength = barNesting.GetStock().GetProfileItem().Length;

                    int pieceCount = 0;
                    double position = 0;
                    // Back-to-front starts at minus the stock length, so a piece before any cut on
                    // a 6000 bar records -6000; the standard type starts at 0.
                    if (machineType == MachineType.BarOrStrip_BackToFront)
                    {
                        position = -stockLength;
                    }

                    for (int index = 0; index < NestingItems.Count; index++)
                    {
                        LinearNestingItem item = NestingItems[index];
                        // Items of Type 1 are handled as pieces and Type 2 as cuts; other types
                        // are passed over without moving the position.
                        if (item.Type == 1)
                        {
                            // The count rises before the part lookup, so a skipped piece still
                            // uses up an Order number and makes later edge cuts count as following
                            // a piece.
                            pieceCount++;

                            LinearNestingItemContentPiece piece = item.Content.ActualInstance as LinearNestingItemContentPiece;
                            // Matches the Part_{Id} name of parts imported by GenerateCam3D; a
                            // piece without such a part gets no nesting entry.
                            ValvoNia.Cad.Cam3D.ProjectStructure.Part part = resultingCam3D.ProjectStructure.Parts.FindByName($"Part_{piece.Id}");
                            if (part == null)
                            {
                                continue;
                            }

                            // Repeated pieces of the same part share one NestingPart whose
                            // Quantity counts them: two pieces of one part give Quantity 2 and two
                            // BarNestingItems. Project, drawing and assembly not found in the
                            // project structure are stored as -1.
                            NestingPart nestingPart = resultingCam3D.Optimizing.Parts.FindByBame(piece.Identifier.Project, piece.Identifier.Drawing, piece.Identifier.Assembly, part.Name, string.Empty, string.Empty);
                            if (nestingPart == null)
                            {
                                nestingPart = new NestingPart();
                                nestingPart.NestingId = barNesting.Id;
                                nestingPart.ProjectId = resultingCam3D.ProjectStructure.Projects.FindByName(piece.Identifier.Project)?.Id ?? -1;
                                nestingPart.DrawingId = resultingCam3D.ProjectStructure.Drawings.FindByName(piece.Identifier.Drawing)?.Id ?? -1;
                                nestingPart.AssemblyId = resultingCam3D.ProjectStructure.Assemblies.FindByName(piece.Identifier.Assembly)?.Id ?? -1;
                                nestingPart.PartId = part.Id;
                                nestingPart.Quantity = 1;

                                resultingCam3D.Optimizing.Parts.Add(nestingPart);
                            }
                            else
                            {
                                nestingPart.Quantity++;
                            }

                            SymmetryType symmetry = SymmetryType.None;
                            // Without GroupAttributes the piece keeps no symmetry.
                            if (GroupAttributes != null && GroupAttributes.Count > 0)
                            {
                                // Group lists are keyed by the GroupId as text and looked up only
                                // when GroupId does not exceed the number of groups; with 3
                                // groups, GroupId 2 reads the list under key 2.
                                if (GroupAttributes.Count >= item.GroupId)
                                {
                                    bool isFlatSymmetry = false;
                                    var flatSymmetryValue = GroupAttributes[item.GroupId.ToString()].Where(attribute => attribute.LocalizationKey == LocalizationLibrary.IsFlatSymmetry).Select(attribute => attribute?.Value?.CurrentValue).FirstOrDefault();
                                    // A bool value is used as is; any other value counts as set
                                    // when its ToInt32 conversion with default -1 is positive,
                                    // such as 1.
                                    if (flatSymmetryValue is bool)
                                    {
                                        isFlatSymmetry = (bool)flatSymmetryValue;
                                    }
                                    else if (flatSymmetryValue.ToInt32(-1) > 0)
                                    {
                                        isFlatSymmetry = true;
                                    }

                                    bool isFlangeSymmetry = false;
                                    var flangeSymmetryValue = GroupAttributes[item.GroupId.ToString()].Where(attribute => attribute.LocalizationKey == LocalizationLibrary.IsFlangeSymmetry).Select(attribute => attribute?.Value?.CurrentValue).FirstOrDefault();
                                    if (flangeSymmetryValue is bool)
                                    {
                                        isFlangeSymmetry = (bool)flangeSymmetryValue;
                                    }
                                    else if (flangeSymmetryValue.ToInt32(-1) > 0)
                                    {
                                        isFlangeSymmetry = true;
                                    }

                                    // Both flags give All, the flat flag alone Horizontal, the
                                    // flange flag alone Vertical, and neither keeps None.
                                    if (isFlatSymmetry && isFlangeSymmetry)
                                    {
                                        symmetry = SymmetryType.All;
                                    }
                                    else if (isFlatSymmetry)
                                    {
                                        symmetry = SymmetryType.Horizontal;
                                    }
                                    else if (isFlangeSymmetry)
                                    {
                                        symmetry = SymmetryType.Vertical;
                                    }
                                }
                            }

                            // Each piece is its own entry with Quantity 1, its running piece
                            // number as Order and the flange on the right; the group and index are
                            // kept as metadata.
                            ValvoNia.Cad.Cam3D.Optimizing.BarNestingItem nestingItem = new ValvoNia.Cad.Cam3D.Optimizing.BarNestingItem();
                            nestingItem.NestingPartId = nestingPart.Id;
                            nestingItem.Order = pieceCount;
                            nestingItem.Quantity = 1;
                            nestingItem.Flange = NestingItemFlangePosition.Right;
                            nestingItem.LinearPositions.Add(position);
                            nestingItem.Guids.Add(new NestingItemGuid());
                            nestingItem.Symmetry = symmetry;
                            barNesting.NestingItems.Add(nestingItem);
                            nestingItem.Cam3DMetadata.Add("MachineLogicalGroup", item.GroupId);
                            nestingItem.Cam3DMetadata.Add("MachineIndex", item.Index);
                        }
                        else if (item.Type == 2)
                        {
                            LinearNestingItemContentCut cut = item.Content.ActualInstance as LinearNestingItemContentCut;
                            if (cut != null)
                            {
                                // A cut's Offset is measured from the bar start; back-to-front
                                // mirrors it, so offset 500 on a 6000 bar gives 5500.
                                if (machineType == MachineType.BarOrStrip_BackToFront)
                                {
                                    position = stockLength - cut.Attributes.Offset;
                                }
                                else
                                {
                                    position = cut.Attributes.Offset;
                                }

                                // Remains are recorded only for cuts that are the first or last
                                // item. With no piece yet the remain is the source without a
                                // position; after a piece it is a remainder at the cut position,
                                // taken before the saw and angle corrections below.
                                if (index == 0 || index == NestingItems.Count - 1)  //we have initial remain only if profile is pre-cut. If profile is not pre-cut first element is the first cut.
                                {
                                    BarNestingRemain remain = new BarNestingRemain();
                                    remain.CuttingNestingId = barNesting.Id;
                                    remain.IsScrap = false;
                                    if (pieceCount == 0)
                                    {
                                        remain.Type = NestingRemainType.Source;
                                    }
                                    else
                                    {
                                        remain.Type = NestingRemainType.Remainder;
                                        remain.LinearPosition = position;
                                    }

                                    resultingCam3D.Optimizing.NestingRemains.Add(remain);
                                }

                                // The kerf grows with the web angle: these two lines give
                                // thickness divided by the cosine, so thickness 4 at 60 degrees
                                // yields sqrt(16 + 48) = 8, and at 0 degrees just 4.
                                double sawOffset = barNesting.SawThickness * Math.Tan(Utility.DegreesToRadians(Math.Abs(cut.Attributes.WebAngle)));
                                sawOffset = Math.Sqrt(Math.Pow(barNesting.SawThickness, 2) + Math.Pow(sawOffset, 2));
                                position += sawOffset;
                                // A positive web angle then pulls the position back by height
                                // times tangent, and the flange angle by half the width times
                                // tangent, in the same way AddStock offset the bar's
                                // LinearPosition.
                                if (cut.Attributes.WebAngle > 0)
                                {
                                    position -= barNesting.GetProfile().GetHeight() * Math.Tan(Utility.DegreesToRadians(Math.Abs(cut.Attributes.WebAngle)));
                                }
                                position -= barNesting.GetProfile().GetWidth() / 2 * Math.Tan(Utility.DegreesToRadians(Math.Abs(cut.Attributes.FlangeAngle)));

                                // Subtracting the bar's LinearPosition makes piece positions
                                // relative to it: standard machine, saw 4, offset 500, no angles
                                // and bar position 100 give 500 + 4 - 100 = 404 for the next
                                // piece.
                                position -= barNesting.LinearPosition;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one part spanning the whole stock, named after the first cutting's Order, which
        /// AddStock sets to 1, so the name is Part_1. A part already carrying that name, such as a
        /// piece part with Id 1 imported earlier, means nothing is added.
        /// </summary>
        private void AddPart()
        {
            string partName = "Part_" + resultingCam3D.Optimizing.Cuttings.GetFirst().Order;
            if (resultingCam3D.ProjectStructure.Parts.FindByName(partName) == null)
            {
                // The length is the stock profile item's length, so the part covers the full bar.
                PartProfileItem partProfileItem = new PartProfileItem()
                {
                    ProfileId = resultingCam3D.Optimizing.Cuttings.GetFirst().ProfileItemId,
                    Length = resultingCam3D.Optimizing.Cuttings.First().GetStock().GetProfileItem().Length,
                    Type = ProfileItemType.Cutting,
                    ProfileType = ProfileType.BentStrip
                };

                resultingCam3D.ProfileItems.PartProfileItems.Add(partProfileItem);

                ValvoNia.Cad.Cam3D.ProjectStructure.Part part = new ValvoNia.Cad.Cam3D.ProjectStructure.Part()
                {
                    Name = partName,
                    ProfileItemId = partProfileItem.Id
                };

                resultingCam3D.ProjectStructure.Parts.Add(part);

                // Pipe sections get a centre origin and all other sections a middle-start origin.
                if (part.GetProfile().Type == SectionType.Pipe)
                {
                    part.AddOrigin(OriginType.Center);
                }
                else
                {
                    part.AddOrigin(OriginType.MiddleStart);
                }
                // For each of the right, top, bottom and left faces the profile has, an internal
                // contour tooling is added along that face's outline, in that order; faces without
                // an outline are skipped.
                if (part.GetPartProfileItem() != null)
                {
                    if (part.GetProfile().HasFace(PartPlane.Right))
                    {
                        Path3D face0 = part.GetProfileItem().GetFace(PartPlane.Right)?.Outline;
                        if (face0 != null)
                        {
                            PartContour part_contour = new PartContour(PartContourType.Internal, PartPlane.Right, face0);
                            part.AddTooling(part_contour);
                        }
                    }

                    if (part.GetProfile().HasFace(PartPlane.Top))
                    {
                        Path3D face1 = part.GetProfileItem().GetFace(PartPlane.Top)?.Outline;
                        if (face1 != null)
                        {
                            PartContour part_contour = new PartContour(PartContourType.Internal, PartPlane.Top, face1);
                            part.AddTooling(part_contour);
                        }
                    }

                    if (part.GetProfile().HasFace(PartPlane.Bottom))
                    {
                        Path3D face2 = part.GetProfileItem().GetFace(PartPlane.Bottom)?.Outline;
                        if (face2 != null)
                        {
                            PartContour part_contour = new PartContour(PartContourType.Internal, PartPlane.Bottom, face2);
                            part.AddTooling(part_contour);
                        }
                    }

                    if (part.GetProfile().HasFace(PartPlane.Left))
                    {
                        Path3D face3 = part.GetProfileItem().GetFace(PartPlane.Left)?.Outline;
                        if (face3 != null)
                        {
                            PartContour part_contour = new PartContour(PartContourType.Internal, PartPlane.Left, face3);
                            part.AddTooling(part_contour);
                        }
                    }
                }
            }
        }

        #endregion CAM Methods
    }
    
}
