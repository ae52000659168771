/*
 * Serves as the base for modelers of IFC objects: it adds typed access to the object being modeled
 * on top of CadModeler and passes construction and disposal straight to the base.
 */
using Xbim.IO;
using System;
using System.Collections.Generic;

using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry.Modeling.Cad;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;
using ValvoNia.Cad.Geometry.Array;

namespace Jalvavel.Graphics.Cad.Ifc
{
    public abstract class IfcModeler: CadModeler, ICloneable
    {
        #region Constructors and destructors

        public IfcModeler(CadObject cadObject) : base(cadObject)
        {

        }
        public IfcModeler(IfcModeler clone) : base(clone)
        {
            
        }
        #endregion
       
        #region Public functions

        public override void Dispose()
        {
            base.Dispose();
        }
        #endregion
        #region ICloneable functions

        public override object Clone()
        {
            return null;
        }
        #endregion

        #region Internal functions and properties

        /// <summary>
        /// Exposes the inherited cadObject as an IfcObject, but only when it exists and reports
        /// CadSource.IFC; otherwise the result is null, so callers must check.
        /// </summary>
        internal IfcObject CadObject
        {
            get
            {
                if (cadObject != null &&
                    cadObject.CadSource == CadSource.IFC)
                    return (IfcObject)cadObject;
                return null;
            }
        }
        /// <summary>
        /// Null whenever CadObject is null, so a non-IFC object yields no geometries rather than an
        /// error.
        /// </summary>
        internal List<IfcCad3D> Geometries
        {
            get
            {
                if (CadObject != null)
                    return CadObject.Geometries;
                return null;
            }
        }
        #endregion
    }
}
