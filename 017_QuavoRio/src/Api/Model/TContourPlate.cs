using System;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;

namespace  QuavoRio.Api.Model
{
	/// <summary>
	/// Abstract contour plate. Type has no setter.
	/// </summary>
	[System.SerializableAttribute]
	public abstract class TContourPlate : TPart, QuavoRio.Api.Model.IContourPlate
	{
		public TContourPlate()
        {
		}
	    public TContourPlate( object obj ):base(obj)
		{
		}
        public abstract bool AddContourPoint(IContourPoint ContourPoint);
        public abstract IContour Contour { get;set; }

        /// <summary>Value of the property is ContourPlateTypeEnum.</summary>
        public abstract ContourPlateTypeEnum Type { get; }

        /// <summary>
        /// UNKNOWN is -1, then PYRAMID is 0 and SPEAR_POINTED is 1 by implicit numbering.
        /// </summary>
        public enum ContourPlateTypeEnum 
		{
			UNKNOWN = -1, 
			PYRAMID, 
			SPEAR_POINTED
		}
	}
}
