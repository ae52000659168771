using System;
using Jalvavel.Base.Tekla.Common;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	/// <summary>
	/// Tekla profile object.
	/// </summary>
	[Serializable]
	public class TProfile : QuavoRio.Api.Model.TProfile
	{
		/// <summary>
		/// Profile string.
		/// </summary>
		public override string ProfileString
		{
			get
			{
				// Returns an empty string when nothing is wrapped, which matches an unset profile
				// string.
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.Profile) this.obj ).ProfileString;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.Profile) this.obj ).ProfileString = value;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public TProfile()
		{
			// Wraps a fresh Tekla Profile, so the setter takes effect without a wrapped instance
			// passed in.
			this.obj = new global::Tekla.Structures.Model.Profile();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="obj">Tekla object.</param>
		public TProfile( object obj ) : base( obj ) { }
	}
}
