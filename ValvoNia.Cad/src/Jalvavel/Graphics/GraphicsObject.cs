using Jalvavel.Graphics;
using Jalvavel.Graphics.Items;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Graphics
{
    /// <summary>Class containing the common data of the graphics data for all the object type</summary>
    [DebuggerDisplay("Type={this.type}, NbEntities={this.Entities.Count}")]
    public abstract class GraphicsObject : ICloneable, IDisposable
    {
        #region protected fields
        
        /// <summary>Type of object</summary>
        protected ObjectType type;

        /// <summary>List of selected items for this object</summary>
        protected List<Item> selectedItems;

        /// <summary>Object camera</summary>
        protected object cam3D;

        /// <summary>Header's parameter content</summary>
        protected GraphicContentType contentType;

        #endregion

        #region Properties

        /// <summary>List of entities</summary>
        /// <value><see cref="GraphicsParameters"/></value>
        public abstract List<EntityGraphics> Entities { get; }

        /// <summary>Type of object</summary>
        public ObjectType Type
        {
            get
            {
                return this.type;
            }
        }

        /// <summary>List of selected items for this object</summary>
        public List<Item> SelectedItems
        {
            get
            {
                return this.selectedItems;
            }

            set
            {
                this.selectedItems = value;
            }
        }

        /// <summary>Gets or sets the cam3d.</summary>
        /// <value>The CAM3D.</value>
        public object Cam3D
        {
            get
            {
                return this.cam3D;
            }

            set
            {
                this.cam3D = value;
            }
        }

        /// <summary>Gets or sets the type of the content.</summary>
        /// <value>The type of the content.</value>
        public GraphicContentType ContentType
        {
            get
            {
                return this.contentType;
            }

            // Every change reapplies differential metadata: Full maps to Default and any other
            // content type to Unchanged. The base hook does nothing, so only subclasses that
            // override it react.
            set
            {
                this.contentType = value;

                if (value == GraphicContentType.Full)
                {
                    this.SetDiffentialMetadata(DifferentialType.Default);
                }
                else
                {
                    this.SetDiffentialMetadata(DifferentialType.Unchanged);
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>Constructor of the <see cref="GraphicsObject"/> class</summary>
        public GraphicsObject()
        {
            this.type = ObjectType.Unknown;
            this.cam3D = null;
            // Set through the field, not the property, so SetDiffentialMetadata is not called
            // while the object is being built.
            this.contentType = GraphicContentType.Full;
        }

        /// <summary>Copy constructor of the <see cref="GraphicsObject"/> class</summary>
        /// <param name="clone">Clone</param>
        public GraphicsObject(GraphicsObject clone) : this()
        {
            // Copies only type and content type; selected items and the camera are not carried
            // over and stay unset in the copy.
            this.type = clone.Type;
            // Again assigned through the field, so copying does not run the differential metadata
            // hook.
            this.contentType = clone.ContentType;
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        public virtual void Dispose()
        {
            // Only drops references; nothing stored in the entities is released here.
            this.selectedItems = null;
            this.cam3D = null;
        }

        /// <summary>Determines whether this instance is empty.</summary>
        /// <returns>
        /// <c>true</c> if this instance is empty; otherwise, <c>false</c>.
        /// </returns>
        public bool IsEmpty()
        {
            var list = this.Entities;

            // A null or empty Entities list counts as empty; the entities themselves are not
            // inspected.
            if (list == null || list.Count == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>Computes the binaries</summary>
        public void ComputeBinaries()
        {
            var entities = this.Entities;

            // Skips a null or empty list; each entity's binaries are computed in list order.
            if (entities != null && entities.Count > 0)
            {
                foreach (var entity in entities)
                {
                    entity.ComputeBinaries();
                }
            }
        }

        /// <summary>Sets the diffential metadata.</summary>
        /// <param name="value">
        /// The differential type.
        /// </param>
        protected virtual void SetDiffentialMetadata(DifferentialType value)
        {
        }

        /// <summary>Clone virtual method</summary>
        /// <returns>Deep copy of the current instance</returns>
        public virtual object Clone()
        {
            // The base returns null, so a subclass that does not override Clone gives callers null
            // instead of a copy.
            return null;
        }

        #endregion Public methods
    }
}
