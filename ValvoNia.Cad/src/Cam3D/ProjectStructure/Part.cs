/*
 * Part is a list of Cam3D child items that also carries a part's descriptive data (name, number,
 * ids, comments, weights, flags) and its CAD view and graphics objects. The parameterless
 * constructor fills every field with a default and adds two child lists, which the Assemblies and
 * PartItems properties find again by item type. The Name setter keeps the inherited key and
 * isKeyDefined in step with the name. Equality looks only at the name, the profile from GetProfile
 * and the part profile item from GetPartProfileItem. ClonePart copies the part into either this
 * part's own Cam3D or a new one, together with a cloned profile item and cloned toolings.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Model;
using Jalvavel.Graphics;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, Description={this.description}, Number={this.number}]")]
    public sealed partial class Part : Cam3DList<ICam3DItem>, IEquatable<Part>,
                                   ICam3DItemView<PartView>                                  ///Interface Provide access to Cad view
                                 , ICam3DListView<PartStructuresView, PartStructureView>     ///Interface Provide access to Cad pickable structures view
                                 , ICam3DListView<PartToolingsView, PartToolingView>         ///Interface Provide view of Tooling
    {
        #region Memeber variables

        /// <summary>
        /// Only writes through the Name property update key and isKeyDefined. Writing the field
        /// directly, as both constructors do, leaves them as they are.
        /// </summary>
        private string name;
        public string Name
        {
            get => this.name;
            set
            {
                // An equal value returns before the key logic runs. For example, setting an empty
                // name on a part whose name is already empty does not regenerate the key.
                if (this.name == value)
                    return;

                this.name = value;

                // A null or empty name falls back to a generated key made of the item type's enum
                // name followed by id. For example, itemType Part with id 7 gives "Part7", and
                // isKeyDefined is false to mark the key as generated.
                if (string.IsNullOrEmpty(value))
                {
                    this.key = Enum.GetName(typeof(ItemType), this.itemType) + id.ToString();
                    this.isKeyDefined = false;
                    return;
                }

                // A non-empty name becomes the key exactly as given.
                this.key = value;
                this.isKeyDefined = true;
            }
        }
        private string number;
        public string Number
        {
            get => this.number;
            set => this.number = value;
        }
        private string description;
        public string Description
        {
            get => this.description;
            set => this.description = value;
        }

        /// <summary>
        /// Starts as Unite.Null in the parameterless constructor.
        /// </summary>
        private Unite unit;           //Unit
        public Unite Unit
        {
            get => this.unit;
            set => this.unit = value;
        }
        /// <summary>
        /// The id fields below start at -1 in the parameterless constructor; ClonePart overwrites
        /// this one with the id of the copied profile item.
        /// </summary>
        private int profileItemId;
        public int ProfileItemId
        {
            get => this.profileItemId;
            set => this.profileItemId = value;
        }
        private int treatmentId;
        public int TreatmentId
        {
            get => treatmentId;
            set => this.treatmentId = value;
        }
        private int materialId;
        public int MaterialId
        {
            get => materialId;
            set => this.materialId = value;
        }
        private int paintingId;
        public int PaintingId
        {
            get => paintingId;
            set => this.paintingId = value;
        }
        private int productId;
        public int ProductId
        {
            get => productId;
            set => this.productId = value;
        }
        private string classNumber;
        public string ClassNumber
        {
            get => this.classNumber;
            set => this.classNumber = value;
        }
        private string comment1;
        public string Comment1
        {
            get => this.comment1;
            set => this.comment1 = value;
        }
        private string comment2;
        public string Comment2
        {
            get => this.comment2;
            set => this.comment2 = value;
        }
        private string comment3;
        public string Comment3
        {
            get => this.comment3;
            set => this.comment3 = value;
        }
        /// <summary>
        /// Unlike comment1 to comment3, the parameterless constructor does not set this field, so
        /// it stays null until assigned.
        /// </summary>
        private string comment4;
        public string Comment4
        {
            get => this.comment4;
            set => this.comment4 = value;
        }
        private string code;
        public string Code
        {
            get => this.code;
            set => this.code = value;
        }

        private string projectNameSrc;
        public string ProjectNameSrc
        {
            get => this.projectNameSrc;
            set => this.projectNameSrc = value;
        }
        private string partNameSrc;
        public string PartNameSrc
        {
            get => this.partNameSrc;
            set => this.partNameSrc = value;
        }

        private ExecutionClass executionClass;
        public ExecutionClass ExecutionClass
        {
            get => this.executionClass;
            set => this.executionClass = value;
        }
        private PartAnalysis analysis;
        public PartAnalysis Analysis
        {
            get => this.analysis;
            set => this.analysis = value;
        }
        private PartErrorTypeValue? partErrorTypeValue;
        public PartErrorTypeValue? PartErrorTypeValue
        {
            get => this.partErrorTypeValue;
            set
            {
                // A non-null value is stored only when it differs from the current one. Storing
                // the same value again returns without writing.
                if (value.HasValue)
                {
                    if (this.partErrorTypeValue.HasValue && 
                        this.partErrorTypeValue.Value == value.Value)
                        return;

                    this.partErrorTypeValue = new PartErrorTypeValue?(value.Value);

                    return;
                }

                // Null clears the stored value, but only when one is set. The net effect is the
                // same as a plain assignment.
                if (this.partErrorTypeValue.HasValue)
                    this.partErrorTypeValue = default(PartErrorTypeValue?);
            }
        }

        private double netWeight;
        public double NetWeight
        {
            get => this.netWeight;
            set => this.netWeight = value;
        }
        private double grossWeight;
        public double GrossWeight
        {
            get => this.grossWeight;
            set => this.grossWeight = value;
        }
        private double surface;
        public double Surface
        {
            get => this.surface;
            set => this.surface = value;
        }

        private double productSurcharge;
        public double ProductSurcharge
        {
            get => this.productSurcharge;
            set => this.productSurcharge = value;
        }
        private PartDorrevik partDorrevik;
        public PartDorrevik PartDorrevik
        {
            get => this.partDorrevik;
            set => this.partDorrevik = value;
        }

        private int profileGroupId;
        public int ProfileGroupId
        {
            get => this.profileGroupId;
            set => this.profileGroupId = value;
        }

        /// <summary>
        /// The parameterless constructor does not touch this field, so a new part has a null type.
        /// </summary>
        private string partType = default(string);    ////No Type
        public string PartType
        {
            get => partType;
            set => partType = value;
        }
        private ToolingReference toolingReference = ToolingReference.TopMiddle;
        public ToolingReference ToolingReference
        {
            get => this.toolingReference;
            set => this.toolingReference = value;
        }
        private bool simplified = false;
        public bool Simplified
        {
            get => this.simplified;
            set
            {
                // The flag only moves one way. Once true, later writes, including false, are
                // ignored. The copy constructor writes the field directly and so can carry either
                // value over.
                if (this.simplified == false)
                    this.simplified = value;
            }
        }
        private bool createCam = true;
        public bool CreateCam
        {
            get => this.createCam; 
            set => this.createCam = value;
        }
        private DefaultCadGeometry defaultCadGeometry;
        public DefaultCadGeometry DefaultCadGeometry
        {
            get => this.defaultCadGeometry;
            set => this.defaultCadGeometry = value;
        }
        #region Graphics initialisation
        private GraphicsModel model;
        public GraphicsModel Model
        {
            get => this.model;
            set => this.model = value;
        }
        #endregion

        ///PartAssemblies, all Cad3d pickable assemblies (geometry) 
        public PartAssemblies Assemblies
        {
            // Finds the child whose type is PartAssembly. The result is null if there is no such
            // child or it is not a PartAssemblies.
            get => GetItemByType(ItemType.PartAssembly) is PartAssemblies partAssemblies ? partAssemblies : null;
            set
            {
                // Replaces the existing child at its own index so that it keeps its place in the
                // list; a new one is appended only when none exists.
                int index = GetItemIndexByType(ItemType.PartAssembly);    //Get index of PartAssemblies item

                if (index > -1)
                    SetItem(index, value);
                else
                    Add(value);
            }
        }
        ///PartItems, all Cad pickable structures (maybe point, surface, polyline , ....)
        public PartItems PartItems
        {
            // Same lookup as Assemblies, here for the PartItem child.
            get => GetItemByType(ItemType.PartItem) is PartItems partItems ? partItems : null;
            set
            {
                int index = GetItemIndexByType(ItemType.PartItem);    //Get index of PartItems item

                if (index > -1)
                    SetItem(index, value);
                else
                    Add(value);
            }
        }
        /// <summary>
        /// Dispose releases view and graphics; structuresView and toolingsView are not touched
        /// there.
        /// </summary>
        private PartView view;
        private PartObject graphics = null;
        ///Structures view
        private PartStructuresView structuresView;
        private PartToolingsView toolingsView;

        #endregion

        ///Default constructor
        public Part() : base(ItemType.Part)
        {
            // Ids use -1 and weights use 0 to mean "not set".
            this.name = string.Empty;
            this.number = string.Empty;
            this.description = string.Empty;
            this.unit = Unite.Null;
            this.profileItemId = -1;
            this.materialId = -1;
            this.treatmentId = -1;
            this.paintingId = -1;
            this.profileGroupId = -1;
            this.productId = -1;
            this.classNumber = string.Empty;
            this.comment1 = string.Empty;
            this.comment2 = string.Empty;
            this.comment3 = string.Empty;
            this.code = string.Empty;
            this.executionClass = ExecutionClass.Default;
            this.analysis = PartAnalysis.Pending;
            this.partErrorTypeValue = default(PartErrorTypeValue?);
            this.netWeight = 0;
            this.grossWeight = 0;
            this.surface = 0;
            this.productSurcharge = 0;
            this.partDorrevik = Base.Enums.PartDorrevik.Undefined;
            this.toolingReference = ToolingReference.TopMiddle;
            this.simplified = false;
            this.createCam = true;
            this.defaultCadGeometry = (DefaultCadGeometry. Unknow);
            // These two defaults are what Assemblies and PartItems return on a new part until they
            // are replaced through those setters.
            base.Add(new PartAssemblies());             ///Adding Default Preset pickable assemblies
            base.Add(new PartItems());                  ///Adding Default Preset pickable structures
            this.graphics = default(PartObject);
            this.model = default(GraphicsModel);
        }

        ///Constructor with name
        /// 
        /// <param name="name"></param>
        public Part(string name) : this()
        {
            // Assigns through the Name property, so the key and isKeyDefined follow the name.
            this.Name = name;
        }
        ///Copy constructor
        public Part(Part clone) : base(clone)
        {
            if (clone.Name != null)
            {
                // Each string is copied only when the source is non-null; otherwise the field
                // keeps its null default. This constructor chains to base(clone), not to Part(),
                // so none of the parameterless defaults apply. string.Clone returns the same
                // instance, which is harmless because strings are immutable.
                this.name = (string)clone.Name.Clone();
            }
            if (clone.Number != null)
            {
                this.number = (string)clone.number.Clone();
            }
            if (clone.Description != null)
            {
                this.description = (string)clone.Description.Clone();
            }
            this.unit = clone.Unit;
            this.profileItemId = clone.ProfileItemId;
            this.treatmentId = clone.TreatmentId;
            this.materialId = clone.MaterialId;
            this.paintingId = clone.PaintingId;
            this.profileGroupId = clone.ProfileGroupId;
            this.productId = clone.ProductId;
            if (clone.ClassNumber != null)
            {
                this.classNumber = (string)clone.ClassNumber.Clone();
            }
            if (clone.Comment1 != null)
            {
                this.comment1 = (string)clone.Comment1.Clone();
            }

            if (clone.Comment2 != null)
            {
                this.comment2 = (string)clone.Comment2.Clone();
            }
            if (clone.Comment3 != null)
            {
                this.comment3 = (string)clone.Comment3.Clone();
            }

            if (clone.Comment4 != null)
            {
                this.comment4 = (string)clone.Comment4.Clone();
            }

            if (clone.Code != null)
            {
                this.code = (string)clone.Code.Clone();
            }

            this.executionClass = clone.ExecutionClass;
            this.analysis = clone.Analysis;
            // The nullable value is copied as it is, without going through the setter's
            // comparison.
            this.partErrorTypeValue = clone.partErrorTypeValue;
            this.netWeight = clone.NetWeight;
            this.grossWeight = clone.GrossWeight;
            this.surface = clone.Surface;
            this.productSurcharge = clone.productSurcharge;
            this.partDorrevik = clone.PartDorrevik;
            this.partType = clone.PartType;
            this.toolingReference = clone.ToolingReference;
            // Copied into the field, which avoids the one-way Simplified setter.
            this.simplified = clone.Simplified;
            this.createCam = clone.createCam;
            this.defaultCadGeometry = clone.DefaultCadGeometry;

            // Appends a clone of each of the source's children in order. The cast throws
            // InvalidCastException if a child's Clone does not return an ICam3DItem.
            for (int i = 0; i < clone.Count; i++)
            {
                this.Add((ICam3DItem)clone[i].Clone());
            }
        }
        /// <summary>
        /// Clone this object
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Goes through the copy constructor, so fields and children are copied as described
            // there.
            return new Part(this);
        }
        #region Equality
        /// <summary>
        /// The checks cast to object so that the null tests compare references and do not call this
        /// operator again. Two nulls are equal; one null is not equal to anything.
        /// </summary>
        public static bool operator ==(Part left, Part right)
        {
            // handle all nulls this way
            if ((object)left == null && (object)right == null)
                return true;

            if ((object)left == null)
                return false;

            if ((object)right == null)
                return false;

            // Names are compared as strings, ordinal and case-sensitive. Number, ids, weights and
            // flags play no part in equality.
            if (left.Name != right.Name)
                return false;

            Profile rightprofile = left.GetProfile();
            Profile leftprofile = right.GetProfile();
            // The profiles are compared with Profile's own != operator. Swapping the sides does
            // not change the outcome, since each side is fetched from its own part.
            if (rightprofile != leftprofile)
                return false;

            PartProfileItem leftpprofileitem = left.GetPartProfileItem();
            PartProfileItem rightpprofileitem = right.GetPartProfileItem();
            // The part profile items are compared with PartProfileItem's own != operator, in the
            // same way as the profiles.
            if (leftpprofileitem != rightpprofileitem)
                return false;

            return true;
        }

        public static bool operator !=(Part left, Part right)
        {
            // Defined as the negation of ==, so the two operators cannot disagree.
            return !(left == right);
        }

        public bool Equals(Part other)
        {
            // use our operator overloading
            return this == other;
        }

        public override bool Equals(object other)
        {
            // Any argument that is not a Part, including null, gives false before the operator is
            // reached.
            return other is Part &&
            this == (Part)other;
        }

        /// <summary>
        /// The hash comes from Name, which equality also compares, so two parts that compare
        /// equal always hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            return this.name != null ? this.name.GetHashCode() : 0;
        }

        #endregion
        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            // Only view and graphics are released here. Setting them to null afterwards makes a
            // second call do nothing.
            if (this.view != null)
            {
                this.view.Dispose();
            }
            this.view = null;
            #region Graphics initialisation
            if (this.graphics != null)
            {
                this.graphics.Dispose();
            }
            #endregion

            this.graphics = null;
        }

        public Part ClonePart(bool parentCam3d = false)
        {
            Part clonePart = null;
            Cam3D cam3D = null;
            // If parentCam3d is true, the copy goes into this part's own Cam3D and shares its
            // profile. Otherwise a fresh Cam3D is created and gets its own copy of the profile.
            if (parentCam3d)
            {
                cam3D = this.ItemCam3D;
            }
            else
            {
                cam3D = new Cam3D();
            }
            Profile profile = null;
            if (!parentCam3d)
            {
                // Throws NullReferenceException if GetProfile returns null. The cloned profile is
                // added to the new Cam3D's base data so that the profile item below can refer to
                // it.
                profile = (Profile)this.GetProfile().Clone();
                cam3D.BaseData.Profiles.Add(profile);
            }
            else
            {
                profile = this.GetProfile();
            }

            // The part profile item is cloned in both cases, so the copy never shares one with the
            // original part.
            PartProfileItem partProfileItem = (PartProfileItem)this.GetPartProfileItem().Clone();

            // The profile item is pointed at whichever profile was chosen above before it is added
            // to the Cam3D's profile items.
            partProfileItem.ProfileId = profile.Id;
            cam3D.ProfileItems.PartProfileItems.Add(partProfileItem);

            clonePart = new Part(this);
            // The id is read after the item has been added to the collection, and it links the
            // copied part to its own profile item.
            clonePart.ProfileItemId = partProfileItem.Id;


            // The copied part is added to the Cam3D's parts list before its toolings are attached.
            cam3D.ProjectStructure.Parts.Add(clonePart);
            foreach (PartTooling item in this.GetToolings())
            {
                // Each tooling from GetToolings is cloned and attached to the copy with -1 as the
                // second argument, so the original part's toolings are left in place.
                clonePart.AddTooling((PartTooling)item.Clone(), -1);
            }
            return clonePart;
        }
    }
}
