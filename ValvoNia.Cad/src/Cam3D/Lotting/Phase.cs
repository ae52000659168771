using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Lotting
{
	/// <summary>
	/// Groups operations sequences into clear Project phases.
    /// Class list of <see cref="Job"/> inherited from <see cref="Cam3DList{T}"/> of type <see cref="ICam3DItem"/>.
	/// </summary>
    /// <seealso cref="ValvoNia.Cad.Cam3D.Cam3DList{ValvoNia.Cad.Cam3D.ICam3DItem}" />
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, Description={this.description}]")]
	public sealed class Phase : Cam3DList<ICam3DItem>
	{
        private string name;
        /// <summary>
        /// Gets or sets the name of the phase.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                // A non-empty name becomes the lookup key and marks it as defined. A null or empty
                // name falls back to the type name plus the id, for example "Phase12" for id 12.
                this.name = value;
                if (!string.IsNullOrEmpty(value))
                {
                    this.key = value;
                    this.isKeyDefined = true;
                }
                else
                {
                    this.key = System.Enum.GetName(typeof(ItemType), this.itemType) + this.id.ToString();
                    this.isKeyDefined = false;
                }
            }
        }

        private string description;
        /// <summary>
        /// Gets or sets the description of the phase.
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
		/// Initializes a new instance of the <see cref="Phase"/> class.
		/// </summary>
        public Phase() : base(ItemType.Phase) 
        {
            this.name = string.Empty;
            this.description = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Phase"/> class, cloning it from the specified argument.
        /// </summary>
        /// <param name="clone"><see cref="Phase"/> object to clone from.</param>
        public Phase(Phase clone) : base(clone)
        {
            // The fields are set directly, not through the Name setter, so the key and
            // isKeyDefined are not recomputed here and come from the base copy.
            if (clone.Name != null)
            {
                this.name = (string)clone.Name.Clone();
            }
            if (clone.Description != null)
            {
                this.description = (string)clone.Description.Clone();
            }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        public override object Clone()
        {
            return new Phase(this);
        }

        public static bool operator ==(Phase left, Phase right)
        {
            if ((object)left == null && (object)right == null)
            {
                return true;
            }
            if ((object)left == null || (object)right == null)
            {
                return false;
            }
            // Equality looks at Name and Description only. The child jobs and the id are ignored,
            // so two phases with different contents can compare equal.
            return (left.Name == right.Name) && (left.Description == right.Description);
        }

        public static bool operator !=(Phase left, Phase right)
        {
            return !(left == right);
        }

        public bool Equals(Phase other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is Phase && this == (Phase)other;
        }

        public override int GetHashCode()
        {
            // The hash comes from the base class and does not follow the Name and Description
            // equality, so equal phases may give different hash codes.
            return base.GetHashCode();
        }
	}
}
