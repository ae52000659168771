/*
 * Finds one IFC object by its guid in the analyzer's CadObjects and computes the inverse of that
 * object's placement matrix. Run must come first: it stores the object's solid and the inverse
 * matrix. UpdatePosition then multiplies the inverse, or a matrix the caller supplies, into the
 * matrices of the part's items. If the guid is set, only items with a matching external guid are
 * changed. If Run never found a solid, part stays null and UpdatePosition changes nothing.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

using ValvoNia.Cad.Cam3D.ProjectStructure;

using Jalvavel.Graphics;
using Jalvavel.Graphics.Cad;
using Jalvavel.Graphics.Cad.Ifc;

using Entity = devDept.Eyeshot.Entities.Entity;
using Solid = devDept.Eyeshot.Entities.Solid;

namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    public class IfcPositionAnalyzer
    {
        protected IfcAnalyzer cadAnalyzer;
        protected Solid part;
        protected string guid;
        /// <summary>
        /// Starts as a 4x4 identity. After Run it holds the inverse of the object's placement, or
        /// identity when no inverse could be taken.
        /// </summary>
        protected Matrix matrix;

        internal IfcAnalyzer CadAnalyzer => cadAnalyzer;
        internal Dictionary<string, List<IfcCad3D>> Geometries
        {
            get
            {
                if (cadAnalyzer != null)
                {
                    return cadAnalyzer.Geometries;
                }
                return null;
            }
        }
        internal string Guid => guid;
        /// <summary>
        /// Looked up again on every access. It is null when the analyzer is null, the guid is
        /// empty, the dictionary is null or empty, or the key is missing.
        /// </summary>
        internal IfcObject CadObject
        {
            get
            {
                if (cadAnalyzer != null)
                {
                    if (!string.IsNullOrEmpty(guid))
                    {
                        Dictionary<string, IfcObject> cadObjects = cadAnalyzer.CadObjects;

                        if(cadObjects != null && cadObjects.Count > 0)
                        {
                            if (cadAnalyzer.CadObjects.ContainsKey(guid))
                            {
                                return cadAnalyzer.CadObjects[guid];
                            }
                        }
                    }
                }
                return null;
            }
        }
        internal bool HasPartSolid => part != null;
        internal Matrix Matrix => matrix;
        public IfcPositionAnalyzer(IfcAnalyzer cadAnalyzer, string guid)
        {
            this.cadAnalyzer = cadAnalyzer;
            this.guid = guid;

            matrix = Matrix.Identity(4);
            part = null;
        }
        internal void Run()
        {
            // If any check fails, part stays null and matrix stays identity, so a later
            // UpdatePosition does nothing.
            if(CadObject != null)
            {
                if(CadObject.Solids != null)
                {
                    if(CadAnalyzer != null)
                    {
                        GetPartSolid();
                        AnalyzePosition();
                    }
                }
            }
        }
        /// <summary>
        /// A non-null matrix replaces the one computed by Run for matching items. Null means the
        /// stored inverse is used.
        /// </summary>
        internal void UpdatePosition(Matrix matrix = null)
        {
            if(GetPart() != null)
            {
                UpdatePartMatrix(matrix);
            }
        }
        protected Part GetPart()
        {
            if(cadAnalyzer != null)
            {
                return cadAnalyzer.GetPart();
            }
            return null;
        }
        /// <summary>
        /// The solid is requested at CadSolidPosition.Default. part is set only when a solid is
        /// actually returned.
        /// </summary>
        protected void GetPartSolid()
        {
            CadSolid cadSolid = CadObject.GetPartSolid(CadSolidPosition.Default);

            if(cadSolid != null)
            {
                if(cadSolid.Entity != null)
                {
                    Solid solid = cadSolid.GetEntitySolid();
                    if(solid != null)
                    {
                        part = solid;
                    }
                }
            }
        }
        protected void AnalyzePosition()
        {
            // The placement is computed before Matrix is read. Only an inverse that succeeds
            // replaces the stored matrix; otherwise the previous value stays.
            CadObject.ComputePosition();
            if(CadObject.Matrix != null)
            {
                Matrix m = null;
                if (CadObject.Matrix.Inverse(out m))
                {
                    matrix = m;
                }
            }

            // Makes sure the stored matrix is never null when this method returns.
            if (matrix == null)
            {
                matrix = Matrix.Identity(4);
            }
        }
        protected void UpdatePartMatrix(Matrix matrix = null)
        {
            Part part = GetPart();
            if (part != null)
            {
                if(this.part != null)
                {
                    // The matrix to apply is the caller's matrix if one was given, otherwise the
                    // stored inverse. Nothing is multiplied when that matrix compares equal to
                    // Identity(4) with the Matrix type's != operator.
                    bool apply;
                    if (matrix == null)
                    {
                        apply = this.matrix != null && this.matrix != Matrix.Identity(4);
                    }
                    else
                    {
                        apply = matrix != Matrix.Identity(4);
                    }

                    if (apply && part.PartItems != null && part.PartItems.Count > 0)
                    {
                        foreach(PartItem partItem in part.PartItems)
                        {
                            if(partItem.Matrix != null)
                            {
                                // When the object has a guid, only part items listing that guid as
                                // an ExternalGuid are changed. An item that lists the guid twice
                                // is multiplied twice.
                                if(!string.IsNullOrEmpty(CadObject.Guid))
                                {
                                    if(partItem.Guids != null && partItem.Guids.Count > 0)
                                    {
                                        foreach(PartGuid partGuid in partItem.Guids)
                                        {
                                            if(!string.IsNullOrEmpty(partGuid.ExternalGuid))
                                            {
                                                if(partGuid.ExternalGuid == CadObject.Guid)
                                                {
                                                    if(matrix != null)
                                                    {
                                                        // a *= b assigns a * b, so the matrix goes on the
                                                        // right of the item's existing matrix.
                                                        partItem.Matrix *= matrix;
                                                    }
                                                    else
                                                    {
                                                        partItem.Matrix *= this.matrix;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // When the object has no guid, every part item that has a
                                    // matrix gets the stored inverse. Any matrix passed in is
                                    // ignored here.
                                    partItem.Matrix *= this.matrix;
                                } 
                            }
                        }
                    }
                }
            }
        }
    }
}
