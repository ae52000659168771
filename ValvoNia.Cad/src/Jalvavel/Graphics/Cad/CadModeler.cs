/*
 * Base for modelers that fill a shared CadObject: a derived class implements Run and GetMatrix,
 * and calls AddCadSolid to append solids to the object's Solids list. The copy constructor gives
 * the copy its own clone of the source's CadObject instead of the source's reference.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Modeling;
using System;
using System.Collections.Generic;

namespace Jalvavel.Graphics.Cad
{
	public abstract class CadModeler : ICloneable, IDisposable
	{
		#region Attribut(s)

		protected CadObject cadObject;
		#endregion

		#region Propertie(s)

		internal CadObject CadObject
		{
			get { return cadObject; }
		}

		/// <summary>
		/// Returns null rather than an empty list when no CadObject is set, so callers must check
		/// for null before iterating.
		/// </summary>
		internal List<Cad3D> Geometries
		{ 
			get
			{
				if (this.CadObject != null)
				{
					return this.CadObject.Geometries;
				}
				return null;
			}
		}
		#endregion

		#region Constructor(s)

		public CadModeler() 
		{
			cadObject = null; 
		}

		public CadModeler(CadObject cadObject) : this()
		{
			this.cadObject = cadObject;
		}
		
		/// <summary>
		/// The source must not be null, because its CadObject is read without a check; when the
		/// source has no CadObject the copy keeps null.
		/// </summary>
		public CadModeler(CadModeler clone) : this()
		{
			if (clone.CadObject != null)
			{
				cadObject = (CadObject)clone.CadObject.Clone();
			}
		}

		#endregion

		#region Method(s)	
		internal abstract void Run();
		
		internal abstract Matrix GetMatrix();

		/// <summary>
		/// Does nothing when no CadObject is set or entity is null. The geometry is attached only
		/// when it is non-null and its CadType differs from the enum's default value; otherwise the
		/// solid is still added, just without geometry.
		/// </summary>
		protected void AddCadSolid(Entity entity, Cad3D geometry, ElementType entityType = ElementType.Unknown, ElementSubtype entitySubtype = ElementSubtype.Unknown)
		{
			if (cadObject != null)
			{
				if (entity != null)
				{
					var s = new CadSolid(entity, entityType, entitySubtype);
					if (geometry != null)
					{
						if (geometry.CadType != default(ValvoNia.Cad.Geometry.CadGeometryType))
						{
							s.Geometry = geometry;
						}
					}
					cadObject.Solids.Add(s);
				}
			}
		}
		#endregion

		#region Implements

		public virtual void Dispose()
		{
		}

		public virtual object Clone()
		{
			return null;
		}
		#endregion
	}
}
