using System;
using System.Linq;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Fabrication
{
    /// <summary>
    /// One named job. It owns a FabricationItems child that is created in the constructor and
    /// reached by type through JobItems.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, Description={this.description}]")]
    public sealed class FabricationJob : Cam3DList<ICam3DItem>
    {
        #region Internal types declaration
        #endregion
        #region Fields declaration
        /// <summary>
        /// The job name.
        /// </summary>
        private string name;

        /// <summary>
        /// The job description.
        /// </summary>
        private string description;

        /// <summary>
        /// The comment1.
        /// </summary>
        private string comment1;

        /// <summary>
        /// The comment2.
        /// </summary>
        private string comment2;

        /// <summary>
        /// The comment3.
        /// </summary>
        private string comment3;
        #endregion
        #region Properties
        /// <summary>
        /// Get/Set the job name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;

                // An empty or null name falls back to a generated key made of the type name and
                // the id. For example, type FabricationJob with id 7 gives "FabricationJob7". Such
                // a key is marked as not user-defined.
                if (string.IsNullOrEmpty(value))
                {
                    this.isKeyDefined = false;
                    this.key = Enum.GetName(typeof(ItemType), this.itemType) + this.id.ToString();
                    return;
                }

                // A non-empty name becomes the job's key. Two jobs with the same name share a key.
                this.key = value;

                this.isKeyDefined = true;
            }
        }
        /// <summary>
        /// Get/Set the job description.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Get/Set the comment 1.
        /// </summary>
        public string Comment1
        {
            get
            {
                return this.comment1;
            }
            set
            {
                this.comment1 = value;
            }
        }
        /// <summary>
        /// Get/Set the comment 2.
        /// </summary>
        public string Comment2
        {
            get
            {
                return this.comment2;
            }
            set
            {
                this.comment2 = value;
            }
        }
        /// <summary>
        /// Get/Set the comment 3.
        /// </summary>
        public string Comment3
        {
            get
            {
                return this.comment3;
            }
            set
            {
                this.comment3 = value;
            }
        }
        /// <summary>
        /// Get: Overloaded. Gets the job items list of this fabrication
        /// Set: Overloaded. Sets the job items list of this fabrication
        /// </summary>
        public FabricationItems JobItems
        {
            get
            {
                // The item list is found by type among the children and is null if none is
                // present.
                ICam3DItem returnItem = this.GetItemByType(ItemType.FabricationItem);

                if(returnItem != null)
                {
                    return (FabricationItems)returnItem;
                }

                return null;
            }
            set
            {
                // Replaces the existing item list rather than adding a second one, so each job
                // keeps one list.
                int listIndex = this.GetItemIndexByType(ItemType.FabricationItem);

                if (listIndex > -1)
                {
                    this.SetItem(listIndex, value);
                }
                else
                {
                    this.Add(value);
                }
            }
        }
        #endregion
        #region Constructor / Destructor declaration
        /// <summary>
        /// Define a new instance of the <see cref="FabricationJob"/> class.
        /// </summary>
        public FabricationJob() : base(ItemType.FabricationJob)
        {
            this.name = string.Empty;
            this.description = string.Empty;
            this.comment1 = string.Empty;
            this.comment2 = string.Empty;
            this.comment3 = string.Empty;
            // A new job always starts with an empty item list, so JobItems is not null right after
            // construction.
            this.Add(new FabricationItems());
        }

        /// <summary>
        /// Define a new instance of the <see cref="FabricationJob"/>  class from another instance of the class.
        /// </summary>
        /// <param name="clone">the clone.</param>
        public FabricationJob(FabricationJob clone) : base(clone)
        {
            // Only non-empty strings are copied. An empty name is kept as is; the other fields
            // stay null instead of string.Empty. Name is written to the field directly, so the
            // setter's key logic does not run here.
            if ((string.IsNullOrEmpty(clone.Name) == false))
            {
                this.name = (string)clone.Name.Clone();
            }
            else
            {
                this.name = clone.Name;
            }
            if ((string.IsNullOrEmpty(clone.Description) == false))
            {
                this.description = (string)clone.Description.Clone();
            }
            if ((string.IsNullOrEmpty(clone.Comment1) == false))
            {
                this.comment1 = (string)clone.Comment1.Clone();
            }
            if ((string.IsNullOrEmpty(clone.Comment2) == false))
            {
                this.comment2 = (string)clone.Comment2.Clone();
            }
            if ((string.IsNullOrEmpty(clone.Comment3) == false))
            {
                this.comment3 = (string)clone.Comment3.Clone();
            }
            // Children, including the item list, are deep-copied.
            for (int i = 0; i < clone.Count; i++)
            {
                this.Add((ICam3DItem)clone[i].Clone());
            }
        }
        #endregion
        #region Methods        
        public override object Clone()
        {
            return new FabricationJob(this);
        }
        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">left object to be compared.</param>
        /// <param name="right">right object to be compared.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(FabricationJob left, FabricationJob right)
        {
            if ((object)left == null && (object)right == null)
            {
                return true;
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            // Equality looks only at Name. Description, comments and items are ignored, so two
            // jobs with the same name count as equal.
            return left.Name == right.Name;
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">left object to be compared.</param>
        /// <param name="right">right object to be compared.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(FabricationJob left, FabricationJob right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>True if the specified object is equal; otherwise, false.</returns>
        /// <param name="other">Specifies the document with which the comparison is made.</param>
        public bool Equals(FabricationJob other)
        {
            return (this == other);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>True if the specified object is equal; otherwise, false.</returns>
        /// <param name="other">Specifies the object with which the comparison is made.</param>
        public override bool Equals(object other)
        {
            // Any object that is not a FabricationJob, including null, gives false.
            return (!(other is FabricationJob))
                ? false
                : (this == (FabricationJob)other);
        }

        /// <summary>
        /// Get the hash code for this instance.
        /// </summary>
        /// <returns>32 bits hash code.</returns>
        public override int GetHashCode()
        {
            // The hash follows the name-based equality above.
            return (this.name == null) ? 0 : this.name.GetHashCode();
        }
        #endregion
    }
}
