using ValvoNia.Base.Enums;
using ValvoNia.Base.Profile;
using System;

namespace ValvoNia.Base.Extensions
{
	/// <summary>
	/// Thin extension wrappers that hand every call to ProfileHelper, so comparison, dimension
	/// support and value access rules all live there.
	/// </summary>
	public static class ProfileDimExtensions
	{
		/// <summary>
		/// Compare this profil avec un autre profil
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="profilCompare"></param>
		/// <param name="import"></param>
		/// <returns></returns>
		public static bool HaveSameDim(this IProfileDim profile, IProfileDim profilCompare, Boolean import = false)
		{
			return ProfileHelper.HaveSameDim(profile, profilCompare, import);
		}

		/// <summary>
		/// Compare une dimension 
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="profilCompare"></param>
		/// <param name="dim"></param>
		/// <returns></returns>
		public static bool HaveSameDim(this IProfileDim profile, IProfileDim profilCompare, ProfileDim dim)
		{
			return ProfileHelper.HaveSameDim(profile, profilCompare, dim);
		}
		/// <summary>
		/// Verifie si une dimension est supportée par cet objet
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="dim"></param>
		/// <returns></returns>
		public static bool HaveDim(this IProfileDim profile, ProfileDim dim)
		{
			return ProfileHelper.HaveDim(profile, dim);
		}

		public static void Init(this IProfileDim profile)
		{
			ProfileHelper.Init(profile);
		}

		/// <summary>
		/// Retourne la valeur de cette dimension
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="dim"></param>
		/// <returns></returns>
		public static object GetValue(this IProfileDim profile, ProfileDim dim)
		{
			return ProfileHelper.GetValue(profile, dim);
		}

		/// <summary>
		/// Définit la valeur de cette dimension
		/// </summary>
		/// <param name="profile"></param>
		/// <param name="dim"></param>
		/// <param name="value"></param>
		public static void SetValue(this IProfileDim profile, ProfileDim dim, object value)
		{
			ProfileHelper.SetValue(profile, dim, value);
		}

		/// <summary>
		/// Retourne la liste des dimensions (description) d'un profile
		/// </summary>
		public static ProfileDimDescriptionList GetDimList(this IProfileDim profile)
		{
			// Checked here because the dimension list is looked up from profile.Category, which
			// would otherwise throw a less clear NullReferenceException.
			if (profile == null) throw new ArgumentNullException("profile");
			return ProfileHelper.GetDimList(profile.Category);
		}

	}
}
