using System;
using System.Drawing;

namespace Jalvavel.Graphics
{
    #region PlateNestingGraphics
    /// <summary>
    /// Represents the plate nesting graphics used to display a plate nesting
    /// </summary>
    public sealed class PlateNestingGraphics : EntityGraphics
    {
        #region Properties
        /// <summary>
        /// Gets the fille data
        /// </summary>
        public Graphics.GraphicsData.FileData EMF
        {
            get
            {
                // Returns null when there is no nesting image item or when it has no data.
                if (this.graphicsItems.ContainsKey(GraphicsType.PlateNestingImageEMF))
                {
                    Graphics.GraphicsItem item = this.graphicsItems[GraphicsType.PlateNestingImageEMF];
                    Graphics.GraphicsData.GraphicsData data = item.GetGraphicsData();

                    if (data != null)
                    {
                        // An item stored under the image key that does not hold file data is
                        // treated as an error, not as missing.
                        if (data.Type == Jalvavel.Graphics.GraphicsDataType.File)
                            return (Jalvavel.Graphics.GraphicsData.FileData)item.GetGraphicsData();
                        else
                            throw new System.InvalidOperationException("Invalid graphics type");
                    }
                }

                return null;
            }
        }
        /// <summary>
        /// Gets the error data
        /// </summary>
        public Graphics.GraphicsData.ErrorData Error
        {
            get
            {
                // Returns null when there is no error item or when it has no data; data of any
                // other kind throws.
                if (this.graphicsItems.ContainsKey(GraphicsType.PartError))
                {
                    Graphics.GraphicsItem item = this.graphicsItems[GraphicsType.PartError];
                    Graphics.GraphicsData.GraphicsData data = item.GetGraphicsData();
                    if (data != null)
                    {
                        if (data.Type == Jalvavel.Graphics.GraphicsDataType.Error)
                            return (Jalvavel.Graphics.GraphicsData.ErrorData)item.GetGraphicsData();
                        else
                            throw new System.InvalidOperationException("Invalid graphics type");
                    }
                }

                return null;
            }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Initializes a new instance of PlateNestingGraphics
        /// </summary>
        public PlateNestingGraphics()
        {
            // The type must be set here so the entity is identified as a plate nesting.
            this.type = EntityType.PlateNesting;
        }
        /// <summary>
        /// Initializes a new instance of PlateNestingGraphics by cloning another one.
        /// </summary>
        /// <param name="clone">The object to clone</param>
        public PlateNestingGraphics(PlateNestingGraphics clone)
            : base(clone)
        {
        }
        #endregion Constructors

        #region Overriden methods
        /// <summary>
        /// Creates a new object that is a copy of the current instance
        /// </summary>
        public override object Clone()
        {
            return new PlateNestingGraphics(this);
        }
        #endregion Overriden methods
    }
    #endregion PlateNestingGraphics
}
