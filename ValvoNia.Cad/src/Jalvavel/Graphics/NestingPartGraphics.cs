using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Items;

namespace Jalvavel.Graphics
{
    /// <summary>
    /// Graphics entity containing all the data for the gourping part
    /// </summary>
    public sealed class NestingPartGraphics : PartGraphics
    {
        #region Properties

        /// <summary>Gets part emf graphics Data</summary>
        /// <value>
        /// The data when the type of the graphics data is file
        /// </value>
        public override FileData EMF
        {
            get
            {
                // Null, not an exception, when no EMF item is stored or its data is null; a stored
                // item of any other data type throws instead.
                if (graphicsItems.ContainsKey(GraphicsType.NestingPartImageEMF) == true)
                {
                    var emfItem = graphicsItems[GraphicsType.NestingPartImageEMF];
                    var imageData = emfItem.GetGraphicsData();

                    if (imageData != null)
                    {
                        if (imageData.Type == GraphicsDataType.File)
                        {
                            // The data is fetched a second time rather than reusing imageData, so
                            // this relies on GetGraphicsData returning the same kind of data on
                            // each call.
                            return (FileData)emfItem.GetGraphicsData();
                        }
                        else
                        {
                            throw new System.InvalidOperationException(
                            SX.InvalidGraphicsNestingPartEMFType);
                        }
                    }
                }

                return (null);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor of the <see cref="NestingPartGraphics"/> class
        /// </summary>
        public NestingPartGraphics() : base()
        {
            // Set after the base constructor runs, so the base default is overwritten; the copy
            // constructor does not set it and keeps whatever the base copy assigns.
            this.type = EntityType.NestingPart;
        }

        /// <summary>
        /// Copy constructor of the <see cref="NestingPartGraphics"/> class
        /// </summary>
        /// <param name="clone">The clone to copy</param>
        public NestingPartGraphics(NestingPartGraphics clone) : base(clone)
        {
        }

        #endregion Constructors

        #region Public methods

        /// <summary>Creates a deep copy of this instance.</summary>
        /// <returns>Deep copy of the current instance</returns>
        public override object Clone()
        {
            // Copying of the graphics items is left entirely to the PartGraphics copy constructor.
            return new NestingPartGraphics(this);
        }

        #endregion
    }
}
