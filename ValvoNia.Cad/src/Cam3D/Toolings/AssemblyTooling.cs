using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Classe définissant un Tooling associé à un 'Assembly'
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}]")]
    public abstract class AssemblyTooling : Cam3DList<ICam3DItem>
    {
        /// <summary>
        /// Champs relatifs aux Tooling
        /// </summary>
        protected ToolingType toolingType;
        /// <summary>
        /// Set to Normal by the default constructor and copied as is by the copy constructor.
        /// </summary>
        protected ToolingStatus status;
        /// <summary>
        /// Used by AssemblyToolings.ClearToolings to remove every tooling of one origin in one
        /// call.
        /// </summary>
        protected ToolingOrigin origin;

        #region Propriétés/Accesseurs
        /// <summary>
        /// Get : accesseur en lecture sur l'origine du Tooling
        /// Set : accesseur en écriture sur l'origine du Tooling
        /// </summary>
        public ToolingOrigin Origin
		{
            get { return origin; }
            set { origin = value; }
		}

        /// <summary>
        /// Get : accesseur en lecture sur le Type de Tooling
        /// Set : accesseur en écriture sur le Type de Tooling
        /// </summary>
        public ToolingType ToolingType
		{
            get { return toolingType; }
            set { toolingType = value; }
		}

        /// <summary>
        /// Get : accesseur en lecture sur le Statut du Tooling
        /// Set : accesseur en écriture sur le Statut du Tooling
        /// </summary>
        public ToolingStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        #endregion Propriétés/Accesseurs

        #region Constructeurs/Destructeur
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public AssemblyTooling() 
            : base(ItemType.AssemblyTooling) 
        {
            // Unknown until a derived constructor sets a type, so such a tooling is never counted
            // among the welds.
            this.toolingType = ToolingType.Unknown;
            this.status = ToolingStatus.Normal;
            this.origin = ToolingOrigin.Unknown;
        }

        /// <summary>
        /// Constructeur spécifique
        /// </summary>
        /// <param name="toolingType"></param>
		protected AssemblyTooling(ToolingType toolingType) 
            : this() 
		{
            // Runs after the default constructor, so status and origin keep their defaults of
            // Normal and Unknown.
            this.toolingType = toolingType;
        }

        /// <summary>
        /// Constructeur par copie
        /// </summary>
        /// <param name="clone"></param>
        public AssemblyTooling(AssemblyTooling clone)
            : base(clone) 
        {
            // Copies only the three tooling fields; the contained items are handled by the base
            // copy constructor.
            this.toolingType = clone.ToolingType;
            this.status = clone.Status;
            this.origin = clone.Origin;
        }
        #endregion Constructeurs/Destructeur

        /// <summary>
        /// Méthode surchargée de clonage (abstract class : les classes dérivées fournissent leur propre copie)
        /// </summary>
        /// <returns>'nul'</returns>
        public override object Clone()
		{
            // Returns null, so cloning a collection of toolings relies on each derived type
            // overriding Clone, or the copy holds nulls.
            return null;
		}

        public ValvoNia.Cad.Cam3D.ProjectStructure.Assembly GetAssembly()
		{
            // The parent is cast to AssemblyToolings without a check, so a tooling held by another
            // kind of list throws an invalid cast instead of returning null.
            if (ItemParent != null)
                return ((AssemblyToolings)(object)ItemParent).GetAssembly();
            return null;
		}

        /// <summary>
        /// Récupérer la liste des 3DGeometries relatif au Tooling dans son intégralité
        /// </summary>
        /// <returns>Liste des 3DGeometries relatif au Tooling (Point, Line, Arc, Circle, etc.)</returns>
        protected virtual List<PartSolid3D> GetGeometries(double precision = 1e-6)
        {
            // The base returns null; derived toolings supply their geometry, with the precision
            // defaulting to 1e-6.
            return null;
        }

        /// <summary>
        /// Méthode virtuelle permettant d'appliquer des transformations aux éléments du Tooling
        /// </summary>
        /// <param name="transformation">Transformation à appliquer aux éléments du Tooling</param>
        public virtual void TransformBy(Transformation3D transformation)
		{
		}

        /// <summary>
        /// The base answers false, so GetSolids ignores the requested precision unless a derived
        /// tooling overrides this.
        /// </summary>
        public virtual bool HasSolidPrecision()
        {
            return false;
        }

        /// <summary>
        /// Dispatcher: High maps to GetRealSolids, Low to GetFastSolids, and None or any other
        /// value to the plain GetSolids.
        /// </summary>
        public virtual List<SolidData> GetSolids(PrecisionType precision = PrecisionType.None)
		{
            // Without precision support, the precision is ignored and the plain solids are always
            // returned.
            if (!HasSolidPrecision())
                return GetSolids();
            switch (precision)
            {
                case PrecisionType.High:
                    return GetRealSolids();
                case PrecisionType.Low:
                    return GetFastSolids();
                default:
                    return GetSolids();
            }
        }

        /// <summary>
        /// Méthode qui retourne la liste des éléments 3D qui composent les TOOLINGS
        /// </summary>
        /// <returns>Liste des éléments 3D qui composent les TOOLINGS</returns>
        protected virtual List<SolidData> GetSolids()
        {
            // Null from the base; callers must accept null when a derived tooling does not
            // override it.
            return null;
        }

        /// <summary>
        /// Méthode qui retourne la liste des éléments 3D qui composent les TOOLINGS (utilisant la précision CRISTAL)
        /// </summary>
        /// <returns>Liste des éléments 3D qui composent les TOOLINGS (utilisant la précision CRISTAL)</returns>
		protected virtual List<SolidData> GetRealSolids()
		{
            // Only reached through GetSolids with High precision when HasSolidPrecision is true.
            return null;
		}

        /// <summary>
        /// Méthode qui retourne la liste des éléments 3D qui composent les TOOLINGS (utilisant la précision CRISTAL Rapide)
        /// </summary>
        /// <returns>Liste des éléments 3D qui composent les TOOLINGS (utilisant la précision CRISTAL Rapide)</returns>
		protected virtual List<SolidData> GetFastSolids()
        {
            // Only reached through GetSolids with Low precision when HasSolidPrecision is true.
            return null;
        }
	}
}
