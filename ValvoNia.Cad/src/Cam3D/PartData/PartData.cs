using System;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.PartData
{
    /// <summary>
    /// Data of a single part in a multi-part project.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Cam={this.Cams.Count}, Errors={this.Errors.Count}, Deformations={this.Deformations.Count}, CadFiles={this.CadFiles.Count}, Origins={this.Origins.Count}, Geometries={this.Geometries.Count}]")]
    public class PartData : Cam3DList<ICam3DItem>, ICloneable, IEquatable<PartData>
    {
        //Properties
        #region Properties (6) 

        /// <summary>
        /// Gets or sets an instance of PartCamList.
        /// </summary>
        public PartCamList Cams
        {
            get
            {
                // The getter returns null when no PartCamList child exists, for example after it
                // was removed, so callers must check for null.
                var partCamsItem = this.GetItemByType(ItemType.PartCamList);

                if (partCamsItem != null)
                    return ((PartCamList)partCamsItem);

                return null;
            }
            set
            {
                // The child is replaced in place at its existing index so the position of the
                // other children stays the same; without one, it is appended.
                int index = this.GetItemIndexByType(ItemType.PartCamList);

                if (index >= 0)
                    this.SetItem(index, value);
                else
                    this.Add(value);
            }
        }

        /// <summary>
        /// Gets or sets an instance of PartErrorList.
        /// </summary>
        public PartErrorList Errors
        {
            get
            {
                // Returns null when no PartErrorList child is present.
                var partErrorsItem = this.GetItemByType(ItemType.PartErrorList);


                if (partErrorsItem != null)
                    return ((PartErrorList)partErrorsItem);

                return null;
            }
            set
            {
                // The existing child is replaced at its index; otherwise the value is appended as
                // a new child.
                int index = this.GetItemIndexByType(ItemType.PartErrorList);

                if (index >= 0)
                    this.SetItem(index, value);
                else
                    this.Add(value);
            }
        }

        /// <summary>
        /// Gets or sets an instance of PartDeformationList.
        /// </summary>
        public PartDeformationList Deformations
        {
            get
            {
                // Returns null when no PartDeformationList child is present.
                var partMachiningDefsItem = this.GetItemByType(ItemType.PartDeformationList);

                if (partMachiningDefsItem != null)
                    return ((PartDeformationList)partMachiningDefsItem);

                return null;
            }
            set
            {
                // The existing child is replaced at its index; otherwise the value is appended.
                int index = this.GetItemIndexByType(ItemType.PartDeformationList);

                if (index >= 0)
                    this.SetItem(index, value);
                else
                    this.Add(value);
            }
        }

        /// <summary>
        /// Gets or sets an instance of PartCadFileList.
        /// </summary>
        public PartCadFileList CadFiles
        {
            get
            {
                // Returns null when no PartCadFileList child is present.
                var partCadFilesItem = this.GetItemByType(ItemType.PartCadFileList);

                if (partCadFilesItem != null)
                    return ((PartCadFileList)partCadFilesItem);

                return null;
            }
            set
            {
                // The existing child is replaced at its index; otherwise the value is appended.
                int index = this.GetItemIndexByType(ItemType.PartCadFileList);

                if (index >= 0)
                    this.SetItem(index, value);
                else
                    this.Add(value);
            }
        }

        /// <summary>
        /// Gets or sets an instance of PartGeometryList.
        /// </summary>
        public PartGeometryList Geometries
        {
            get
            {
                // Returns null when no PartGeometryList child is present.
                var partMachiningAddonsItem = this.GetItemByType(ItemType.PartGeometryList);

                if (partMachiningAddonsItem != null)
                    return ((PartGeometryList)partMachiningAddonsItem);

                return null;
            }
            set
            {
                // The existing child is replaced at its index; otherwise the value is appended.
                int index = this.GetItemIndexByType(ItemType.PartGeometryList);

                if (index >= 0)
                    this.SetItem(index, value);
                else
                    this.Add(value);
            }
        }

        /// <summary>
        /// Gets or sets an instance of PartTransformationList.
        /// </summary>
        public PartTransformationList Transformations
        {
            get
            {
                // Returns null when no PartTransformationList child is present.
                var partTransformationsItem = this.GetItemByType(ItemType.PartTransformationList);
                if (partTransformationsItem != null)
                    return ((PartTransformationList)partTransformationsItem);

                return null;
            }
            set
            {
                // The existing child is replaced at its index; otherwise the value is appended.
                int index = this.GetItemIndexByType(ItemType.PartTransformationList);
                if (index >= 0)
                    this.SetItem(index, value);
                else
                    this.Add(value);
            }
        }

        #endregion Properties 

        #region Constructors (2) 

        /// <summary>
        /// Initializes a new instance of the PartData class.
        /// </summary>
        public PartData()
            : base(ItemType.PartData)
        {
            // A new PartData always starts with all six child lists, so the property getters find
            // them without any further setup.
            Add(new PartCamList());
            Add(new PartErrorList());
            Add(new PartDeformationList());

            Add(new PartCadFileList());

            Add(new PartGeometryList());

            Add(new PartTransformationList());
        }

        /// <summary>
        /// Initializes a new instance of the PartData class.
        /// </summary>
        /// <param name="clone">A PartData to clone.</param>
        public PartData(PartData clone)
            : base(clone)
        {
            // The copy takes the same child order as the source, and each child is cloned so the
            // copy holds no shared list instances.
            for (int i = 0; i < clone.Count; i++)
            {
                Add((ICam3DItem)clone[i].Clone());
            }
        }

        #endregion Constructors 

        // Methods
        #region Methods (4) 

        /// <summary>
        /// Gets a complete copy of this PartData instance.
        /// </summary>
        /// <returns>An Object value.</returns>
        public override object Clone()
        {
            // Deep copy through the copy constructor.
            return new PartData(this);
        }
        //Operator
        #region Operators (4) 

        /// <summary>
        /// Implements the == operator.
        /// </summary>
        /// <param name="left">The left value.</param>
        /// <param name="right">The right value.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(PartData left, PartData right)
        {
            //Check for null on both sides.
            if ((object)left == null && (object)right == null)
            {
                // Two null references compare equal.
                return true;
            }
            //Check for null on left side.
            if ((object)left == null)
            {
                return false;
            }

            //Check for null on right side.
            if ((object)right == null)
            {
                return false;
            }

            //Both not null, but invalid.
            if (left.Items == null && right.Items == null)
            {
                // Two instances whose Items are both null count as equal.
                return true;
            }

            //Check whether the compared objects reference the same data.
            if (left.Items == null && right.Items != null)
            {
                return false;
            }

            //Check whether the compared objects reference the same data.
            if (left.Items != null && right.Items == null)
            {
                return false;
            }

            //Both are valid and empty.
            if (left.Items.Count == 0 && right.Items.Count == 0)
            {
                // Two empty instances are equal whatever their ids are, because only the children
                // are compared.
                return true;
            }
            if (left.Items.Count != right.Items.Count)
            {
                return false;
            }

            // Children are compared by position, so the same lists in a different order compare
            // unequal.
            for (int i = 0; i < left.Items.Count; i++)
            {
                // This uses the != operator chosen for ICam3DItem at compile time, which need not
                // be a value comparison.
                if (left.Items[i] != right.Items[i])
                {
                    return false;
                }
            }
            return true;
        }// ==


        /// <summary>
        /// Implements the != operator.
        /// </summary>
        /// <param name="left">The left value.</param>
        /// <param name="right">The right value.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(PartData left, PartData right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines whether an object is equal to this PartData instance.
        /// </summary>
        /// <param name="other">The object to compare with this PartData instance.</param>
        /// <returns>true if the other object equals to this PartData instance; otherwise, false.</returns>
        public bool Equals(PartData other)
        {
            // Delegates to the == operator so Equals and == always agree.
            return this == other;
        }// Equals

        /// <summary>
        /// Determines whether an object is equal to this PartData instance.
        /// </summary>
        /// <param name="other">The object to compare with this PartData instance.</param>
        /// <returns>true if the other object equals to this PartData instance; otherwise, false.</returns>
        public override bool Equals(object other)
        {
            // Any object that is not a PartData, including null, compares unequal.
            return (other is PartData && this == (PartData)other);
        }// Equals

        #endregion Operators 

        /// <summary>
        /// Serves as a hash function for a PartData instance.
        /// </summary>
        /// <returns>A hash code for this PartData instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // The hash comes from the base type, not from the children that == compares, so equal
            // instances need not share a hash code.
            return base.GetHashCode();
        }

        #endregion Methods 
    }// PartData
}
