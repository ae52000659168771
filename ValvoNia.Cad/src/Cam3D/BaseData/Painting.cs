/*
 * A paint finish with a name, description and thickness that is also a list of Cam3D items.
 * Equality and hashing use only those three values; the id and the list contents play no part. It
 * lazily creates and caches one PaintingView, and it finds the project parts that refer to it by
 * id.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}]")]
    public sealed class Painting : Cam3DList<ICam3DItem>, IEquatable<Painting>, ICam3DItemView<PaintingView>
    {
        #region FIELDS
        private string name;
        private string description;
        private double thickness;
        private PaintingView view = null;
        #endregion

        #region PROPERTIES
        /// <summary>
        /// A non-empty name becomes the key and marks it defined. A null or empty name falls back
        /// to the item type's enum name followed by the id, e.g. Painting and 7 give Painting7, and
        /// marks the key undefined. Setting the same name again leaves the key untouched.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    if (!string.IsNullOrEmpty(value))
                    {
                        this.key = value;
                        this.isKeyDefined = true;
                    }
                    else
                    {
                        this.key = ItemType.GetName(typeof(ItemType), this.itemType) + this.id.ToString();
                        this.isKeyDefined = false;
                    }
                }
            }
        }
        public string Description { get { return this.description; } set { this.description = value; } }
        public double Thickness { get { return this.thickness; } set { this.thickness = value; } }
        #endregion

        #region CONSTRUCTORS
        public Painting() : base(ItemType.Painting) { this.name = string.Empty; this.description = string.Empty; this.thickness = 0; }
        /// <summary>
        /// The name goes straight into the field, so the key logic in the Name setter does not run
        /// here.
        /// </summary>
        public Painting(string name) : this() { this.name = name; }
        public Painting(Painting clone) : base(clone) { if (clone.Name != null) this.name = (string)clone.Name.Clone(); if (clone.Description != null) this.description = (string)clone.Description.Clone(); this.thickness = clone.Thickness; }
        #endregion

        #region METHODS
        /// <summary>
        /// Releases only the cached view; the next GetView builds a new one.
        /// </summary>
        public override void Dispose() { if (this.view != null) this.view.Dispose(); this.view = null; }
        public override object Clone() { return new Painting(this); }
        /// <summary>
        /// Two nulls are equal and a single null is not. Otherwise, paintings with the same name,
        /// description and thickness are equal even when their ids differ.
        /// </summary>
        public static bool operator ==(Painting left, Painting right) { if ((object)left == null && (object)right == null) return true; if ((object)left == null || (object)right == null) return false; if (left.Name == right.Name && left.Description == right.Description && left.Thickness == right.Thickness) return true; else return false; }
        public static bool operator !=(Painting left, Painting right) { return !(left == right); }
        public bool Equals(Painting other) { return this == other; }
        public override bool Equals(object other) { return other is Painting && this == (Painting)other; }
        /// <summary>
        /// The hash comes from the compared values, so equal paintings hash alike in dictionaries
        /// and sets.
        /// </summary>
        public override int GetHashCode() { unchecked { int hash = 17; hash = hash * 31 + (this.name != null ? this.name.GetHashCode() : 0); hash = hash * 31 + (this.description != null ? this.description.GetHashCode() : 0); hash = hash * 31 + (this.thickness == 0 ? 0 : this.thickness.GetHashCode()); return hash; } }
        public List<ProjectStructure.Part> GetParts()
        {
            #region OUTPUT
            if (this.ItemCam3D != null)
            {
                List<ProjectStructure.Part> parts = new List<ProjectStructure.Part>();
                foreach (ProjectStructure.Part part in this.ItemCam3D.ProjectStructure.Parts)
                    if (part.PaintingId > -1 && part.PaintingId == this.id) parts.Add(part);
                return parts;
            }
            else return null;
            #endregion
        }

        public PaintingView GetView()
        {
            #region OUTPUT
            if (this.view == null) this.view = new PaintingView(this);
            return this.view;
            #endregion
        }
        /// <summary>
        /// Replaces the view that GetView returns; passing null makes the next GetView build a
        /// fresh one.
        /// </summary>
        public void SetView(PaintingView view) { if (view != this.view) this.view = view; }
        #endregion
    }
}
