using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Macro;

using System;
using System.ComponentModel;

namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// Classe utilizzata dalla vista per condividere le funzionalità di <see cref="ICam3DItem"/>.
    /// </summary>
    /// <typeparam name="T"><see cref="ICam3DItem"/></typeparam>
    public class Cam3DItemView<T> : ICam3DViewItem, ICam3DView, ICam3DItem, ICloneable, IDisposable, INotifyPropertyChanged where T : ICam3DItem
    {
        /// <summary>
        /// Null after Clear or Dispose, and also when the constructor received a null item, because
        /// Populate ignores null.
        /// </summary>
        private T _item;

        /// <summary>
        /// Restituisce l'elemento <see cref="ICam3DItem"/>
        /// </summary>
        public T Item
        {
            get { return _item; }
        }

        public Cam3DItemView(T item)
        {
            Populate(item);
        }

        public Cam3DItemView(Cam3DItemView<T> clone)
        {
            // The view wraps a clone of the wrapped item, not the same instance, so edits on the
            // copy never reach the original; this throws if the source view has no item.
            Populate((T)clone.Item.Clone());
        }

        public virtual object Clone()
        {
            // Derived views that carry their own state must override this, otherwise the copy
            // comes back as a plain Cam3DItemView<T>.
            return new Cam3DItemView<T>(this);
        }

        #region NotifyChanges

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null,
            PropertyChangedEventArgs e = null)
        {
            // The event field is checked before raising so that a view with no subscribers does
            // not throw.
            if (PropertyChanged is object)
                PropertyChanged(this, e ?? new PropertyChangedEventArgs(propertyName));
        }

        #endregion NotifyChanges

        #region ICam3DViewItem


        /// <summary>
        /// Every member of this region forwards to Item, so once the view is disposed or built with
        /// a null item, each of them throws NullReferenceException.
        /// </summary>
        public int Id
        {
            get { return Item.Id; }
            set { Item.Id = value; }
        }

        public string Key
        {
            get { return Item.Key; }
            set { Item.Key = value; }
        }

        public bool IsKeyDefined
        {
            get { return Item.IsKeyDefined; }
            set { Item.IsKeyDefined = value; }
        }

        public ItemType ItemType
        {
            get { return Item.ItemType; }
            set { Item.ItemType = value; }
        }

        public ICam3DItem ItemParent
        {
            get { return Item.ItemParent; }
            set { Item.ItemParent = value; }
        }

        public ICam3DItem ItemObjectParent
        {
            get { return Item.ItemObjectParent; }
        }

        public Cam3D ItemCam3D
        {
            get { return Item.ItemCam3D; }
        }

        public ICam3DItem GetItem()
        {
            return Item;
        }

        public GraphicsMetadata Cam3DMetadata
        {
            get { return Item.Cam3DMetadata; }
        }

        #endregion ICam3DViewItem

        /// <summary>
        /// Registra gli eventi dell'oggetto.
        /// </summary>
        protected virtual void HandleItemEvents(T item)
        {
            // Items that do not implement INotifyPropertyChanged are wrapped without any change
            // propagation to the view.
            if (item is INotifyPropertyChanged)
                ((INotifyPropertyChanged)item).PropertyChanged += ItemPropertyChanged;
        }

        /// <summary>
        /// Deregistra gli eventi dell'oggetto.
        /// </summary>
        protected virtual void UnhandleItemEvents(T item)
        {
            if (item is INotifyPropertyChanged)
                ((INotifyPropertyChanged)item).PropertyChanged -= ItemPropertyChanged;
        }

        /// <summary>
        /// Event handler per la notifica (propagazione) delle modifiche sulla proprietà dell'oggetto.
        /// </summary>
        protected virtual void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The item's property name is re-raised unchanged, with this view as the sender in
            // place of the item.
            OnPropertyChanged(e.PropertyName, null);
        }

        /// <summary>
        /// Notifica la modifica di una proprietà.
        /// </summary>
        /// <param name="propertyName">Nome della proprietà modificata.</param>
        /// <param name="className">Classe della proprietà modificata.</param>
        /// <param name="e"><see cref="PropertyChangedEventArgs"/> contenente il valore online della proprietà.</param>
        protected virtual void RaisePropertyChanged(string propertyName, string className = null, PropertyChangedEventArgs e = null)
        {
            // With a class name the raised name becomes "ClassName.Property", e.g.
            // "Hole.Diameter"; with none it is just the property name.
            OnPropertyChanged((string.IsNullOrEmpty(className) ? "" : className + ".") + propertyName, e);
        }

        /// <summary>
        /// Notifica la modifica di una proprietà.
        /// </summary>
        /// <param name="propertyName">Nome della proprietà modificata.</param>
        /// <param name="change">Tipo di modifica.</param>
        /// <param name="index">indice della collezione.</param>
        protected virtual void RaisePropertyChanged(string propertyName, ListChangedType change, int index = -1)
        {
            // The raised name encodes the list change, e.g. "Holes.ItemAdded.3"; the index suffix
            // is left out when index is negative, which is the default.
            OnPropertyChanged(propertyName + "." + Enum.GetName(typeof(ListChangedType), change) + (index > -1 ? "." + index.ToString() : ""), null);
        }

        /// <summary>
        /// Pulisce le risorse usate dalla classe. 
        /// </summary>
        protected virtual void Clear()
        {
            // Only the reference is dropped; the item itself is not disposed here.
            _item = default(T);
        }

        /// <summary>
        /// Popola la classe.
        /// </summary>
        protected virtual void Populate(T item)
        {
            if (item is object)
            {
                // The handler is attached before the field is set, and Populate never detaches a
                // previous item, so calling it again on a live view leaves the old subscription in
                // place.
                HandleItemEvents(item);
                _item = item;
            }
        }

        /// <summary>
        /// Dispose dell'oggetto.
        /// </summary>
        public virtual void Dispose()
        {
            // Events must be detached before Clear drops the reference, otherwise the item would
            // keep calling back into this disposed view.
            UnhandleItemEvents(_item);
            Clear();
        }

        public virtual bool CheckView()
        {
            return true;
        }

        /// <summary>
        /// Check delle proprietà dell'elemento.
        /// </summary>
        /// <param name="propertyName">Nome della proprietà.</param>
        /// <returns>
        /// <see cref="bool"/>
        /// <para>true = OK</para>
        /// <para>false = KO.</para>
        /// </returns>
        protected virtual bool CheckProperty([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            return true;
        }

        public event PropertyCheckedEventHandler PropertyChecked;

        protected virtual void OnPropertyChecked(string propertyName = null, object value = null)
        {
            if (PropertyChecked is object)
                PropertyChecked(this, new PropertyCheckedEventArgs(propertyName, value));
        }

        protected virtual void OnErrorDetected(string propertyName = null, string errorMessage = null,
            CheckingErrorType errorType = CheckingErrorType.Error, object value = null)
        {
            // Errors are reported through the same PropertyChecked event as successful checks, so
            // subscribers must tell the two apart by the event args.
            if (PropertyChecked is object)
                PropertyChecked(this, new PropertyCheckedEventArgs(propertyName, errorMessage, errorType, value));
        }

        #region GraphicMetadata

        /// <summary>
        /// Aggiorna il <see cref="GraphicsMetadata"/>
        /// </summary>
        public virtual void UpdateMetadata()
        {
            Item.UpdateMetadata();
        }

        #endregion GraphicMetadata
    }
}
