/*
 * Adapts a hole-attribute object to the API's TBoltHoleAttributes base class. The constructor
 * hands the given object to the base constructor unchanged, and the five properties overridden
 * here are get-only.
 */
using System;
using QuavoRio.Api.Model;
using Tekla.Structures;
using Tekla.Structures.Model;
namespace QuavoRio.V2019i.Model
{
    [Serializable()]
    public class TBoltHoleAttributes : QuavoRio.Api.Model.TBoltHoleAttributes
	{
		/// <summary>
		/// Passes obj to the API base constructor as it is; this class adds no state of its own.
		/// </summary>
		public TBoltHoleAttributes(object obj)
            :base(obj)
        {

        }
		#region TBoltHoleAttributes Overrides
		public override QuavoRio.Api.Model.TBoltGroup.BoltHoleTypeEnum HoleType
		{
			get
			{
				throw new NotImplementedException();
			}
		}
		public override double LongHoleX
		{
			get
			{
				throw new NotImplementedException();
			}
		}
		public override double LongHoleY
		{
			get
			{
				throw new NotImplementedException();
			}
		}
		public override double SlotOffsetX
		{
			get
			{
				throw new NotImplementedException();
			}
		}
		public override double SlotOffsetY
		{
			get
			{
				throw new NotImplementedException();
			}
		}
		#endregion
	}
}
