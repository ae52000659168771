/*
 * Abstract chamfer wrapper that keeps an underlying object through TBaseClass and exposes it as
 * IChamfer for versioned subclasses.
 */
using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using Tekla.Structures.Model;

namespace  QuavoRio.Api.Model
{
	[System.SerializableAttribute]
	public abstract partial class TChamfer : TBaseClass, IChamfer
	{
		public TChamfer() 
		{
		}

		public TChamfer( object obj ):base(obj)
		{
		}

	}
}
