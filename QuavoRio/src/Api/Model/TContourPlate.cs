/*
 * Abstract contour-plate part: a TPart that subclasses extend by adding contour points one at a
 * time, with a plate type that can only be read.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;

namespace  QuavoRio.Api.Model
{
	[System.SerializableAttribute]
	public abstract partial class TContourPlate : TPart, QuavoRio.Api.Model.IContourPlate
	{
		public TContourPlate()
        {
		}
	    public TContourPlate( object obj ):base(obj)
		{
		}
        public abstract bool AddContourPoint(IContourPoint ContourPoint);

        /// <summary>Value of the property is ContourPlateTypeEnum.</summary>
        public abstract ContourPlateTypeEnum Type { get; }

	}
}
