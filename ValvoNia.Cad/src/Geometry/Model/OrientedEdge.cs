/*
 * Refers to one edge of a BRep by its index and records whether that edge is used in its stored
 * direction or reversed. The BRep is not serialized, only the index and the direction flag are, so
 * after deserialization the BRep must be assigned before any curve can be produced. GetCurve
 * resolves the index into a fresh curve, and GetErrors and IsValid check the index and the curve.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Model
{
    [Serializable]
    [XmlRoot("OrientedEdge")]
    public class OrientedEdge : ICloneable
    {
        private BRep brep;
        private int edgeIndex;
        /// <summary>
        /// True means the edge is used in its stored direction; false means GetCurve returns it
        /// reversed.
        /// </summary>
        private bool sameSens;

        #region Proprietes

        [XmlIgnore]
        public BRep BRep
        {
            get { return this.brep; }
            set { this.brep = value; }
        }

        [XmlElement("EdgeIndex", Order = 0)]
        public int EdgeIndex
        {
            get { return this.edgeIndex; }
            set { this.edgeIndex = value; }
        }

        [XmlElement("SameSens", Order = 1)]
        public bool SameSens
        {
            get { return this.sameSens; }
            set { this.sameSens = value; }
        }

        public bool IsValid
        {
            // IsValid rebuilds the full error list on each read.
            get { return this.GetErrors().Count == 0; }
        }

        #endregion Proprietes
        #region Constructeurs

        public OrientedEdge()
        {
            this.brep = null;
        }

        public OrientedEdge(BRep brep)
            : this()
        {
            this.brep = brep;
        }

        public OrientedEdge(BRep brep, int edgeIndex, bool sameSens = true)
            : this(brep)
        {
            this.edgeIndex = edgeIndex;
            this.sameSens = sameSens;
        }

        /// <summary>
        /// A null source leaves every field at its default: no BRep, index 0, and SameSens false.
        /// </summary>
        public OrientedEdge(OrientedEdge coedge)
        {
            if (coedge != null)
            {
                this.brep = coedge.BRep;
                this.edgeIndex = coedge.EdgeIndex;
                this.sameSens = coedge.SameSens;
            }
        }

        #endregion Constructeurs
        #region Methodes Publiques

        public ICurve3D GetCurve()
        {
            ICurve3D curve3D = null;
            if (this.brep != null)
            {
                // The edge's curve is cloned before any reversal, so reversing never changes the
                // curve stored in the BRep.
                curve3D = this.brep.Edges[this.edgeIndex].Curve.Clone() as ICurve3D;
                if (!this.sameSens)
                {
                    curve3D.Reverse();
                }
            }
            // The result is null when no BRep is assigned.
            return curve3D;
        }

        public List<string> GetErrors()
        {
            List<string> msgErrors = new List<string>();
            // Valid indices run from 0 to Edges.Count - 1. The curve check happens only after the
            // index passes, so Edges is never read at an index outside that range.
            if (this.edgeIndex < 0 || this.edgeIndex > this.brep.Edges.Count - 1)
            {
                msgErrors.Add("Index de l'arc edgeIndex invalide");
            }
            else
            {
                if (this.GetCurve() == null)
                {
                    msgErrors.Add("Pas de courbe");
                }
            }
            return msgErrors;
        }

        #endregion Methodes Publiques
        #region Implements Interface System.ICloneable

        public object Clone()
        {
            // The clone refers to the same BRep instance, with the same index and direction.
            return new OrientedEdge(this);
        }

        #endregion Implements Interface System.ICloneable

    }
}
