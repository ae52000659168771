/*
 * Abstract control-plane model object with a magnetic flag, a name and a plane, all of which can
 * be read and written.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace  QuavoRio.Api.Model
{
	[System.SerializableAttribute]
	public abstract class TControlPlane : TModelObject, QuavoRio.Api.Model.IControlPlane
    {
        public TControlPlane()
        {
        }
	    public TControlPlane( object obj ) : base(obj)
		{
		}


		public abstract bool IsMagnetic { get; set; }
		public abstract string Name { get; set; }

        /// <summary>Value of the property is IPlane.</summary>
        public abstract IPlane Plane { get; set; }

        /// <summary>
        /// Declaring these override abstract makes the base's Delete, Insert, Modify and Select
        /// abstract again, so every concrete subclass must supply all four.
        /// </summary>
        public override abstract bool Delete();
        public override abstract bool Insert();
        public override abstract bool Modify();
        public override abstract bool Select();
    }
}
