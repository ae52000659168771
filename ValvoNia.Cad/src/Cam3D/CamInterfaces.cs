namespace ValvoNia.Cad.Cam3D
{
    using System;
    using System.Collections.Generic;
    using ValvoNia.Cad.Graphics;
    using System.ComponentModel;

    /// <summary>
    /// A CAM3D item according to its type
    /// </summary>
    public interface ICam3DItem : ICloneable, IDisposable
    {
        /// <summary>
        /// Identifier in database
        /// </summary>
        int Id { get; set; }
        /// <summary>
        /// GUID key
        /// </summary>
        string Key { get; set; }
        /// <summary>
        /// Check if Guid key is defined
        /// </summary>
        /// <value>true if Guid key is defined</value>
        bool IsKeyDefined { get; set; }
        /// <summary>
        /// Type of this element defined by the software part which uses this library
        /// </summary>
        ItemType ItemType { get; set; }
        /// <summary>
        /// Paraent of this item if any
        /// </summary>
        ICam3DItem ItemParent { get; set; }
        /// <summary>
        /// Get parent's parent if any
        /// </summary>
        ICam3DItem ItemObjectParent { get;}
        /// <summary>
        /// Container containing this item if any
        /// </summary>
        Cam3D ItemCam3D { get; }
        /// <summary>
        /// Metadata linked to this item
        /// </summary>
        GraphicsMetadata Cam3DMetadata { get; }
        /// <summary>
        /// Check and update metadata according to object tree architecture
        /// </summary>
        void UpdateMetadata();
    }

    /// <summary>
    /// A CAM3D database item with view (displayable information, format, translation, unit) with which his metadata is applied.
    /// View of item is a displayable or editable of a single CAM3D element
    /// </summary>
    /// <typeparam name="T">Type of the view</typeparam>
    public interface ICam3DItemView<T> : ICam3DItem, ICloneable, IDisposable where T : ICam3DViewItem
    {
        /// <summary>
        /// Get the current view of this element
        /// </summary>
        /// <returns>The specific view of this element</returns>
        T GetView();
        /// <summary>
        /// Set the current view of the element, which will define the metadata
        /// </summary>
        /// <param name="view">View to set</param>
        void SetView(T view);
    }

    /// <summary>
    /// A CAM3D database item with view (displayable information, format, translation, unit) with which his metadata is applied.
    ///  List View of item is a displayable or editable of several CAM3D elements
    /// </summary>
    /// <typeparam name="T">View list to view-item</typeparam>
    /// <typeparam name="U">View item which define metadata</typeparam>
    public interface ICam3DListView<T, U> : ICam3DItem, ICloneable, IDisposable where T : ICam3DViewList where U : ICam3DViewItem
    {
        /// <summary>
        /// Get the view of the list
        /// </summary>
        /// <returns>List view</returns>
        T GetView();
        /// <summary>
        /// Get a specific view of the list
        /// </summary>
        /// <param name="filter">Filter for the view</param>
        /// <returns>List of View item</returns>
        T GetView(string filter);
        /// <summary>
        /// Get the view of the list
        /// </summary>
        /// <returns>List of View item</returns>
        List<U> GetViewList();
        /// <summary>
        /// Get a specific view of the list
        /// </summary>
        /// <param name="filter">Filter for the view</param>
        /// <returns>List of View item</returns>
        List<U> GetViewList(string filter);
        /// <summary>
        /// Set the current view of the  list
        /// </summary>
        /// <param name="view">List of View item</param>
        void SetViewList(T view);
        /// <summary>
        /// Set the current view of the list, which will define the metadata
        /// </summary>
        /// <param name="view">View item to set</param>
        void SetViewItem(U view);

    }

    /// <summary>
    /// Interface for CAM3D view element to populate graphics object with metadata over data source
    /// </summary>
    public interface ICam3DView : ICam3DItem, ICloneable, IDisposable
    {

        /// <summary>
        /// Mark dataview property as changed if changed
        /// </summary>
        event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event indicating that view property has changed
        /// </summary>
        event PropertyCheckedEventHandler PropertyChecked;

        /// <summary>
        /// Check the view data and validate or not the metadata
        /// </summary>
        /// <returns> true if the current view is valid</returns>
        bool CheckView();

    }

    /// <summary>
    /// A view of one element. GetItem returns the element itself, or its parent when the view is a
    /// group.
    /// </summary>
    public interface ICam3DViewItem : ICam3DView, ICam3DItem
    {
        /// <summary>
        /// Get the view element or its parent if the view is a group
        /// </summary>
        /// <returns>The view element or its parent</returns>
        ICam3DItem GetItem();
    }

    /// <summary>
    /// A view of several elements, exposed as one list of item views.
    /// </summary>
    public interface ICam3DViewList : ICam3DView, ICam3DItem
    {
        /// <summary>
        /// Return the list of items as a list of view
        /// </summary>
        /// <returns>List of view items</returns>
        List<ICam3DViewItem> GetViewItems();
    }

    /// <summary>
    /// An item view for a tooling. Type and plane are read-only, and only the status can be set
    /// through this interface.
    /// </summary>
    public interface ICam3DViewToolingItem : ICam3DViewItem, ICam3DView, ICam3DItem
    {
        ToolingType ToolingType {  get; }

        PartPlane Plane { get;  }

        /// <summary>
        /// This is the only settable member beyond those inherited from ICam3DItem.
        /// </summary>
        ToolingStatus Status { get; set; }
    }

    /// <summary>
    /// Handler signature for events that carry an ItemEventArgs.
    /// </summary>
    public delegate void ItemEventHandler(object sender, ItemEventArgs e);
}
