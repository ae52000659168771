/*
 * Reads attributes attached to enum members by reflection and turns members into display text,
 * database codes and filter clauses. Each lookup finds the member's field by its ToString() name,
 * then reads the first matching attribute, returning a fallback or throwing when there is none.
 * Translated text goes through Traduction, either by the enum's keyword or by a TradKeyWord
 * attribute. The MefStatusFilter and DrawingStatus arrays treat null, empty, or containing Null as
 * "no filter", and then give an empty clause.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace ValvoNia.Base.Extensions
{
	public static partial class EnumExtensions
	{
		#region Traduction

		public static string GetTradEnumKeyWord(this Enum value)
		{
			return Traduction.GetTradEnumKeyWord(value.GetType(), value);
		}
		#endregion

		/// <summary>
		/// Retourne une description de flag composé d'items concaténé par ';'
		/// </summary>
		public static string GetFlagTrad(this Enum value)
		{
			List<string> names = new List<string>();
			// Members come back in Enum.GetValues order, so the joined names follow that order and
			// not the order the flags were set.
			Array items = Enum.GetValues(value.GetType());
			for (int index = 0; index < items.Length; index++)
			{
				// Members at zero or below are skipped, because HasFlag of a zero member is true
				// for every value. Unboxing to int needs an enum whose underlying type is int.
				if ((int)items.GetValue(index) > 0)
				{
					Enum item = (Enum)items.GetValue(index);
					if (value.HasFlag(item))
					{
						names.Add(Traduction.TradWord(GetTradEnumKeyWord(item)));
					}
				}
			}

			// For a value A|B with A=1 and B=2, this gives the translation of A, then ";", then
			// the translation of B. A composite member whose bits are all set is listed as well.
			return string.Join(";", names);
		}

		public static string GetTrad(this Enum value)
		{
			// A combined or undefined value has no field of that name, so GetField returns null
			// and the method falls back to ToString().
			FieldInfo fi = value.GetType().GetField(value.ToString());
			if (fi != null)
			{
				TradKeyWordAttribute[] attrs = fi.GetCustomAttributes(typeof(TradKeyWordAttribute), false) as TradKeyWordAttribute[];
				if (attrs.Length > 0)
				{
					return Traduction.TradWord(attrs[0].Keyword);
				}
			}
			return value.ToString();
		}

		public static string GetCode(this Langue language)
		{
			FieldInfo fi = language.GetType().GetField(language.ToString());
			if (fi != null)
			{
				LanguageCodeAttribute[] attrs = fi.GetCustomAttributes(typeof(LanguageCodeAttribute), false) as LanguageCodeAttribute[];
				if (attrs.Length > 0)
				{
					// The attribute's own ToString() is returned, not one of its properties.
					return attrs[0].ToString();
				}
			}

			// A language member without a LanguageCodeAttribute is an error here, unlike the other
			// lookups, which fall back.
			throw new Exception("Code non disponible pour la langue " + language.ToString());
		}

		/// <summary>
		/// Returned Description attribute if exist otherwise ToString() method value will be returned
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string GetDescription(this Enum value)
		{
			// Unlike GetTrad, there is no null check on the field. The value must be a named
			// member, or GetField returns null and the call throws.
			DescriptionAttribute[] attribute = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
			return attribute.Length > 0 ? attribute[0].Description : value.ToString();
		}

		/// <summary>
		/// Returned DefaultValue attribute if exist otherwise ToString() method value will be returned
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static object GetDefaultValue(this Enum value)
		{
			DefaultValueAttribute[] attribute = (DefaultValueAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DefaultValueAttribute), false);
			return attribute.Length > 0 ? attribute[0].Value : value.ToString();
		}

		/// <summary>
		/// Retourne le type de lien "Etude/Produit"
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static LinkTypeKind? GetLinkTypeKind(this Enum value)
		{
			LinkTypeKind? linkTypeKind = null;
			// A member without the attribute gives null instead of a default kind, so callers must
			// handle a missing link type.
			LinkTypeKindAttribute[] attribute = (LinkTypeKindAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(LinkTypeKindAttribute), false);
			if (attribute.Length > 0)
			{
				linkTypeKind = attribute[0].Kind;
			}
			return linkTypeKind;
		}

		/// <summary>
		/// Retourne l'attribut généré dans le where de la requete 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string GetTableFieldAttribute(this Enum value)
		{
			string field = null;
			TableFieldAttribute[] attribute = (TableFieldAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(TableFieldAttribute), false);
			// A null result means the member has no TableFieldAttribute.
			if (attribute.Length == 0)
			{
				return field;
			}
			field = attribute[0].TableField;
			return field;
		}

		public static MaterialCodeType? GetMaterialCodeTypeAttribute(this Enum value)
		{
			MaterialCodeType? materialCode = null;
			MaterialCodeTypeAttribute[] attribute = (MaterialCodeTypeAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(MaterialCodeTypeAttribute), false);
			if (attribute.Length > 0)
			{
				materialCode = attribute[0].MaterialCodeType;
			}
			return materialCode;
		}

		/// <summary>
		/// Retourne la valeur à partir de la description
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="value"></param>
		/// <returns></returns>
		public static T GetEnumValueFromDescription<T>(this string value) where T : Enum
		{
			// The comparison is exact and case-sensitive. If two members share a description, the
			// first in GetValues order wins.
			foreach (T enValue in Enum.GetValues(typeof(T)))
			{
				if (enValue.GetDescription() == value)
				{
					return enValue;
				}


			}
			// An unmatched description always throws; there is no default member.
			throw new ArgumentException($"{value} was not found in enum of type '{typeof(T)}'");
		}

		/// <summary>
		/// Retourne les descriptions à partir du TEnum
		/// </summary>
		public static List<string> GetDescriptions<T>() where T : Enum
		{
			List<string> datas = new List<string>();
			foreach (var item in Enum.GetValues(typeof(T)))
			{
				datas.Add((item as Enum).GetDescription());
			}
			return datas;
		}

		#region MefStatus
		public static bool IsNull(this MefStatusFilter[] mefStatusFilters)
		{
			// An array that also holds other statuses still counts as "no filter" once it contains
			// Null.
			return mefStatusFilters == null || mefStatusFilters.Length == 0
				|| mefStatusFilters.Contains(MefStatusFilter.Null);
		}

		public static string ToStringClause(this MefStatusFilter[] mefStatusFilters)
		{
			if (IsNull(mefStatusFilters)) return string.Empty;

			// Members are written as their integer values, so filters of values 1 and 3 give
			// "1,3", ready for an SQL IN list.
			return string.Join(",", mefStatusFilters.Select((msf) 
				=> (int)msf));
		}
		#endregion

		#region Drawing Status

		/// <summary>
		/// Check if the filter is empty or contains Null
		/// </summary>
		/// <param name="drawingStatusFilters"></param>
		/// <returns></returns>
		public static bool IsNull(this DrawingStatus[] drawingStatusFilters)
		{
			// These are the same rules as the MefStatusFilter overload, applied to
			// DrawingStatus.Null.
			return drawingStatusFilters == null || drawingStatusFilters.Length == 0
				|| drawingStatusFilters.Contains(DrawingStatus.Null);
		}

		public static string ToStringClause(this DrawingStatus[] drawingStatusFilters)
		{
			if (IsNull(drawingStatusFilters)) return string.Empty;

			return string.Join(",", drawingStatusFilters.Select((msf)
				=> (int)msf));
		}

		#endregion
	}
}
