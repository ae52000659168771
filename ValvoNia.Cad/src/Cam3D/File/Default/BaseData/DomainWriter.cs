/*
 * Copies the in-memory base data of a Cam3D model into the matching underscore-prefixed buffer
 * types of a _Cam3D, one collection per internal Write method. Every Write method needs the caller
 * to have created buffer.BaseData first, throws ArgumentNullException when it is missing, and
 * reads cam3D.BaseData without a null check, so that object must exist too. Each method touches
 * only its own list on the buffer, so they can be called in any order. WriteProfiles alone
 * branches: it chooses a private converter by section type, the converter chooses a concrete class
 * by subtype and copies the dimensions, and WriteProfiles then fills the fields that every profile
 * shares.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.BaseData;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
	
	/// <summary>
	/// Stateless: every method works only on its arguments, and each source record becomes a newly
	/// created buffer object, so the buffer lists never hold the source objects themselves.
	/// </summary>
	internal static class DomainWriter
	{
		/// <summary>
		/// Builds buffer.BaseData.Profiles from cam3D.BaseData.Profiles, keeping source order, with
		/// one buffer profile per source profile whose Type matches a case below.
		/// </summary>
		internal static void WriteProfiles(Cam3D cam3D, _Cam3D buffer)
		{
			// The guard comes before any list is touched, so a missing BaseData leaves the buffer
			// unchanged instead of half filled.
			if (buffer.BaseData == null)
			{
				throw new ArgumentNullException(jm.fwd(45743));
			}
			// The null-conditional Count gives a null int? when Profiles is null, and null > 0 is
			// false, so a null list and an empty list both skip the block and leave
			// buffer.BaseData.Profiles as it was.
			if (cam3D.BaseData.Profiles?.Count > 0)
			{
				// A non-empty source replaces any existing buffer list rather than appending to
				// it, so calling this twice does not duplicate profiles.
				buffer.BaseData.Profiles = new List<_Profile>();
				foreach (Profile profile in cam3D.BaseData.Profiles)
				{
					_Profile _Profile = null;
					// The switch has no default, so a Type value without a case leaves _Profile
					// null and that profile is silently left out of the output.
					switch (profile.Type)
					{
					case SectionType.Unknown:
						_Profile = ToUnknownProfile(profile);
						break;
					case SectionType.Plate:
						_Profile = ToPlateProfile(profile);
						break;
					case SectionType.I:
						_Profile = ToIProfile(profile);
						break;
					case SectionType.U:
						_Profile = ToUProfile(profile);
						break;
					case SectionType.L:
						_Profile = ToLProfile(profile);
						break;
					case SectionType.M:
						_Profile = ToMProfile(profile);
						break;
					case SectionType.RU:
						_Profile = ToRUProfile(profile);
						break;
					case SectionType.RO:
						_Profile = ToROProfile(profile);
						break;
					case SectionType.B:
						_Profile = ToBProfile(profile);
						break;
					case SectionType.T:
						_Profile = ToTProfile(profile);
						break;
					case SectionType.C:
						_Profile = ToCProfile(profile);
						break;
					case SectionType.W:
						_Profile = ToWProfile(profile);
						break;
					case SectionType.BF:
						_Profile = ToBFProfile(profile);
						break;
					case SectionType.Z:
						_Profile = ToZProfile(profile);
						break;
					case SectionType.FB:
						_Profile = ToFBProfile(profile);
						break;
					case SectionType.HB:
						_Profile = ToHBProfile(profile);
						break;
					case SectionType.Custom:
						_Profile = ToCustomProfile(profile);
						break;
					}
					// The shared fields are set here, after the shape-specific converter has run,
					// so the converters only need to copy dimensions; the Unknown converter
					// depends on this to produce anything but an empty object.
					if (_Profile != null)
					{
						_Profile.Id = profile.Id;
						_Profile.Name = profile.Name;
						_Profile.Type = profile.Type;
						_Profile.SubType = profile.SubType;
						_Profile.Description = profile.Description;
						_Profile.Unit = profile.Unit;
						_Profile.Section = profile.Section;
						buffer.BaseData.Profiles.Add(_Profile);
					}
				}
			}
		}

		/// <summary>
		/// Chooses the buffer class from SubType and casts the source to the matching model class;
		/// if the runtime class of the profile does not match its SubType, the cast throws
		/// InvalidCastException.
		/// </summary>
		private static _I_Profile ToIProfile(Profile profile)
		{
			_I_Profile result;
			switch (profile.SubType)
			{
			case SectionSubType.I1:
				I1_Profile i1_Profile = (I1_Profile)profile;
				result = new _I1_Profile
				{
					A = i1_Profile.A,
					B = i1_Profile.B,
					E = i1_Profile.E,
					H = i1_Profile.H,
					R = i1_Profile.R
				};
				break;
			case SectionSubType.I2:
				I2_Profile i2_Profile = (I2_Profile)profile;
				result = new _I2_Profile
				{
					A = i2_Profile.A,
					B = i2_Profile.B,
					E = i2_Profile.E,
					H = i2_Profile.H,
					R = i2_Profile.R,
					R1 = i2_Profile.R1,
					PRC = i2_Profile.PRC
				};
				break;
			case SectionSubType.I3:
				I3_Profile i3_Profile = (I3_Profile)profile;
				result = new _I3_Profile
				{
					A = i3_Profile.A,
					B = i3_Profile.B,
					E = i3_Profile.E,
					H = i3_Profile.H,
					C = i3_Profile.C,
					E1 = i3_Profile.E1,
					B1 = i3_Profile.B1,
					C1 = i3_Profile.C1,
					PRC = i3_Profile.PRC,
					PRC1 = i3_Profile.PRC1
				};
				break;
			// Any subtype other than I1, I2 or I3 gets the base shape with only A, B, E and H, so
			// radii or PRC values on such a profile are not written.
			default:
				I_Profile i_Profile = (I_Profile)profile;
				result = new _I_Profile
				{
					A = i_Profile.A,
					B = i_Profile.B,
					E = i_Profile.E,
					H = i_Profile.H
				};
				break;
			}
			return result;
		}

		/// <summary>
		/// Same pattern as ToIProfile: L1 keeps three radii, L2 keeps one, and any other subtype
		/// keeps only A, B and H.
		/// </summary>
		private static _L_Profile ToLProfile(Profile profile)
		{
			_L_Profile result;
			switch (profile.SubType)
			{
			case SectionSubType.L1:
				L1_Profile l1_Profile = (L1_Profile)profile;
				result = new _L1_Profile
				{
					A = l1_Profile.A,
					B = l1_Profile.B,
					H = l1_Profile.H,
					R = l1_Profile.R,
					R1 = l1_Profile.R1,
					R2 = l1_Profile.R2
				};
				break;
			case SectionSubType.L2:
				L2_Profile l2_Profile = (L2_Profile)profile;
				result = new _L2_Profile
				{
					A = l2_Profile.A,
					B = l2_Profile.B,
					H = l2_Profile.H,
					R = l2_Profile.R
				};
				break;
			default:
				L_Profile l_Profile = (L_Profile)profile;
				result = new _L_Profile
				{
					A = l_Profile.A,
					B = l_Profile.B,
					H = l_Profile.H
				};
				break;
			}
			return result;
		}

		/// <summary>
		/// U1 and U3 copy the same five fields into different buffer classes, so the subtype is
		/// kept by the class written; U2 adds R1 and PRC, and any other subtype keeps only A, B, E
		/// and H.
		/// </summary>
		private static _U_Profile ToUProfile(Profile profile)
		{
			_U_Profile result;
			switch (profile.SubType)
			{
			case SectionSubType.U1:
				U1_Profile u1_Profile = (U1_Profile)profile;
				result = new _U1_Profile
				{
					A = u1_Profile.A,
					B = u1_Profile.B,
					E = u1_Profile.E,
					H = u1_Profile.H,
					R = u1_Profile.R
				};
				break;
			case SectionSubType.U2:
				U2_Profile u2_Profile = (U2_Profile)profile;
				result = new _U2_Profile
				{
					A = u2_Profile.A,
					B = u2_Profile.B,
					E = u2_Profile.E,
					H = u2_Profile.H,
					R = u2_Profile.R,
					R1 = u2_Profile.R1,
					PRC = u2_Profile.PRC
				};
				break;
			case SectionSubType.U3:
				U3_Profile u3_Profile = (U3_Profile)profile;
				result = new _U3_Profile
				{
					A = u3_Profile.A,
					B = u3_Profile.B,
					E = u3_Profile.E,
					H = u3_Profile.H,
					R = u3_Profile.R
				};
				break;
			default:
				U_Profile u_Profile = (U_Profile)profile;
				result = new _U_Profile
				{
					A = u_Profile.A,
					B = u_Profile.B,
					E = u_Profile.E,
					H = u_Profile.H
				};
				break;
			}
			return result;
		}

		/// <summary>
		/// Single-shape converters like this one cast directly and do not look at SubType, so every
		/// subtype of the section type gets the same fields.
		/// </summary>
		private static _B_Profile ToBProfile(Profile profile)
		{
			B_Profile b_Profile = (B_Profile)profile;
			return new _B_Profile
			{
				A = b_Profile.A,
				H = b_Profile.H
			};
		}

		private static _FB_Profile ToFBProfile(Profile profile)
		{
			FB_Profile fB_Profile = (FB_Profile)profile;
			return new _FB_Profile
			{
				A = fB_Profile.A,
				H = fB_Profile.H
			};
		}

		/// <summary>
		/// Only the height is carried over for this shape.
		/// </summary>
		private static _HB_Profile ToHBProfile(Profile profile)
		{
			HB_Profile hB_Profile = (HB_Profile)profile;
			return new _HB_Profile
			{
				H = hB_Profile.H
			};
		}

		/// <summary>
		/// Written as an if/else chain rather than a switch, with the same effect: for example a
		/// Plate1 profile with A 10 and E 2 becomes a _Plate1_Profile with A 10 and E 2, while any
		/// subtype other than Plate1 or Plate2 keeps only A.
		/// </summary>
		private static _Plate_Profile ToPlateProfile(Profile profile)
		{
			_Plate_Profile result;
			SectionSubType sectionSubType = profile.SubType;
			if (sectionSubType == SectionSubType.Plate2)
			{
				Plate2_Profile plate2_Profile = (Plate2_Profile)profile;
				result = new _Plate2_Profile
				{
					A = plate2_Profile.A,
					E = plate2_Profile.E,
					H = plate2_Profile.H,
					B = plate2_Profile.B
				};
			}
			else if (sectionSubType == SectionSubType.Plate1)
			{
				Plate1_Profile plate1_Profile = (Plate1_Profile)profile;
				result = new _Plate1_Profile
				{
					A = plate1_Profile.A,
					E = plate1_Profile.E
				};
			}
			else
			{
				Plate_Profile plate_Profile = (Plate_Profile)profile;
				result = new _Plate_Profile
				{
					A = plate_Profile.A
				};
			}
			return result;
		}

		private static _M_Profile ToMProfile(Profile profile)
		{
			M_Profile m_Profile = (M_Profile)profile;
			return new _M_Profile
			{
				A = m_Profile.A,
				B = m_Profile.B,
				H = m_Profile.H,
				R = m_Profile.R
			};
		}

		private static _RO_Profile ToROProfile(Profile profile)
		{
			RO_Profile rO_Profile = (RO_Profile)profile;
			return new _RO_Profile
			{
				A = rO_Profile.A,
				H = rO_Profile.H
			};
		}

		/// <summary>
		/// Like ToHBProfile, only H is copied.
		/// </summary>
		private static _RU_Profile ToRUProfile(Profile profile)
		{
			RU_Profile rU_Profile = (RU_Profile)profile;
			return new _RU_Profile
			{
				H = rU_Profile.H
			};
		}

		/// <summary>
		/// T1 keeps one radius; T2 adds R1, R2 and PRC; any other subtype keeps only A, B, E and H.
		/// </summary>
		private static _T_Profile ToTProfile(Profile profile)
		{
			_T_Profile result;
			SectionSubType subType = profile.SubType;
			if (subType == SectionSubType.T1)
			{
				T1_Profile t1_Profile = (T1_Profile)profile;
				result = new _T1_Profile
				{
					A = t1_Profile.A,
					B = t1_Profile.B,
					E = t1_Profile.E,
					H = t1_Profile.H,
					R = t1_Profile.R
				};
			}
			else if (subType == SectionSubType.T2)
			{
				T2_Profile t2_Profile = (T2_Profile)profile;
				result = new _T2_Profile
				{
					A = t2_Profile.A,
					B = t2_Profile.B,
					E = t2_Profile.E,
					H = t2_Profile.H,
					R = t2_Profile.R,
					R1 = t2_Profile.R1,
					R2 = t2_Profile.R2,
					PRC = t2_Profile.PRC
				};
			}
			else
			{
				T_Profile t_Profile = (T_Profile)profile;
				result = new _T_Profile
				{
					A = t_Profile.A,
					B = t_Profile.B,
					E = t_Profile.E,
					H = t_Profile.H
				};
			}
			return result;
		}

		private static _W_Profile ToWProfile(Profile profile)
		{
			W_Profile w_Profile = (W_Profile)profile;
			return new _W_Profile
			{
				A = w_Profile.A,
				B = w_Profile.B,
				H = w_Profile.H,
				C = w_Profile.C,
				R = w_Profile.R
			};
		}

		/// <summary>
		/// Every subtype maps C to C and E to E.
		/// </summary>
		private static _Z_Profile ToZProfile(Profile profile)
		{
			_Z_Profile result;
			// Z1 and the default case assign properties after construction instead of using an
			// object initializer; the outcome is the same, and only Z3 adds C1 and B1.
			switch (profile.SubType)
			{
			case SectionSubType.Z1:
				Z1_Profile z1_Profile = (Z1_Profile)profile;
				_Z1_Profile _Z1_Profile = new _Z1_Profile();
				_Z1_Profile.A = z1_Profile.A;
				_Z1_Profile.B = z1_Profile.B;
				_Z1_Profile.H = z1_Profile.H;
				_Z1_Profile.C = z1_Profile.C;
				_Z1_Profile.E = z1_Profile.E;
				_Z1_Profile.R = z1_Profile.R;
				_Z1_Profile.R1 = z1_Profile.R1;
				result = _Z1_Profile;
				break;
			case SectionSubType.Z2:
				Z2_Profile z2_Profile = (Z2_Profile)profile;
				result = new _Z2_Profile
				{
					A = z2_Profile.A,
					B = z2_Profile.B,
					H = z2_Profile.H,
					C = z2_Profile.C,
					E = z2_Profile.E,
					R = z2_Profile.R
				};
				break;
			case SectionSubType.Z3:
				Z3_Profile z3_Profile = (Z3_Profile)profile;
				result = new _Z3_Profile
				{
					A = z3_Profile.A,
					B = z3_Profile.B,
					H = z3_Profile.H,
					C = z3_Profile.C,
					E = z3_Profile.E,
					R = z3_Profile.R,
					C1 = z3_Profile.C1,
					B1 = z3_Profile.B1
				};
				break;
			default:
				Z_Profile z_Profile = (Z_Profile)profile;
				_Z_Profile _Z_Profile = new _Z_Profile();
				_Z_Profile.A = z_Profile.A;
				_Z_Profile.B = z_Profile.B;
				_Z_Profile.H = z_Profile.H;
				_Z_Profile.C = z_Profile.C;
				_Z_Profile.E = z_Profile.E;
				result = _Z_Profile;
				break;
			}
			return result;
		}

		/// <summary>
		/// C2 to C4 each add one step of extra fields to the previous subtype (C, then C1, or B1
		/// and H1 for C4), while C1 and the default case leave out C.
		/// </summary>
		private static _C_Profile ToCProfile(Profile profile)
		{
			_C_Profile result;
			switch (profile.SubType)
			{
			case SectionSubType.C1:
				C1_Profile c1_Profile = (C1_Profile)profile;
				result = new _C1_Profile
				{
					A = c1_Profile.A,
					B = c1_Profile.B,
					H = c1_Profile.H,
					R = c1_Profile.R
				};
				break;
			case SectionSubType.C2:
				C2_Profile c2_Profile = (C2_Profile)profile;
				result = new _C2_Profile
				{
					A = c2_Profile.A,
					B = c2_Profile.B,
					H = c2_Profile.H,
					C = c2_Profile.C,
					R = c2_Profile.R
				};
				break;
			case SectionSubType.C3:
				C3_Profile c3_Profile = (C3_Profile)profile;
				result = new _C3_Profile
				{
					A = c3_Profile.A,
					B = c3_Profile.B,
					H = c3_Profile.H,
					C = c3_Profile.C,
					R = c3_Profile.R,
					C1 = c3_Profile.C1
				};
				break;
			case SectionSubType.C4:
				C4_Profile c4_Profile = (C4_Profile)profile;
				result = new _C4_Profile
				{
					A = c4_Profile.A,
					B = c4_Profile.B,
					H = c4_Profile.H,
					C = c4_Profile.C,
					R = c4_Profile.R,
					B1 = c4_Profile.B1,
					H1 = c4_Profile.H1
				};
				break;
			default:
				C_Profile c_Profile = (C_Profile)profile;
				result = new _C_Profile
				{
					A = c_Profile.A,
					B = c_Profile.B,
					H = c_Profile.H
				};
				break;
			}
			return result;
		}

		/// <summary>
		/// Alpha is copied as is; this converter neither checks nor converts its unit.
		/// </summary>
		private static _BF_Profile ToBFProfile(Profile profile)
		{
			BF_Profile bF_Profile = (BF_Profile)profile;
			return new _BF_Profile
			{
				A = bF_Profile.A,
				B = bF_Profile.B,
				H = bF_Profile.H,
				R = bF_Profile.R,
				Alpha = bF_Profile.Alpha,
				C = bF_Profile.C
			};
		}

		/// <summary>
		/// The source names differ from the buffer names: Height goes to H and Width to B, so a
		/// profile 120 high and 80 wide is written with H 120 and B 80. Path3D is assigned by
		/// reference, not copied.
		/// </summary>
		private static _Custom_Profile ToCustomProfile(Profile profile)
		{
			Custom_Profile custom_Profile = (Custom_Profile)profile;
			return new _Custom_Profile
			{
				Path3D = custom_Profile.Path3D,
				H = custom_Profile.Height,
				B = custom_Profile.Width
			};
		}

		/// <summary>
		/// Returns an empty object so that unknown sections still reach the output list;
		/// WriteProfiles then fills its shared fields.
		/// </summary>
		private static _Unknown_Profile ToUnknownProfile(Profile profile)
		{
			return new _Unknown_Profile();
		}

		/// <summary>
		/// Writes material types in source order, copying Id, Name and Description; a null or empty
		/// source list leaves the buffer list untouched.
		/// </summary>
		internal static void WriteMaterialTypes(Cam3D cam3D, _Cam3D buffer)
		{
			if (buffer.BaseData == null)
			{
				throw new ArgumentNullException(jm.fwd(45582));
			}
			if (cam3D.BaseData.MaterialTypes?.Count > 0)
			{
				buffer.BaseData.MaterialTypes = new List<_MaterialType>();
				foreach (MaterialType materialType in cam3D.BaseData.MaterialTypes)
				{
					_MaterialType _MaterialType = new _MaterialType();
					_MaterialType.Id = materialType.Id;
					_MaterialType.Name = materialType.Name;
					_MaterialType.Description = materialType.Description;
					buffer.BaseData.MaterialTypes.Add(_MaterialType);
				}
			}
		}

		/// <summary>
		/// MaterialTypeId is copied as is; nothing here checks that a matching material type was
		/// written, so calling WriteMaterialTypes first or afterwards gives the same output.
		/// </summary>
		internal static void WriteMaterials(Cam3D cam3D, _Cam3D buffer)
		{
			if (buffer.BaseData == null)
			{
				throw new ArgumentNullException(jm.fwd(45666));
			}
			if (cam3D.BaseData.Materials?.Count > 0)
			{
				buffer.BaseData.Materials = new List<_Material>();
				foreach (Material material in cam3D.BaseData.Materials)
				{
					_Material _Material = new _Material();
					_Material.Id = material.Id;
					_Material.Name = material.Name;
					_Material.Description = material.Description;
					_Material.MaterialTypeId = material.MaterialTypeId;
					_Material.Density = material.Density;
					buffer.BaseData.Materials.Add(_Material);
				}
			}
		}

		/// <summary>
		/// Same shape as WriteMaterialTypes, for treatments; products refer to these by
		/// TreatmentId.
		/// </summary>
		internal static void WriteTreatments(Cam3D cam3D, _Cam3D buffer)
		{
			if (buffer.BaseData == null)
			{
				throw new ArgumentNullException(jm.fwd(45483));
			}
			if (cam3D.BaseData.Treatments?.Count > 0)
			{
				buffer.BaseData.Treatments = new List<_Treatment>();
				foreach (Treatment treatment in cam3D.BaseData.Treatments)
				{
					_Treatment _Treatment = new _Treatment();
					_Treatment.Id = treatment.Id;
					_Treatment.Name = treatment.Name;
					_Treatment.Description = treatment.Description;
					buffer.BaseData.Treatments.Add(_Treatment);
				}
			}
		}

		/// <summary>
		/// Adds Thickness to the fields shared with the other simple lists.
		/// </summary>
		internal static void WritePaintings(Cam3D cam3D, _Cam3D buffer)
		{
			if (buffer.BaseData == null)
			{
				throw new ArgumentNullException(jm.fwd(45528));
			}
			if (cam3D.BaseData.Paintings?.Count > 0)
			{
				buffer.BaseData.Paintings = new List<_Painting>();
				foreach (Painting painting in cam3D.BaseData.Paintings)
				{
					_Painting _Painting = new _Painting();
					_Painting.Id = painting.Id;
					_Painting.Name = painting.Name;
					_Painting.Description = painting.Description;
					_Painting.Thickness = painting.Thickness;
					buffer.BaseData.Paintings.Add(_Painting);
				}
			}
		}

		/// <summary>
		/// Only Id and Name are written; addresses refer to countries through CountryId.
		/// </summary>
		internal static void WriteCountries(Cam3D cam3D, _Cam3D buffer)
		{
			if (buffer.BaseData == null)
			{
				throw new ArgumentNullException(jm.fwd(45547));
			}
			if (cam3D.BaseData.Countries?.Count > 0)
			{
				buffer.BaseData.Countries = new List<_Country>();
				foreach (Country country in cam3D.BaseData.Countries)
				{
					_Country _Country = new _Country();
					_Country.Id = country.Id;
					_Country.Name = country.Name;
					buffer.BaseData.Countries.Add(_Country);
				}
			}
		}

		/// <summary>
		/// Copies every address field one by one, including CountryId as is, with no lookup against
		/// the written countries.
		/// </summary>
		internal static void WriteAddresses(Cam3D cam3D, _Cam3D buffer)
		{
			if (buffer.BaseData == null)
			{
				throw new ArgumentNullException(jm.fwd(45567));
			}
			if (cam3D.BaseData.Addresses?.Count > 0)
			{
				buffer.BaseData.Addresses = new List<_Address>();
				foreach (Address address in cam3D.BaseData.Addresses)
				{
					_Address _Address = new _Address();
					_Address.Id = address.Id;
					_Address.Label = address.Label;
					_Address.Description = address.Description;
					_Address.Contact = address.Contact;
					_Address.Address1 = address.Address1;
					_Address.Address2 = address.Address2;
					_Address.ZipCode = address.ZipCode;
					_Address.City = address.City;
					_Address.State = address.State;
					_Address.CountryId = address.CountryId;
					_Address.PhoneNumber = address.PhoneNumber;
					_Address.FaxNumber = address.FaxNumber;
					_Address.Email = address.Email;
					buffer.BaseData.Addresses.Add(_Address);
				}
			}
		}

		/// <summary>
		/// Writes each customer with its nested address links in one pass, so the customer list and
		/// the links it holds are built together.
		/// </summary>
		internal static void WriteCustomers(Cam3D cam3D, _Cam3D buffer)
		{
			if (buffer.BaseData == null)
			{
				throw new ArgumentNullException(jm.fwd(45339));
			}
			if (cam3D.BaseData.Customers?.Count > 0)
			{
				buffer.BaseData.Customers = new List<_Customer>();
				foreach (Customer customer in cam3D.BaseData.Customers)
				{
					_Customer _Customer = new _Customer();
					_Customer.Id = customer.Id;
					_Customer.Code = customer.Code;
					_Customer.Name = customer.Name;
					_Customer.Description = customer.Description;
					_Customer.VatCode = customer.VatCode;
					_Customer.Comment1 = customer.Comment1;
					_Customer.Comment2 = customer.Comment2;
					// Same null-or-empty rule as the outer list: a customer without addresses
					// keeps whatever Addresses value a new _Customer has, instead of getting an
					// empty list.
					if (customer.Addresses?.Count > 0)
					{
						_Customer.Addresses = new List<_CustomerAddress>();
						foreach (CustomerAddress customerAddress in customer.Addresses)
						{
							_CustomerAddress _CustomerAddress = new _CustomerAddress();
							_CustomerAddress.Id = customerAddress.Id;
							_CustomerAddress.Name = customerAddress.Name;
							_CustomerAddress.Description = customerAddress.Description;
							// AddressId links the customer entry to an item written by
							// WriteAddresses; it is copied as is.
							_CustomerAddress.AddressId = customerAddress.AddressId;
							_Customer.Addresses.Add(_CustomerAddress);
						}
					}
					buffer.BaseData.Customers.Add(_Customer);
				}
			}
		}

		/// <summary>
		/// Copies Id, Name and Description only; no profile in this method is linked to a group.
		/// </summary>
		internal static void WriteProfileGroups(Cam3D cam3D, _Cam3D buffer)
		{
			if (buffer.BaseData == null)
			{
				throw new ArgumentNullException(jm.fwd(45096));
			}
			if (cam3D.BaseData.ProfileGroups?.Count > 0)
			{
				buffer.BaseData.ProfileGroups = new List<_ProfileGroup>();
				foreach (ProfileGroup profileGroup in cam3D.BaseData.ProfileGroups)
				{
					_ProfileGroup _ProfileGroup = new _ProfileGroup();
					_ProfileGroup.Id = profileGroup.Id;
					_ProfileGroup.Name = profileGroup.Name;
					_ProfileGroup.Description = profileGroup.Description;
					buffer.BaseData.ProfileGroups.Add(_ProfileGroup);
				}
			}
		}

		/// <summary>
		/// FamilyId and TreatmentId are copied as is and point into the lists written by
		/// WriteProductFamilies and WriteTreatments; Spec1 to Spec5 are passed through unchanged.
		/// </summary>
		internal static void WriteProducts(Cam3D cam3D, _Cam3D buffer)
		{
			if (buffer.BaseData == null)
			{
				throw new ArgumentNullException(jm.fwd(48964));
			}
			if (cam3D.BaseData.Products?.Count > 0)
			{
				buffer.BaseData.Products = new List<_Product>();
				foreach (Product product in cam3D.BaseData.Products)
				{
					_Product _Product = new _Product();
					_Product.Id = product.Id;
					_Product.Code = product.Code;
					_Product.Name = product.Name;
					_Product.FamilyId = product.FamilyId;
					_Product.TreatmentId = product.TreatmentId;
					_Product.ProductClass = product.ProductClass;
					_Product.Norm = product.Norm;
					_Product.Weight = product.Weight;
					_Product.Spec1 = product.Spec1;
					_Product.Spec2 = product.Spec2;
					_Product.Spec3 = product.Spec3;
					_Product.Spec4 = product.Spec4;
					_Product.Spec5 = product.Spec5;
					buffer.BaseData.Products.Add(_Product);
				}
			}
		}

		/// <summary>
		/// Only Id and Name are written for each family.
		/// </summary>
		internal static void WriteProductFamilies(Cam3D cam3D, _Cam3D buffer)
		{
			if (buffer.BaseData == null)
			{
				throw new ArgumentNullException(jm.fwd(48892));
			}
			if (cam3D.BaseData.ProductFamilies?.Count > 0)
			{
				buffer.BaseData.ProductFamilies = new List<_ProductFamily>();
				foreach (ProductFamily productFamily in cam3D.BaseData.ProductFamilies)
				{
					_ProductFamily _ProductFamily = new _ProductFamily();
					_ProductFamily.Id = productFamily.Id;
					_ProductFamily.Name = productFamily.Name;
					buffer.BaseData.ProductFamilies.Add(_ProductFamily);
				}
			}
		}
	}
}
