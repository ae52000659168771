/*
 * Binds a Part to one PartAssembly link and one AssemblyDrawing link, and exposes names and
 * quantities reached through them. When a link or its target is missing, name getters return
 * string.Empty, quantity getters return 0 and setters do nothing. Equality compares the Part with
 * its own == and the two links by reference, and GetHashCode follows the same split. A
 * PartStructureView is built lazily and cached until Dispose or SetView replaces it.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, PartName={this.Part.Name}, AssemblyName={this.AssemblyName}, DrawingName={this.DrawingName}, ProjectName={this.ProjectName}, TotalQuantity={this.TotalQuantity}]")]
    public sealed class PartStructure : Cam3DList<ICam3DItem>, IEquatable<PartStructure>, ICam3DItemView<PartStructureView>
    {
        #region Members

        /// <summary>
        /// Filled by GetView on first use; disposed and cleared in Dispose.
        /// </summary>
        private PartStructureView view = null;

        private Part part;
        private PartAssembly partAssembly;
        private AssemblyDrawing assemblyDrawing;

        #endregion Members

        #region Properties

        /// <summary>
        /// Objekt des Types <see cref="Part"/>
        /// </summary>
        public Part Part { get => part; set => part = value; }

        /// <summary>
        /// Objekt des Types <see cref="PartAssembly"/>
        /// </summary>
        public PartAssembly PartAssembly { get => partAssembly; set => partAssembly = value; }

        /// <summary>
        /// Objekt des Types <see cref="AssemblyDrawing"/>
        /// </summary>
        public AssemblyDrawing AssemblyDrawing { get => assemblyDrawing; set => assemblyDrawing = value; }

        /// <summary>
        /// Gibt An und/Oder Legt den Projektnamen fest
        /// </summary>
        public string ProjectName
        {
            // The project comes from the Part, not from either link, so it is available even when
            // both links are null.
            get => (this.GetProject() != null) ? this.GetProject().Name : string.Empty;
            set
            {
                if (this.GetProject() != null)
                {
                    this.GetProject().Name = value;
                }
            }
        }

        /// <summary>
        /// The drawing is reached through AssemblyDrawing.GetDrawing, and both must be non-null for
        /// the name to be read or written.
        /// </summary>
        public string DrawingName
        {
            get => (this.GetDrawing() != null) ? this.GetDrawing().Name : string.Empty;
            set
            {
                if (this.GetDrawing() != null)
                {
                    this.GetDrawing().Name = value;
                }
            }
        }

        public int AssemblyQuantity
        {
            // How many assemblies the drawing holds, stored on the AssemblyDrawing link itself.
            get => (this.AssemblyDrawing != null) ? this.AssemblyDrawing.Quantity : 0;
            set
            {
                if (this.AssemblyDrawing != null)
                {
                    this.AssemblyDrawing.Quantity = value;
                }
            }
        }

        public string AssemblyName
        {
            // The assembly is reached through PartAssembly.GetAssembly.
            get => (this.GetAssembly() != null) ? this.GetAssembly().Name : string.Empty;
            set
            {
                if (this.GetAssembly() != null)
                {
                    this.GetAssembly().Name = value;
                }
            }
        }

        public int PartQuantity
        {
            // How many parts one assembly holds, stored on the PartAssembly link.
            get => (this.PartAssembly != null) ? this.PartAssembly.Quantity : 0;
            set
            {
                if (this.PartAssembly != null)
                {
                    this.PartAssembly.Quantity = value;
                }
            }
        }

        /// <summary>
        /// Parts needed overall. For example, 3 parts per assembly and 4 assemblies on the drawing
        /// give 3 × 4 = 12. If either link is missing the result is 0.
        /// </summary>
        public int TotalQuantity
        {
            get
            {
                if (this.PartAssembly != null && this.AssemblyDrawing != null)
                {
                    return this.PartAssembly.Quantity * this.AssemblyDrawing.Quantity;
                }

                return 0;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Links start null, so quantities read 0 and assembly and drawing names read empty until
        /// the links are set.
        /// </summary>
        public PartStructure(Part part) : base(ItemType.PartStructure)
        {
            this.part = part;
            this.assemblyDrawing = null;
            this.partAssembly = null;
        }

        public PartStructure(Part part, PartAssembly partAssembly, AssemblyDrawing assemblyDrawing) : this(part)
        {
            this.partAssembly = partAssembly;
            this.assemblyDrawing = assemblyDrawing;
        }

        /// <summary>
        /// Each non-null reference is cloned. The cloned links are new objects and links are
        /// compared by reference, so a clone with any link set is not == to its source.
        /// </summary>
        public PartStructure(PartStructure clone) : base(clone)
        {
            if (clone.Part != null)
            {
                this.Part = (Part)clone.Part.Clone();
            }

            if (clone.AssemblyDrawing != null)
            {
                this.AssemblyDrawing = (AssemblyDrawing)clone.AssemblyDrawing.Clone();
            }

            if (clone.PartAssembly != null)
            {
                this.PartAssembly = (PartAssembly)clone.PartAssembly.Clone();
            }
        }

        #endregion Constructors

        #region Operators

        public static bool operator ==(PartStructure left, PartStructure right)
        {
            // Casting to object keeps these null checks from calling this operator again.
            if ((object)left == null && (object)right == null)
            {
                return true;
            }

            if ((object)left == null)
            {
                return false;
            }

            if ((object)right == null)
            {
                return false;
            }

            // The Part is compared with the Part type's == operator, while the links are compared
            // by object identity. Two different PartAssembly objects with equal content therefore
            // make the structures unequal.
            if (left.Part == right.Part)
            {
                if ((object)left.PartAssembly == (object)right.PartAssembly)
                {
                    if ((object)left.AssemblyDrawing == (object)right.AssemblyDrawing)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static bool operator !=(PartStructure left, PartStructure right)
        {
            return !(left == right);
        }

        #endregion Operators

        #region Methods

        /// <summary>
        /// Klont das Objekt
        /// </summary>
        /// <returns>Gibt ein Klon zurück</returns>
        public override object Clone()
        {
            return new PartStructure(this);
        }

        /// <summary>
        /// Both Equals overloads defer to the operator, so they agree with == and !=.
        /// </summary>
        public bool Equals(PartStructure other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            // Any object that is not a PartStructure, including null, gives false.
            if (other is PartStructure)
            {
                return this == (PartStructure)other;
            }

            return false;
        }

        /// <summary>
        /// Combines the part hash with the identity hashes of both links, matching equality.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = (this.Part != null) ? this.Part.GetHashCode() : 0;
                // RuntimeHelpers.GetHashCode gives an identity hash, or 0 for null. The
                // multiply-by-31 mixing is unchecked, so large values wrap instead of throwing.
                hash = (hash * 31) + RuntimeHelpers.GetHashCode(this.PartAssembly);
                return (hash * 31) + RuntimeHelpers.GetHashCode(this.AssemblyDrawing);
            }
        }

        /// <summary>
        /// Gibt das Objekt und seine Ressourcen frei
        /// </summary>
        public override void Dispose()
        {
            // Releases the cached view before the base list is disposed.
            if (this.view != null)
            {
                this.view.Dispose();
            }

            this.view = null;

            base.Dispose();
        }

        public Part GetPart()
        {
            return this.Part;
        }

        public Assembly GetAssembly()
        {
            return (this.PartAssembly != null) ? this.PartAssembly.GetAssembly() : null;
        }

        public Drawing GetDrawing()
        {
            return (this.AssemblyDrawing != null) ? this.AssemblyDrawing.GetDrawing() : null;
        }

        public Project GetProject()
        {
            if (this.Part != null)
            {
                return this.Part.GetProject();
            }

            return null;
        }

        /// <summary>
        /// Builds the view once and returns the same instance until SetView or Dispose changes it.
        /// </summary>
        public PartStructureView GetView()
        {
            if (this.view == null)
            {
                this.view = new PartStructureView(this);
            }

            return this.view;
        }

        /// <summary>
        /// Swaps the cached view without disposing the previous one.
        /// </summary>
        public void SetView(PartStructureView view)
        {
            if (view != this.view)
            {
                this.view = view;
            }
        }

        #endregion Methods
    }
}
