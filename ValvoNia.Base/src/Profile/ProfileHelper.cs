/*
 * Maps each profile category to the dimensions it uses, and moves dimension values between
 * IProfileDim objects and ProfileDescription objects. GetDimList builds the list of dimension
 * descriptions for a category. GetProfileDescription reads a profile's category and unit into a
 * new ProfileDescription and copies in the value of each dimension that description lists, boxed
 * by GetValue. Naming and comparison work on that description rather than on the profile: the
 * default name joins the listed values, and HaveSameDim compares them dim by dim. UpdateProfile
 * goes the other way, resetting every field and then writing the description's values back through
 * SetValue.
 */
#region Using directives
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
#endregion

namespace ValvoNia.Base.Profile
{
	// Init, SetValue, GetValue, HaveDim and HaveSameDim are plain statics: ProfileDimExtensions holds them as extensions, so each extension stands once.
	public static class ProfileHelper
	{
		/// <summary>
		/// Builds the list by testing the category once per dimension, in a fixed order, so a
		/// category's list always follows H1, H, B, C, A, E, R, B1, C1, E1, R1, R2, EX, EY, TR,
		/// TR1, PRC, PRC1, GEO, IMG, skipping those that don't apply. No dimension can be added
		/// twice, and A1 is never added. For example, P yields H, B, C, A, E, B1, C1, E1, EX, PRC,
		/// PRC1; _9 yields H, B, A, GEO, IMG; R yields only A. S, Q and X match no branch, so they
		/// return an empty list.
		/// </summary>
		public static ProfileDimDescriptionList GetDimList(Enums.Profile_Category category)
		{
			ProfileDimDescriptionList profileDimDescriptionList = new ProfileDimDescriptionList();
			// H1 is used by category _3 alone.
			if (category == Enums.Profile_Category._3)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.H1, false, true, true));
			}
			// H is left out for R, S, Q, X and _5 and kept for every other category, including any
			// not named here.
			if (category != Enums.Profile_Category.R)
			{
				if (category != Enums.Profile_Category.S)
				{
					if (category != Enums.Profile_Category.Q)
					{
						if (category != Enums.Profile_Category.X)
						{
							if (category != Enums.Profile_Category._5)
							{
								// The third argument is false only when the category is _9. This
								// is the same rule that B uses below.
								profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.H, false, (category != Enums.Profile_Category._9), true));
							}
						}
					}
				}
			}
			// B is left out for ten categories. For example, _8 and G both get H but no B.
			if (category != Enums.Profile_Category.Y)
			{
				if (category != Enums.Profile_Category.R)
				{
					if (category != Enums.Profile_Category._5)
					{
						if (category != Enums.Profile_Category._7)
						{
							if (category != Enums.Profile_Category._8)
							{
								if (category != Enums.Profile_Category.F)
								{
									if (category != Enums.Profile_Category.G)
									{
										if (category != Enums.Profile_Category.S)
										{
											if (category != Enums.Profile_Category.Q)
											{
												if (category != Enums.Profile_Category.X)
												{
													profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.B, false, (category != Enums.Profile_Category._9), true));
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// C goes only to the twelve categories listed here. Every other category, including
			// any added to the enum later, gets no C.
			switch (category)
			{
				case Enums.Profile_Category.H:
				case Enums.Profile_Category.I:
				case Enums.Profile_Category.J:
				case Enums.Profile_Category.K:
				case Enums.Profile_Category.M:
				case Enums.Profile_Category.O:
				case Enums.Profile_Category.P:
				case Enums.Profile_Category.W:
				case Enums.Profile_Category._1:
				case Enums.Profile_Category._2:
				case Enums.Profile_Category._3:
				case Enums.Profile_Category._4:
					{
						profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.C, false, true, true));
						break;
					}
			}
			// A is the reverse case: it goes to every category except these five. This is why R,
			// which is excluded almost everywhere else, still gets A.
			switch (category)
			{
				case Enums.Profile_Category.S:
				case Enums.Profile_Category.G:
				case Enums.Profile_Category.Q:
				case Enums.Profile_Category.X:
				case Enums.Profile_Category._8:
					{
						break;
					}
				default:
					{
						profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.A, false, true, true));
						break;
					}
			}
			// E is excluded for twenty-one categories, so among those named in this file only
			// categories such as A, B, C, H, J, K, P, T, U, V, W, Z, _5 and _6 get it.
			if (category != Enums.Profile_Category.I)
			{
				if (category != Enums.Profile_Category.L)
				{
					if (category != Enums.Profile_Category.M)
					{
						if (category != Enums.Profile_Category.D)
						{
							if (category != Enums.Profile_Category.N)
							{
								if (category != Enums.Profile_Category.Y)
								{
									if (category != Enums.Profile_Category.R)
									{
										if (category != Enums.Profile_Category.E)
										{
											if (category != Enums.Profile_Category.F)
											{
												if (category != Enums.Profile_Category.G)
												{
													if (category != Enums.Profile_Category.O)
													{
														if (category != Enums.Profile_Category.X)
														{
															if (category != Enums.Profile_Category.S)
															{
																if (category != Enums.Profile_Category.Q)
																{
																	if (category != Enums.Profile_Category._1)
																	{
																		if (category != Enums.Profile_Category._2)
																		{
																			if (category != Enums.Profile_Category._3)
																			{
																				if (category != Enums.Profile_Category._4)
																				{
																					if (category != Enums.Profile_Category._7)
																					{
																						if (category != Enums.Profile_Category._8)
																						{
																							if (category != Enums.Profile_Category._9)
																							{
																								profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.E, false, true, true));
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// R is excluded for fourteen categories. Note that H and P miss R even though both get
			// C.
			if (category != Enums.Profile_Category.P)
			{
				if (category != Enums.Profile_Category.H)
				{
					if (category != Enums.Profile_Category.Y)
					{
						if (category != Enums.Profile_Category.R)
						{
							if (category != Enums.Profile_Category._5)
							{
								if (category != Enums.Profile_Category._6)
								{
									if (category != Enums.Profile_Category._7)
									{
										if (category != Enums.Profile_Category._8)
										{
											if (category != Enums.Profile_Category._9)
											{
												if (category != Enums.Profile_Category.F)
												{
													if (category != Enums.Profile_Category.G)
													{
														if (category != Enums.Profile_Category.S)
														{
															if (category != Enums.Profile_Category.Q)
															{
																if (category != Enums.Profile_Category.X)
																{
																	profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.R, false, true, true));
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// B1 and C1 are each added by two branches whose category sets don't overlap. Only the
			// P branch passes true as the second argument.
			if (category == Enums.Profile_Category.H || category == Enums.Profile_Category._2 || category == Enums.Profile_Category._3)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.B1, false, true, true));
			}
			if (category == Enums.Profile_Category.P)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.B1, true, true, true));
			}
			// C1 follows the same split as B1: H, K, _2 and _4 get false as the second argument,
			// and P gets true.
			if (category == Enums.Profile_Category.H || category == Enums.Profile_Category.K || category == Enums.Profile_Category._2 || category == Enums.Profile_Category._4)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.C1, false, true, true));
			}
			if (category == Enums.Profile_Category.P)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.C1, true, true, true));
			}
			if (category == Enums.Profile_Category.P || category == Enums.Profile_Category.H || category == Enums.Profile_Category.J)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.E1, false, true, true));
			}
			// R1 and R2 overlap: U and D get both, while A, B, V, K and W get only R1.
			if (category == Enums.Profile_Category.A || category == Enums.Profile_Category.B || category == Enums.Profile_Category.D || category == Enums.Profile_Category.V || category == Enums.Profile_Category.U || category == Enums.Profile_Category.K || category == Enums.Profile_Category.W)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.R1, false, true, true));
			}
			if (category == Enums.Profile_Category.U || category == Enums.Profile_Category.D)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.R2, false, true, true));
			}
			if (category == Enums.Profile_Category.A || category == Enums.Profile_Category.T || category == Enums.Profile_Category.B || category == Enums.Profile_Category.C || category == Enums.Profile_Category.P || category == Enums.Profile_Category.H || category == Enums.Profile_Category.D || category == Enums.Profile_Category.L || category == Enums.Profile_Category.V || category == Enums.Profile_Category.O || category == Enums.Profile_Category.I || category == Enums.Profile_Category.U || category == Enums.Profile_Category.Z)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.EX, false, true, true));
			}
			if (category == Enums.Profile_Category.A || category == Enums.Profile_Category.N || category == Enums.Profile_Category.M || category == Enums.Profile_Category.D || category == Enums.Profile_Category.L)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.EY, false, true, true));
			}
			if (category == Enums.Profile_Category.A || category == Enums.Profile_Category.T || category == Enums.Profile_Category.N || category == Enums.Profile_Category.M || category == Enums.Profile_Category.B || category == Enums.Profile_Category.C || category == Enums.Profile_Category.D || category == Enums.Profile_Category.L || category == Enums.Profile_Category.V)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.TR, false, true, true));
			}
			if (category == Enums.Profile_Category.B || category == Enums.Profile_Category.C || category == Enums.Profile_Category.D || category == Enums.Profile_Category.L || category == Enums.Profile_Category.U)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.TR1, false, true, true));
			}
			// PRC and PRC1 pass false as their fourth argument only for P; for A, B and U it is
			// true.
			if (category == Enums.Profile_Category.A || category == Enums.Profile_Category.B || category == Enums.Profile_Category.U || category == Enums.Profile_Category.P)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.PRC, false, true, category != Enums.Profile_Category.P));
			}
			if (category == Enums.Profile_Category.U || category == Enums.Profile_Category.P)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.PRC1, false, true, category != Enums.Profile_Category.P));
			}
			// GEO and IMG, the two byte-array dimensions, appear only in the _9 list.
			if (category == Enums.Profile_Category._9)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.GEO, false, true, true));
			}
			if (category == Enums.Profile_Category._9)
			{
				profileDimDescriptionList.Add(new ProfileDimDescription(Enums.ProfileDim.IMG, false, true, true));
			}
			return profileDimDescriptionList;
		}

		/// <summary>
		/// Builds the description from the profile's category and unit, then fills each listed
		/// dimension with the boxed value from GetValue. Doubles arrive as boxed double and GEO and
		/// IMG as byte[] or null, which the `is` tests further on rely on.
		/// </summary>
		public static ProfileDescription GetProfileDescription(this IProfileDim profile)
		{
			if (profile == null)
			{
				throw new ArgumentNullException("profile");
			}
			ProfileDescription result = new ProfileDescription(profile.Category, profile.Unit);
			foreach (Enums.ProfileDim dim in result.Dims)
			{
				result[dim] = profile.GetValue(dim);
			}
			return result;
		}

		/// <summary>
		/// Builds a full description first, so the name reflects only the dimensions listed for the
		/// profile's category and unit.
		/// </summary>
		public static string GetDefaultProfileName(this IProfileDim profile)
		{
			return GetDefaultProfileName(profile.GetProfileDescription());
		}

		/// <summary>
		/// Joins the listed values with single spaces, adding a space before every value but the
		/// first. The category's underlying value, cast to char, goes in front, and the whole
		/// string is passed to SP_Substring with 0 and 31.
		/// </summary>
		public static string GetDefaultProfileName(ProfileDescription profileDescription)
		{
			if (profileDescription == null)
			{
				throw new ArgumentNullException("profileDescription");
			}
			// Starting from null rather than an empty string is what suppresses the leading space.
			// With no dims, the string concatenation treats null as empty and the result is just
			// the category character.
			string text = null;
			foreach (Enums.ProfileDim dim in profileDescription.Dims)
			{
				if (text != null)
				{
					text += " ";
				}
				// In imperial units, only double values are formatted by SetPiedPouce. A
				// byte-array value adds nothing, but the space before it has already been added.
				if (profileDescription.Unit == Enums.Unite.Imperial)
				{
					if (profileDescription[dim] is double)
					{
						text += ConversionFunctions.SetPiedPouce((double)profileDescription[dim]);
					}
				}
				else
				{
					// Interpolation formats the boxed value with the current culture, so a value
					// such as 6.5 can appear with a comma decimal separator. A null value adds an
					// empty string. Example: metric H=100, B=50 gives "100 50" after the category
					// character.
					text += $"{profileDescription[dim]}";
				}
			}
			return StringFunctions.SP_Substring(((char)profileDescription.Category).ToString() + text, 0, 31);
		}

		/// <summary>
		/// Resets every dimension, including A1, which no category list uses. Doubles go to 0.0 and
		/// the two arrays to null.
		/// </summary>
		public static void Init(IProfileDim profile)
		{
			profile.A = 0.0;
			profile.A1 = 0.0;
			profile.B = 0.0;
			profile.B1 = 0.0;
			profile.C = 0.0;
			profile.C1 = 0.0;
			profile.E = 0.0;
			profile.E1 = 0.0;
			profile.EX = 0.0;
			profile.EY = 0.0;
			profile.H = 0.0;
			profile.H1 = 0.0;
			profile.PRC = 0.0;
			profile.PRC1 = 0.0;
			profile.R = 0.0;
			profile.R1 = 0.0;
			profile.R2 = 0.0;
			profile.TR = 0.0;
			profile.TR1 = 0.0;
			profile.GEO = null;
			profile.IMG = null;
		}

		/// <summary>
		/// The reset comes first so that a dimension absent from the new description doesn't keep a
		/// value from before. After it, only the listed dims are written.
		/// </summary>
		public static void UpdateProfile(this IProfileDim profile, ProfileDescription profileDescription)
		{
			profile.Init();
			foreach (Enums.ProfileDim dim in profileDescription.Dims)
			{
				profile.SetValue(dim, profileDescription[dim]);
			}
		}

		public static void SetValue(IProfileDim profile, Enums.ProfileDim dim, object value)
		{
			if (profile == null)
			{
				throw new ArgumentNullException("profile");
			}
			switch (dim)
			{
				case Enums.ProfileDim.A:
					profile.A = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.A1:
					profile.A1 = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.B:
					profile.B = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.B1:
					profile.B1 = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.C:
					profile.C = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.C1:
					profile.C1 = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.E:
					profile.E = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.E1:
					profile.E1 = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.EX:
					profile.EX = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.EY:
					profile.EY = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.H:
					profile.H = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.H1:
					profile.H1 = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.PRC:
					profile.PRC = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.PRC1:
					profile.PRC1 = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.R:
					profile.R = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.R1:
					profile.R1 = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.R2:
					profile.R2 = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.TR:
					profile.TR = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.TR1:
					profile.TR1 = value.ToDouble(0.0);
					break;
				case Enums.ProfileDim.GEO:
					// With `as`, a value that isn't a byte array stores null instead of throwing,
					// so a wrong type clears GEO or IMG.
					profile.GEO = (value as byte[]);
					break;
				case Enums.ProfileDim.IMG:
					profile.IMG = (value as byte[]);
					break;
				default:
					throw new ArgumentOutOfRangeException("dim");
			}
		}

		/// <summary>
		/// Returns doubles boxed as object and arrays as they are stored. Callers tell them apart
		/// with `is double` and `is byte[]`.
		/// </summary>
		public static object GetValue(IProfileDim profile, Enums.ProfileDim dim)
		{
			if (profile == null)
			{
				throw new ArgumentNullException("profile");
			}
			switch (dim)
			{
				case Enums.ProfileDim.A:
					return profile.A;
				case Enums.ProfileDim.A1:
					return profile.A1;
				case Enums.ProfileDim.B:
					return profile.B;
				case Enums.ProfileDim.B1:
					return profile.B1;
				case Enums.ProfileDim.C:
					return profile.C;
				case Enums.ProfileDim.C1:
					return profile.C1;
				case Enums.ProfileDim.E:
					return profile.E;
				case Enums.ProfileDim.E1:
					return profile.E1;
				case Enums.ProfileDim.EX:
					return profile.EX;
				case Enums.ProfileDim.EY:
					return profile.EY;
				case Enums.ProfileDim.H:
					return profile.H;
				case Enums.ProfileDim.H1:
					return profile.H1;
				case Enums.ProfileDim.PRC:
					return profile.PRC;
				case Enums.ProfileDim.PRC1:
					return profile.PRC1;
				case Enums.ProfileDim.R:
					return profile.R;
				case Enums.ProfileDim.R1:
					return profile.R1;
				case Enums.ProfileDim.R2:
					return profile.R2;
				case Enums.ProfileDim.TR:
					return profile.TR;
				case Enums.ProfileDim.TR1:
					return profile.TR1;
				case Enums.ProfileDim.GEO:
					return profile.GEO;
				case Enums.ProfileDim.IMG:
					return profile.IMG;
				default:
					throw new ArgumentOutOfRangeException("dim");
			}
		}

		public static bool HaveDim(IProfileDim profile, Enums.ProfileDim dim)
		{
			// Builds the whole description just to test membership, so the answer depends only on
			// the dims listed for the profile's category and unit, not on whether the value is
			// zero.
			return profile.GetProfileDescription().Contains(dim);
		}

		/// <summary>
		/// Profiles of different category or unit never match. Otherwise, each dim listed for the
		/// first profile is compared through the per-dim overload, and the first mismatch returns
		/// false. When import is true, dims that CanBeImport rejects are skipped, so they can
		/// differ. An empty dim list returns true.
		/// </summary>
		public static bool HaveSameDim(IProfileDim profile, IProfileDim profilCompare, bool import = false)
		{
			if (profile == null)
			{
				throw new ArgumentNullException("profile");
			}
			if (profilCompare == null)
			{
				throw new ArgumentNullException("profilCompare");
			}
			if (profile.Category != profilCompare.Category)
			{
				return false;
			}
			if (profile.Unit != profilCompare.Unit)
			{
				return false;
			}
			ProfileDescription profileDescription = profile.GetProfileDescription();
			foreach (Enums.ProfileDim dim in profileDescription.Dims)
			{
				if (!import || profileDescription.CanBeImport(dim))
				{
					if (!profile.HaveSameDim(profilCompare, dim))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// A dim missing from either description counts as a match, since only dims present in both
		/// are compared. Each call builds both descriptions anew.
		/// </summary>
		public static bool HaveSameDim(IProfileDim profile, IProfileDim profilCompare, Enums.ProfileDim dim)
		{
			if (profile == null)
			{
				throw new ArgumentNullException("profile");
			}
			if (profilCompare == null)
			{
				throw new ArgumentNullException("profilCompare");
			}
			ProfileDescription profileDescription = profile.GetProfileDescription();
			ProfileDescription profileDescription2 = profilCompare.GetProfileDescription();
			if (profileDescription.Contains(dim) && profileDescription2.Contains(dim))
			{
				// Doubles are compared with a 0.01 tolerance through EqualWithPrecision. For
				// example, 100.004 against 100.0 is passed to it as a close pair rather than
				// tested for exact equality.
				if (profileDescription[dim] is double && profileDescription2[dim] is double)
				{
					if (!CompareFunctions.EqualWithPrecision((double)profileDescription[dim], (double)profileDescription2[dim], 0.01))
					{
						return false;
					}
				}
				else if (profileDescription[dim] is byte[] && profileDescription2[dim] is byte[])
				{
					// SequenceEqual compares the arrays element by element, so two separate arrays
					// with the same bytes match.
					if (!((byte[])profileDescription[dim]).SequenceEqual((byte[])profileDescription2[dim]))
					{
						return false;
					}
				}
				else if (profileDescription[dim] != null || profileDescription2[dim] != null)
				{
					// Any other pair fails, for example a null array against a filled one, or a
					// double against an array. Two null values match.
					return false;
				}
			}
			return true;
		}

		public static bool IsEqualAngle(this IProfileDim profile)
		{
			// Same test as the overload below, discarding which side is larger.
			return profile.IsEqualAngle(out _);
		}

		public static bool IsEqualAngle(this IProfileDim profile, out bool? webIsHighest)
		{
			if (profile == null)
			{
				throw new ArgumentNullException("profile");
			}
			// Only categories for which IsAngle returns true are accepted; any other category
			// throws ArgumentException, not a false result.
			if (!profile.Category.IsAngle())
			{
				throw new ArgumentException("profile");
			}
			// Compares the profile's H against its B.
			return IsEqualAngle(profile.H, profile.B, out webIsHighest);
		}

		/// <summary>
		/// The legs count as equal when they differ by at most 0.01; a difference of exactly 0.01
		/// is still equal, because the test is strictly greater. Example: h=50, b=40 returns false
		/// with webIsHighest true; h=40, b=50 gives false; h=50, b=50.005 returns true with
		/// webIsHighest null.
		/// </summary>
		public static bool IsEqualAngle(double h, double b, out bool? webIsHighest)
		{
			if (System.Math.Abs(h - b) > 0.01)
			{
				webIsHighest = (h > b);
				return false;
			}
			webIsHighest = null;
			return true;
		}
	}
}
