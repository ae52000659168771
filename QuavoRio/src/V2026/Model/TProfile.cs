/*
 * Exposes a library Profile's profile string through the Api.Model.TProfile type, reading an empty
 * string and dropping writes when no profile is wrapped; the parameterless constructor creates a
 * new Profile.
 */
using System;

namespace QuavoRio.V2026.Model
{
	[Serializable]
	public class TProfile : Api.Model.TProfile
	{
		public override string ProfileString
		{
			get
			{
				if (obj == null)
				{
					return String.Empty;
				}
				else
				{
					return ((global::Tekla.Structures.Model.Profile)obj).ProfileString;
				}
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Profile)obj).ProfileString = value;
				}
			}
		}

		public TProfile()
		: base()
		{
			obj = new global::Tekla.Structures.Model.Profile();
		}

		public TProfile(object obj)
		: base(obj)
		{
		}
	}
}
