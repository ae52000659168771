/*
 * Abstract contour point built on TPoint; subclasses implement SetPoint to move it, and the
 * point-and-chamfer constructor passes the point to the base constructor.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;

namespace  QuavoRio.Api.Model
{
	[System.SerializableAttribute]
	public abstract partial class TContourPoint : QuavoRio.Api.Geometry3d.TPoint, QuavoRio.Api.Model.IContourPoint
	{

	    public TContourPoint()
        {
        }

	    public TContourPoint(IPoint P, IChamfer C):base(P)
        {
        }

		public TContourPoint(object obj):base(obj){}


        public abstract void SetPoint(IPoint P);

	}
}
