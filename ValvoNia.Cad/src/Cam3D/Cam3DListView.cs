namespace ValvoNia.Cad.Cam3D
{
  using System;
  using System.Linq;
  using System.ComponentModel;
  using System.Collections.Generic;
  using System.Threading;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using System.Collections;
  using System.Collections.ObjectModel;

  using ValvoNia.Base.Collections;
  using ValvoNia.Cad.Graphics;




  /// <summary>
  /// Represent a list of <see cref="ICam3DItemView"/>
  /// </summary>
  public class Cam3DListView<T, U> 
    : SortableBindingList<T>
    , ICam3DViewList
    , ICam3DView
    , ICam3DItem
    , ICloneable
    , IDisposable
    , INotifyPropertyChanged
    where T: ICam3DItem
    where U : ICam3DViewItem

  {//start of Cam3DListView


    #region Fields

    /// <summary>
    /// Items list.
    /// </summary>
    private Cam3DList<T> list = null;

    /// <summary>
    /// Filter on items name
    /// </summary>
    private string filter;

    /// <summary>
    /// List sorting direction
    /// </summary>
    private ListSortDirection sortDirection = ListSortDirection.Ascending;

    /// <summary>
    /// List sorting property
    /// </summary>
    private PropertyDescriptor sortProperty;

    /// <summary>
    /// Handler executed when a property changed.
    /// </summary>
    private PropertyChangedEventHandler propertyChanged;

    /// <summary>
    /// Handler executed when a property is checked.
    /// </summary>
    private PropertyCheckedEventHandler propertyChecked;

    #endregion



    #region Properties

    /// <summary>
    /// Get/set a value to items list
    /// </summary>
    public Cam3DList<T> List
    {
      //start of List
      get { return list; }
      set { list = value; }
    }//end of List



    /// <summary>
    /// Get/set the objects selection filter.
    /// </summary>
    public override string Filter
    {
      //start of Filter
      get { return filter; }
      set
      {
        // Re-applying is skipped when the value is unchanged.
        if (filter != value)
        {
          filter = value;
          ApplyFilter();
        }
      }
    }//end of Filter


    /// <summary>
    /// Get a value indicating wether the list is in filter mode.
    /// </summary>
    public bool IsFiltered
    {
      //start of IsFiltered
      get { return !string.IsNullOrEmpty(filter); }
    }//end of IsFiltered

    #endregion





    #region Constructors

    /// <summary>
    /// Create an instance of the class with null properties.
    /// </summary>
    public Cam3DListView()
      : base(new SortableBindingList<T>())
    {//start of constructor

    }//end of constructor


    /// <summary>
    /// Create an instance of the class from a list.
    /// </summary>
    public Cam3DListView(Cam3DList<T> list, string filter = "")
      : this()
    {//start of constructor
      // The list is kept before Filter is set because the property wrappers below (Id, Key,
      // ItemType...) read through this.List.
      this.list = list;
      // Goes through the Filter setter, so ApplyFilter runs when filter differs from the current
      // null value. An empty string still differs from null and is stored.
      this.Filter = filter;

      // populate the list
      this.Populate(list);
    }//end of constructor




    /// <summary>
    /// Create an instance of the class from a list of items.
    /// </summary>
    public Cam3DListView(Cam3DList<ICam3DItem> items, string filter = "")
      : this()
    {//start of constructor
      // This overload never sets list, so List stays null and the Id/Key/ItemType wrappers that
      // read through it will throw until List is assigned.
      this.Filter = filter;

      // Each entry is read as T by the foreach inside Populate, so every item must be a T.
      this.Populate(items);
    }//end of constructor



    /// <summary>
    /// Create an instance of the class from clone.
    /// </summary>
    public Cam3DListView(Cam3DListView<T, U> clone)
    {//start of constructor

      // The clone owns a separate copy of the list from Clone, not a shared reference. This
      // constructor does not chain to the default one.
      if (clone.List != null)
        list = (Cam3DList<T>)clone.List.Clone();

      // Filter is copied into the field directly, bypassing the setter, so ApplyFilter is not run
      // for the clone.
      if (clone.Filter != null)
        filter = (string)clone.Filter.Clone();

      // Rebuilds the bound items and re-subscribes view events from the copied list. A null List
      // leaves the view empty.
      this.Populate(this.List);

    }//end of constructor

    #endregion






    #region Methods

    /// <summary>
    /// Method for cloning item
    /// </summary>
    /// <returns>Cloned <see cref="ICam3DItem"/></returns>
    public virtual object Clone()
    {
      //start of Clone
      return new Cam3DListView<T, U>(this);
    }//end of Clone


    #endregion





    #region PropertyChanged


    /// <summary>
    /// Handle <see cref="propertyChanged"/> add event
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
      //start of add
      add
      {
        PropertyChangedEventHandler handler, newHandler;
        handler = this.propertyChanged;
        do
        {
          newHandler = handler;
          newHandler = (PropertyChangedEventHandler)Delegate.Combine(newHandler, value);
          // Lock-free subscribe: the merged delegate is stored only if the field still holds the
          // value read before, otherwise the loop retries with the value another thread wrote. A
          // plain "+=" on the field could lose a handler added at the same moment.
          handler = Interlocked.CompareExchange(ref this.propertyChanged, newHandler, handler);
        }
        while (handler != newHandler);
      }//end of add

      //start of remove
      remove
      {
        PropertyChangedEventHandler handler, newHandler;
        handler = this.propertyChanged;
        do
        {
          newHandler = handler;
          newHandler = (PropertyChangedEventHandler)Delegate.Remove(newHandler, value);
          // Same compare-and-swap retry as for adding. Removing a handler that is not in the list
          // leaves the chain unchanged, so the loop still ends after one pass.
          handler = Interlocked.CompareExchange(ref this.propertyChanged, newHandler, handler);
        }
        while (handler != newHandler);
      }//end of remove

    }


    /// <summary>
    /// Method raising <see cref="PropertyChanged"/> change event.
    /// </summary>
    /// <param name="propertyName">Property name</param>
    /// <param name="e">Event args</param>
    protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null, PropertyChangedEventArgs e = null)
    {//start of OnPropertyChanged
      // A caller-supplied e takes precedence, so propertyName is only used when no args are given.
      if (e == null)
        e = new PropertyChangedEventArgs(propertyName);

      // Subscribers are only called when at least one handler is attached; with none, the notice
      // is dropped.
      if (propertyChanged != null)
        propertyChanged(this, e);

    }//end of OnPropertyChanged

    #endregion






    #region Id

    /// <summary>
    /// Get/set the <see cref="ICam3DItem.Id"/> value.
    /// </summary>
    public int Id
    {
      //start of set
      get { return this.List.Id; }
      // Identity properties are not stored here. They read and write the wrapped list, so List
      // must be non-null.
      set { this.List.Id = value; }
    }//end of set

    #endregion

    #region Key --> value

    /// <summary>
    /// Get/set the <see cref="ICam3DItem.Key"/> value.
    /// </summary>
    public string Key
    {
      //start of set
      get { return this.List.Key; }
      set { this.List.Key = value; }
    }//end of set

    #endregion

    #region IsKeyDefined

    /// <summary>
    /// Get/set the <see cref="ICam3DItem.IsKeyDefined"/> value.
    /// </summary>
    public bool IsKeyDefined
    {
      //start of get
      get { return this.List.IsKeyDefined; }
      set { this.List.IsKeyDefined = value; }
    }//end of get

    #endregion

    #region ItemType

    /// <summary>
    /// Get/set the <see cref="ICam3DItem.ItemType"/> value.
    /// </summary>
    public ItemType ItemType
    {
      //start of get
      get { return this.List.ItemType; }
      set { this.List.ItemType = value; }
    }//end of get

    #endregion

    #region ItemParent --> value

    /// <summary>
    /// Get/set the <see cref="ICam3DItem.ItemParent"/> value.
    /// </summary>
    public ICam3DItem ItemParent
    {
      //start of get
      get { return this.List.ItemParent; }
      set { this.List.ItemParent = value; }
    }//end of get

    #endregion

    #region ItemObjectParent --> value

    /// <summary>
    /// Get the <see cref="ICam3DItem.ItemObjectParent"/> value.
    /// </summary>
    public ICam3DItem ItemObjectParent
    {
      //start of get
      get { return this.List.ItemObjectParent; }
    }//end of get

    #endregion


    #region ItemCam3D

    /// <summary>
    /// Get the <see cref="ItemCam3D"/> value.
    /// </summary>
    public Cam3D ItemCam3D
    {
      //start of get
      get { return this.List.ItemCam3D; }
    }//end of get

    #endregion



    /// <summary>
    /// Returns null, not an empty list, when there are no items. Items that do not expose a view of
    /// type U are skipped, so the result may be shorter than Count.
    /// </summary>
    public List<ICam3DViewItem> GetViewItems()
    {
      //start of at
      bool hasItems = (this.Items != null);
      if (hasItems)
        hasItems = this.Items.Count > 0;

      if (hasItems)
      {//start of not null
        List<ICam3DViewItem> views = new List<ICam3DViewItem>();
        foreach (T item in this.Items)
        {
          if (item != null
            && item is ICam3DItemView<U>)
          {
            ICam3DItemView<U> itemForView = (ICam3DItemView<U>)item;

          
          // GetView may return null and that null is added as it is.
          views.Add(itemForView.GetView());



          }

        }

        return(views);
      }//end of not null

      return null;
      //end of at

    }







    #region Indices and arrays

    /// <summary>
    /// Get <see cref="ICam3DItem.Cam3DMetadata"/> reference.
    /// </summary>
    public GraphicsMetadata Cam3DMetadata
    {
      //start of get
      get { return List.Cam3DMetadata; }
    }//end of get

    #endregion



    #region SortableBindingList


    /// <summary>
    /// Get a value indicating wether it supports searching
    /// </summary>
    protected override bool SupportsSearchingCore
    {
      //start of SupportsSearchingCore
      get { return true; }
    }//end of SupportsSearchingCore


    /// <summary>
    /// Get a value indicating wether it supports sorting
    /// </summary>
    protected override bool SupportsSortingCore
    {
      //start of SupportsSortingCore
      get { return true; }
    }//end of SupportsSortingCore


    /// <summary>
    /// Get a value indicating wether if items are sorted
    /// </summary>
    protected override bool IsSortedCore
    {
      //start of IsSortedCore
      get { return isSorted; }
    }//end of IsSortedCore

    /// <summary>
    /// Get sort property
    /// </summary>
    protected override PropertyDescriptor SortPropertyCore
    {
      //start of SortPropertyCore
      get { return this.sortProperty; }
    }//end of SortPropertyCore


    /// <summary>
    /// Get sort direction
    /// </summary>
    protected override ListSortDirection SortDirectionCore
    {
      //start of SortDirectionCore
      get { return this.sortDirection; }
    }//end of SortDirectionCore

    #endregion






    #region Sub lists handlings

    /// <summary>
    /// Method handling <see cref="T"/> events. Must be reimplemented by inheritors
    /// </summary>
    /// <param name="item">Item to add</param>
    protected virtual void HandleItemEvents(T item)
    {//start of HandleItemEvents

      // Only items exposing a view of type U are followed. The view must also implement
      // INotifyPropertyChanged to be subscribed.
      if (item != null
        && item is ICam3DItemView<U>)
      {

          // The view is fetched at subscribe time. SetViewItem unsubscribes the old view and
          // subscribes the new one when an item's view is replaced.
          U view = ((ICam3DItemView<U>)item).GetView();
        if (view is INotifyPropertyChanged)
          ((INotifyPropertyChanged)view).PropertyChanged += this.ItemViewPropertyChanged;

      }

    }//end of HandleItemEvents



    /// <summary>
    /// Method unhandling <see cref="T"/> events. Must be reimplemented by inheritors
    /// </summary>
    /// <param name="item">Item to remove</param>
    protected virtual void UnhandleItemEvents(T item)
    {//start of UnhandleItemEvents

      if (item != null
        && item is ICam3DItemView<U>)
      {
        // Unsubscribes from whatever view the item returns now. This must be the same instance
        // used when subscribing for the handler to be removed.
        U view = ((ICam3DItemView<U>)item).GetView();
        if (view is INotifyPropertyChanged)
          ((INotifyPropertyChanged)view).PropertyChanged -= this.ItemViewPropertyChanged;

      }

    }//end of UnhandleItemEvents

    #endregion


    #region Events

    /// <summary>
    /// Property has changed handler
    /// </summary>
    protected virtual void ItemViewPropertyChanged(object sender, PropertyChangedEventArgs e)
    {//start of ItemPropertyChanged
      // Forwards a view's change under a name qualified by the sender's type, e.g. a view class
      // "ToolView" changing "Depth" gives "ToolView:Depth". The original args object e is passed
      // too, and OnPropertyChanged raises e rather than the built name, so listeners see the
      // view's own PropertyName.
      this.OnPropertyChanged
      (
      ((sender != null ? sender.GetType().Name + ":" : "")
        + e.PropertyName), e
      );
    }//end of ItemPropertyChanged




    /// <summary>
    /// Method notifying that <paramref name="propertyName" /> has changed. This methods must be called
    /// at the end of the public properties,
    /// when internal object have been updated.
    /// </summary>
    /// <param name="propertyName">Changed property name</param>
    protected virtual void RaisePropertyChanged(string propertyName, string className = null)
    {//start of RaisePropertyChanged
      // Builds "Class:Property" when className is given, else just the property name, e.g.
      // ("Name", "Tool") gives "Tool:Name".
      this.OnPropertyChanged((!string.IsNullOrEmpty(className) ? className + ":" : "") + propertyName);
    }//end of RaisePropertyChanged





    /// <summary>
    /// Method notifying that <paramref name="propertyName" /> has changed. This methods must be called
    /// at the end of the public properties,
    /// when internal object have been updated.
    /// </summary>
    /// <param name="propertyName">Changed property name</param>
    protected virtual void RaisePropertyChanged(string propertyName, ListChangedType change, int index = -1)
    {//start of RaisePropertyChanged
      // Encodes the list change in the name, e.g. ("Items", ItemAdded, 3) gives
      // "Items:ItemAdded:3". An index of -1 or less omits the index part.
      this.OnPropertyChanged(propertyName + ":" + Enum.GetName(typeof(ListChangedType), change)
        + (index > -1 ? ":" + index : ""));
    }//end of RaisePropertyChanged



    /// <summary>
    /// Method raising <see cref="IItem.ListChanged"/> event. Must be set off by inheritors
    /// to inform that the internal list changed
    /// </summary>
    /// <param name="e">List event arguments</param>
    protected override void OnListChanged(ListChangedEventArgs e)
    {
      //start of OnListChanged
      if (this.Items != null)
      {//start of not null
        // event type
        ListChangedType eType = e.ListChangedType;

          // ajoute l'element
          if (eType == ListChangedType.ItemAdded)
            this.AddItem(e.NewIndex);

          // ItemDeleted is raised after the element was removed: only its handlers are detached
          if (eType == ListChangedType.ItemDeleted)
            this.UnhandleItemEvents(this.RemovedItem);

      }//end of not null

      // The base event is always raised, even when Items is null, so bound controls still refresh.
      base.OnListChanged(e);
    }//end of OnListChanged



    #endregion





    #region Operations



    /// <summary>
    /// Method to add element from index
    /// </summary>
    protected virtual void AddItem(int index)
    {//start of when Added
      if (index > -1)
      {//start of when Added
        var item = base.Items;
      }//end of when Added
    }//end of when Added



    /// <summary>
    /// Method to remove element form index
    /// </summary>
    protected virtual void DeleteItem(int index)
    {//start of when Deleted
      if (index > -1)
      {//start of when Deleted

        // remove nested items
        if (base.Items != null
          && base.Items != null
          && base.Items.Count > 0
          && base.Items.Count > index
          && base.Items[index] != null)
          base.Items.RemoveAt(index);

      }//end of when Deleted
    }//end of when Deleted




    /// <summary>
    /// Method to clear all list
    /// </summary>
    protected virtual void Clear()
    {
      //start of clearing elements
      ((Collection<T>)this).Clear();
    }//end of clearing elements


    #endregion




    #region Populating lists

    /// <summary>
    /// Method for populating list
    /// </summary>
    /// <param name="list"><see cref="IList{T}"/></param>
    protected virtual void Populate(IList<T> list)
    {//start of Populate
     // clean the elements
      base.Items.Clear();

      // add nested items
      if (list != null)
      {//start of nested
        // Populating runs between BeginProcess and EndProcess so the per-item additions are
        // grouped into one update.
        base.BeginProcess();

        // went to the last
        if (list.Count > 0)
        {//start of adding items
          // Events are hooked before the item is added so that changes are followed from the
          // moment the item is in the list.
          foreach (T item in list)
          {
            // handling items for events
            HandleItemEvents(item);

            // add at the end
            base.Items.Add(item);
          }
        }//end of adding items

        // clean the elements
        base.EndProcess();

      }//end of nested

    }//end of Populate

    /// <summary>
    /// Method for populating list
    /// </summary>
    protected virtual void Populate(IList<ICam3DItem> items)
    {//start of Populate
     // clean the elements
      base.Items.Clear();

      // add nested items
      if (items != null)
      {//start of nested
        base.BeginProcess();

        // went to the last
        if (items.Count > 0)
        {//start of adding items
          // Each element is cast to T by the foreach itself, and an element that is not a T throws
          // InvalidCastException.
          foreach (T item in items)
          {
            // handling items for events
            HandleItemEvents(item);

            // add at the end
            base.Items.Add(item);
          }
        }//end of adding items

        // clean the elements
        base.EndProcess();

      }//end of nested

    }//end of Populate

    #endregion

    #region Filtering


    /// <summary>
    /// Method applying the filter
    /// </summary>
    protected virtual void ApplyFilter()
    {//start of ApplyFilter
      if (!string.IsNullOrEmpty(filter))
      {//start of nested

      }//end of nested

    }//end of ApplyFilter

    #endregion


    #region Dispose


    /// <summary>
    /// Method to dispose object
    /// </summary>
    public virtual void Dispose()
    {
      //start of dispose when not null
      if (base.Items != null
        && base.Items.Count > 0)
      {//start of when not null
        // Every view handler is detached before clearing, so that views left alive elsewhere no
        // longer call back into this list.
        foreach (T item in base.Items)
          this.UnhandleItemEvents(item);

        // Clear is only reached when there are items, so an empty list does nothing on dispose.
        this.Clear();
      }//end of when not null

    }//end of dispose
    #endregion



    /// <summary>
    /// Method raised to end a process in object, and update data.
    /// </summary>
    /// <param name="propertyName">Property name</param>
    /// <param name="className">Optional class name prefixed to the property name</param>
    public new void EndProcess(string propertyName, string className = null)
    {
      //start of EndProcess
      base.EndProcess();

      // The notice is raised after the base process ends, so listeners see the completed state.
      this.RaisePropertyChanged(propertyName, className);

    }//end of EndProcess





    /// <summary>
    /// Method raised to end a process in object, and update data.
    /// </summary>
    /// <param name="propertyName">Property name</param>
    /// <param name="change">List change type</param>
    /// <param name="index">Optional changed index</param>
    public new void EndProcess(string propertyName, ListChangedType change, int index = -1)
    {
      //start of EndProcess
      base.EndProcess();

      // Raises a name such as "Items:ItemDeleted:2" once the batch has ended.
      this.RaisePropertyChanged(propertyName, change, index);

    }//end of EndProcess





    #region View



    /// <summary>
    /// Method to get view element from index
    /// </summary>
    public U GetItemView(int index)
    {
      //start of at
      T item;

      // Out-of-range indexes return default(U) (null for reference types) instead of throwing.
      if (index <= -1
        || base.Count <= 0
        || base.Count <= index)
        return default(U);

      item = base[index];
      bool isView = (item != null);
      if (isView)
        isView = item is ICam3DItemView<U>;
      if (isView)
      {//Recuperation du view a l'index donnee
        ICam3DItemView<U> itemForView = (ICam3DItemView<U>)item;
        // Returns default(U) as well when the item is null or has no U view, so a null result does
        // not prove the index was invalid.
        return itemForView.GetView();
      }

      return default(U);
      //end of at
    }





    /// <summary>
    /// Method to set view type. Useless for this class
    /// </summary>
    /// <param name="view">View type in inheritance</param>
    public void SetView(Type view)
    {
      //start of set type
    }//end of set type



    /// <summary>
    /// Method to set the view at index
    /// </summary>
    public void SetViewItem(int index, U view)
    {//start of SetViewItem

      // A null view or an index out of range is ignored without notice.
      if (view == null
        || index <= -1
        || this.Count <= 0
        || this.Count <= index)
        return;


      T item;
      item = base[index];
      bool isView = (item != null);
      if (isView)
        isView = item is ICam3DItemView<U>;

      if (isView)
      {//Recuperation du view a l'index donnee
        ICam3DItemView<U> itemForView = (ICam3DItemView<U>)item;
        // The old view is unsubscribed and the new view is subscribed in its place.
        this.UnhandleItemEvents(item);
        itemForView.SetView(view);
        this.HandleItemEvents(item);
      }

    }//end of SetViewItem



    /// <summary>
    /// Method to get the list of the view
    /// </summary>
    public virtual List<U> GetViewList()
    {
      // Same rules as GetViewItems but typed as U: null when empty, with non-view items skipped.
      bool hasItems = (this.Items != null);
      if (hasItems)
        hasItems = this.Items.Count > 0;

      if (hasItems)
      {//start of not null
        List<U> views = new List<U>();
        foreach (T item in this.Items)
        {
          if (item != null
            && item is ICam3DItemView<U>)
          {
            ICam3DItemView<U> itemForView = (ICam3DItemView<U>)item;

            views.Add(itemForView.GetView());

          }

        }//end of for

        return views;
      }//end of not null

      return null;

    }//end of GetViewList






    /// <summary>
    /// Method that get the element id
    /// </summary>
    /// <param name="id">Item id</param>
    public U GetItemById(int id)
    {//start of get
      // Negative ids never match. The first item with the id that has a U view wins, and a
      // matching item without one is passed over.
      if (id > -1)
      {//start of for
        foreach (T item in this)
          if (item != null
            && item.Id == id
            && item is ICam3DItemView<U>)
          {
            ICam3DItemView<U> itemForView = (ICam3DItemView<U>)item;
            return itemForView.GetView();
          }


      }//end of for

      return default(U);
    }//end of get

    #endregion




    /// <summary>
    /// Method to check if view is valid for this model
    /// </summary>
    /// <returns>True if OK else false</returns>
    public virtual bool CheckView()
    {
      //actually not in use here
      return (true);
    }





    /// <summary>
    /// Method for checking property
    /// </summary>
    /// <param name="newValue">New inserted value</param>
    /// <param name="propertyName">Property name</param>
    /// <returns>TRUE if OK else FALSE</returns>
    protected virtual bool CheckProperty
    (object newValue
    , [CallerMemberName]string propertyName = null)
    {
      //start of CheckProperty
      return true;
    }//end of CheckProperty





    #region PropertyChecked

    /// <summary>
    /// Handling <see cref="propertyChecked"/> add event
    /// </summary>
    public event PropertyCheckedEventHandler PropertyChecked
    {
      //start of add
      add
      {
        PropertyCheckedEventHandler handler, newHandler;
        handler = this.propertyChecked;
        do
        {
          newHandler = handler;
          newHandler = (PropertyCheckedEventHandler)Delegate.Combine(newHandler, value);
          // Lock-free subscribe, the same pattern as PropertyChanged: retry until the swap sees
          // the value it started from, so that concurrent subscriptions are never dropped.
          handler = Interlocked.CompareExchange(ref this.propertyChecked, newHandler, handler);
        }
        while (handler != newHandler);
      }//end of add

      //start of remove
      remove
      {
        PropertyCheckedEventHandler handler, newHandler;
        handler = this.propertyChecked;
        do
        {
          newHandler = handler;
          newHandler = (PropertyCheckedEventHandler)Delegate.Remove(newHandler, value);
          // Compare-and-swap retry for removal. Delegate.Remove on an absent handler returns the
          // same chain, which ends the loop.
          handler = Interlocked.CompareExchange(ref this.propertyChecked, newHandler, handler);
        }
        while (handler != newHandler);
      }//end of remove

    }//end of PropertyChecked



    /// <summary>
    /// Method raising <see cref="propertyChecked"/> change event.
    /// </summary>
    /// <param name="propertyName">Property name</param>
    /// <param name="value">Value</param>
    protected virtual void OnPropertyChecked(string propertyName = null, object value = null)
    {//start of OnPropertyChecked

      // Validation notices carry only name and value here. OnErrorDetected below adds a message
      // and type.
      if (this.propertyChecked != null)
        this.propertyChecked(this, new PropertyCheckedEventArgs(propertyName, value));

    }//end of OnPropertyChecked





    /// <summary>
    /// Method raising <see cref="propertyChecked"/> change event.
    /// </summary>
    /// <param name="propertyName">Property name</param>
    /// <param name="errorMessage">Error message</param>
    /// <param name="errorType">Error type</param>
    /// <param name="value">Value type</param>
    protected virtual void OnErrorDetected
    (string propertyName = null
      , string errorMessage = null
      , CheckingErrorType errorType = CheckingErrorType.Error
      , object value = null)
    {//start of OnErrorDetected
      if (propertyChecked != null)
        propertyChecked(this, new PropertyCheckedEventArgs
          (
            propertyName
            , errorMessage
            , errorType
            , value
          ));

    }//end of OnErrorDetected

    #endregion





    #region IFile


    /// <summary>
    /// Méthode pour mettre a jour tous les data de Cam3DMetadata 
    /// inscrit dans ce <see cref="ProjectItem"/>
    /// </summary>
    public virtual void UpdateMetadata()
    {//start of updateMetadata
      // Delegates to the wrapped list, which must be set.
      this.List.UpdateMetadata();
    }//end of updateMetadata

    #endregion


  }//end of Cam3DListView
}
