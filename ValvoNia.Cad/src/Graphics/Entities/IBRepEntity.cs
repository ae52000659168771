/*
 * Lets an entity expose an Eyeshot Brep through a read-write Entity property.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Drawing;
using ValvoNia.Single;
using devDept.Eyeshot.Entities;

namespace ValvoNia.Cad.Graphics.Entities
{
	public interface IBRepEntity 
	{
		#region Members
		Brep Entity
		{
			get;
			set;
		}
		#endregion
	}
}
