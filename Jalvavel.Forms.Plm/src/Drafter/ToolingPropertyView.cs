/*
 * Exposes a CAM tooling item of type T to a property grid through component-model attributes,
 * showing its tooling type, face plane, editable status and a selection count. The constructor
 * stores one item and calls the virtual SetDefaultView, so a subclass override runs before that
 * subclass's constructor body. SetSelection narrows a mixed list to items whose runtime type is
 * exactly T and calls the virtual UpdateView only when some remain. Visibility and read-only flags
 * are changed at run time by writing private fields of the attribute instances that TypeDescriptor
 * returns for the view's type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using ElnoRa;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Forms.Plm.Drafter;

namespace Jalvavel.Forms.Plm.Drafter
{
    public abstract class ToolingPropertyView<T> : IToolingPropertyView, INotifyPropertyChanged
        where T: ICam3DViewToolingItem
    {
        protected T item;
        protected List<T> selection;

        public event PropertyChangedEventHandler PropertyChanged;

        [Category("General")]
        [DisplayName("Entite")]
        [SpDescription("Entite")]
        [Browsable(false)]
        [ReadOnly(true)]
        public T Item { get { return item; } }

        [Category("General")]
        [DisplayName("Selection")]
        [SpDescription("Selection")]
        [Browsable(false)]
        [ReadOnly(true)]
        public List<T> Selection { get { return selection; } }

        [Category("General")]
        [DisplayName("Nb Elements selectionnes")]
        [SpDescription("Nb Elements selectionnes")]
        [Browsable(true)]
        [ReadOnly(true)]
        public int NbSelected { get { return selection?.Count > 0 ? selection.Count : 1; } }

        [Category("General")]
        [DisplayName("Type usinage")]
        [SpDescription("Type usinage")]
        [Browsable(true)]
        [ReadOnly(true)]
        [TypeConverter(typeof(SpEnumConverter))]
        public ToolingType ToolingType { get => Item.ToolingType; }

        [Category("General")]
        [DisplayName("Plan face")]
        [SpDescription("Plan face")]
        [Browsable(true)]
        [ReadOnly(true)]
        [TypeConverter(typeof(SpEnumConverter))]
        public PartPlane Plane { get => Item.Plane; }

        [Category("General")]
        [DisplayName("Statut")]
        [SpDescription("Statut")]
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(SpEnumConverter))]
        public ToolingStatus ToolingStatus { get => Item.Status; set => Item.Status = value; }

        public ToolingPropertyView(T item)
        {
            this.item = item;
            selection = null;
            SetDefaultView();
        }

        public void SetSelection(List<ICam3DViewToolingItem> selection)
        {
            if(selection != null)
            {
                // Any non-null list replaces the previous selection, even one that filters down to
                // nothing, while a null list keeps the old one.
                this.selection = new List<T>();
                if(selection.Count > 0)
                {
                    foreach(var item in selection)
                    {
                        // The type must match exactly, so an item whose type derives from T is
                        // skipped even though the cast would succeed.
                        if (item.GetType() == typeof(T))
                            this.selection.Add((T)item);
                    }
                    if (this.selection?.Count > 0)
                        UpdateView();
                }
            }
        }

        protected virtual void SetDefaultView()
        {
            SetPropertyBrowsable(nameof(NbSelected), true);
            SetPropertyReadOnly(nameof(NbSelected), false);
        }

        protected virtual void UpdateView()
        {
        }

        protected void SetPropertyBrowsable(string propertyName, bool browsable)
        {
            // Descriptors are looked up by runtime type, so the edited attribute belongs to the
            // type's metadata rather than to this one instance.
            PropertyDescriptor pd = TypeDescriptor.GetProperties(GetType())[propertyName];

            // An unknown property name finds no descriptor and leaves the attributes unchanged.
            if (pd != null)
            {
                BrowsableAttribute attr = (BrowsableAttribute)pd.Attributes[typeof(BrowsableAttribute)];

                Type attrType = attr.GetType();
                System.Reflection.FieldInfo field = attrType.GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

                field.SetValue(attr, browsable);
            }
        }

        protected void SetPropertyReadOnly(string propertyName, bool readOnly)
        {
            PropertyDescriptor pd = TypeDescriptor.GetProperties(GetType())[propertyName];

            if (pd != null)
            {
                ReadOnlyAttribute attr = (ReadOnlyAttribute)pd.Attributes[typeof(ReadOnlyAttribute)];

                Type attrType = attr.GetType();
                System.Reflection.FieldInfo field = attrType.GetField("isReadOnly", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

                field.SetValue(attr, readOnly);
            }
        }

        /// <summary>
        /// When called from a property with no argument, CallerMemberName supplies that property's
        /// name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));


        public virtual void OpenAdvancedProperties()
        {

        }

        /// <summary>
        /// Returns the id of the item given to the constructor, whatever the current selection
        /// holds.
        /// </summary>
        public int GetToolingId()
        {
            return item.Id;
        }
    }
}
