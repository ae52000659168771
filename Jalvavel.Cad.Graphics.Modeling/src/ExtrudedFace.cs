/*
 * Describes a solid made by sweeping a region along a translation vector and keeps optional
 * metadata with it. The copy constructor, which Clone uses, clones the region and the metadata.
 */
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Lib.Metadata;
using System;

namespace Jalvavel.Cad.Graphics.Modeling
{
    /// <summary>
    /// Specify a face that generates a solid by extrution of 
    /// a planar region.
    /// </summary>
    public partial class ExtrudedFace : IObject3D, ICloneable
    {
        #region private files

        /// <summary>
        /// The base region to be swept.
        /// </summary>
        private Region baseRegion;
        
        /// <summary>
        /// The sweep vector; its direction and length together give the extrusion.
        /// </summary>
        private Vector3D extrusionVector;
        
        private Metadata metadata;

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the region
        /// </summary>
        public Region Region
        {
            get => baseRegion;

            set
            {
                baseRegion = value;
            }
        }

        /// <summary>
        /// Gets or sets on the vector of translation 
        /// </summary>
        public Vector3D Extrusion
        {
            get => extrusionVector;

            set
            {
                extrusionVector = value;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Both arguments are stored as given, without copying or null checks.
        /// </summary>
        public ExtrudedFace(Region region, Vector3D extrusion)
            : this()
        {
            extrusionVector = extrusion;

            baseRegion = region;
        }

        /// <summary>
        /// Clones the region and the metadata when present and assigns the extrusion vector
        /// directly. Any null part in the source, or a null source, leaves the matching field as
        /// the chained constructor set it.
        /// </summary>
        public ExtrudedFace(ExtrudedFace obj)
            : this()
        {
            if (obj != null)
            {
                if (obj.Region != null)
                {
                    baseRegion = (Region)obj.Region.Clone();
                }
                if (obj.Extrusion != null)
                {
                    extrusionVector = obj.Extrusion;
                }
                if (obj.Metadata != null)
                {
                    metadata = (Metadata)obj.Metadata.Clone();
                }
            }


        }

        #endregion

        #region public virtual properties

        public ModelingType ModelingType => ModelingType.ExtrudedFace;

        /// <summary>
        /// Gets or sets the metadata
        /// </summary>
        public Metadata Metadata
        {
            get => metadata;

            set
            {
                metadata = value;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Returns a copy built by the copy constructor, so the copy's region is a clone rather
        /// than the same object.
        /// </summary>
        public object Clone()
        {
            return new ExtrudedFace(this);
        }


        #endregion

    }

}
