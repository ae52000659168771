/*
 * Abstract cut plane: a TBoolean whose cutting plane is read and written through Plane.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace  QuavoRio.Api.Model
{
	[System.SerializableAttribute]
	public abstract class TCutPlane : TBoolean , QuavoRio.Api.Model.ICutPlane
	{
		public TCutPlane()
        {
        }

		public TCutPlane( object obj ):base(obj)
		{
		}

        /// <summary>Value of the property is IPlane.</summary>
        public abstract IPlane Plane { get; set; }

        /// <summary>
        /// Declaring these override abstract forces each concrete cut plane to implement Delete,
        /// Insert, Modify and Select itself.
        /// </summary>
        public override abstract bool Delete();
        public override abstract bool Insert();
        public override abstract bool Modify();
        public override abstract bool Select();
    }
}
