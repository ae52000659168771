/*
 * Wraps a Material for binding. The plain properties read and write the material directly. The
 * Type properties reach its material type, which is fetched anew on every access. Populate builds
 * a view of that type and subscribes to its PropertyChanged, and Clear undoes both steps, so the
 * subscription lasts as long as the cached type view.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class MaterialView : Cam3DItemView<Material>, ICloneable, INotifyPropertyChanged
    {
        #region FIELDS
        private MaterialTypeView materialType;
        #endregion

        #region PROPERTIES
        public string Name
        {
            get { return this.Item.Name; }
            set { this.Item.Name = value; }
        }
        public string Description
        {
            get { return this.Item.Description; }
            set { this.Item.Description = value; }
        }
        public double Density
        {
            get { return this.Item.Density; }
            set { this.Item.Density = value; }
        }
        /// <summary>
        /// Without a material type the getter returns null and the setter discards the value;
        /// TypeDescription behaves the same way.
        /// </summary>
        public string TypeName
        {
            get
            { 
                MaterialType materialType = this.Item.GetMaterialType(); 
                return materialType == null ? null : materialType.Name; 
            }
            set 
            {
                MaterialType materialType = this.Item.GetMaterialType();
                if (materialType != null) materialType.Name = value;

            }
        }
        public string TypeDescription
        {
            get 
            { 
                MaterialType materialType = this.Item.GetMaterialType();
                return materialType == null ? null : materialType.Description; 
            }
            set 
            {
                MaterialType materialType = this.Item.GetMaterialType();
                if (materialType != null) materialType.Description = value;
            }
        }
        /// <summary>
        /// Assigning this property swaps the field only: unlike Populate and Clear, it neither
        /// subscribes to the new view nor unsubscribes from the old one.
        /// </summary>
        public MaterialTypeView MaterialType { get { return materialType; } set { materialType = value; } }
        #endregion

        #region CONSTRUCTORS
        public MaterialView(Material item) : base(item) { }
        public MaterialView(MaterialView clone) : base(clone) { }
        #endregion

        #region METHODS
        public override object Clone() { return new MaterialView(this); }
        protected override void Populate(Material material)
        {
            base.Populate(material);           
            if (material != null) 
                if (material.GetMaterialType() != null)
                 {
                    materialType = material.GetMaterialType().GetView();
                    materialType.PropertyChanged += MaterialTypePropertyChanged;
                }
        }
        protected override void Clear() 
        {
            // The handler is removed before Dispose, and the field is nulled so that a second
            // Clear skips this block.
            if (materialType != null) 
            {
                materialType.PropertyChanged -= MaterialTypePropertyChanged;
                materialType.Dispose();
                materialType = null;
            }
            base.Clear();
        }
        /// <summary>
        /// The type's property name is passed on unchanged, so a change to the type's Name is
        /// announced as Name on this view, not as TypeName.
        /// </summary>
        protected virtual void MaterialTypePropertyChanged(object sender, PropertyChangedEventArgs e)
        { RaisePropertyChanged(e.PropertyName); }
        #endregion
    }
}
