/*
 * Small holder classes each keep one or two values in public fields and expose one method that is
 * used as a predicate over StockPlate, PlateNesting, NestPart, NestdetUpdateInfo or AgiPart
 * records, or as an action that stamps a file date onto a PlateNesting. Each method reads its
 * fields directly, so they must be assigned before the method is handed out or invoked. Two
 * matchers perform their comparison through runtime-bound call sites. Each site is created on
 * first use, stored in a static field of a nested static class, and then reused by later calls.
 * The remaining static classes only declare call-site fields, which stay null until some code
 * creates them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V36
{
	internal partial class AgiExporter : AgiApplication
	{
		private sealed partial class FormatKeyHolder
		{
			/// <summary>
			/// Compares the plate's id, as text, with a value found through the importer's
			/// connection. It reads a member of the connection, indexes that result by formatKey,
			/// reads a member of the indexed item, applies == with the id string and converts the
			/// outcome to bool. Every site is built only when its static field is still null, so
			/// only the first call pays the binding cost.
			/// </summary>
			internal bool MatchesPlateFormat(StockPlate match)
			{
				if (AgiExporter.CallSiteCache4.IsFormatEnabled == null)
				{
					AgiExporter.CallSiteCache4.IsFormatEnabled = CallSite<Func<CallSite, object, bool>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(bool), typeof(AgiExporter)));
				}
				Func<CallSite, object, bool> toBool = AgiExporter.CallSiteCache4.IsFormatEnabled.Target;
				CallSite toBoolSite = AgiExporter.CallSiteCache4.IsFormatEnabled;
				if (AgiExporter.CallSiteCache4.FormatWithPrefix == null)
				{
					AgiExporter.CallSiteCache4.FormatWithPrefix = CallSite<Func<CallSite, string, object, object>>.Create(Binder.BinaryOperation(CSharpBinderFlags.None, ExpressionType.Equal, typeof(AgiExporter), new CSharpArgumentInfo[]
					{
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
					}));
				}
				Func<CallSite, string, object, object> equals = AgiExporter.CallSiteCache4.FormatWithPrefix.Target;
				CallSite equalsSite = AgiExporter.CallSiteCache4.FormatWithPrefix;
				// The id is turned into a string, so the match is textual: an id of 12 only
				// matches a value whose runtime equality with "12" holds.
				string plateId = match.Id.ToString();
				if (AgiExporter.CallSiteCache4.GetFormatDetail == null)
				{
					AgiExporter.CallSiteCache4.GetFormatDetail = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, StringTable.GetString(37103), typeof(AgiExporter), new CSharpArgumentInfo[]
					{
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
					}));
				}
				Func<CallSite, object, object> getDetail = AgiExporter.CallSiteCache4.GetFormatDetail.Target;
				CallSite getDetailSite = AgiExporter.CallSiteCache4.GetFormatDetail;
				if (AgiExporter.CallSiteCache4.SetFormatAlias == null)
				{
					// The binder built here is an index read whose key argument is bound with its
					// compile-time string type.
					AgiExporter.CallSiteCache4.SetFormatAlias = CallSite<Func<CallSite, object, string, object>>.Create(Binder.GetIndex(CSharpBinderFlags.None, typeof(AgiExporter), new CSharpArgumentInfo[]
					{
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
					}));
				}
				Func<CallSite, object, string, object> getIndex = AgiExporter.CallSiteCache4.SetFormatAlias.Target;
				CallSite getIndexSite = AgiExporter.CallSiteCache4.SetFormatAlias;
				if (AgiExporter.CallSiteCache4.GetFormatAlias == null)
				{
					// ResultIndexed marks that the member read here is immediately indexed, which
					// is how the next site uses it.
					AgiExporter.CallSiteCache4.GetFormatAlias = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.ResultIndexed, StringTable.GetString(37882), typeof(AgiExporter), new CSharpArgumentInfo[]
					{
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
					}));
				}
				// Evaluation runs from the inside out: first the member of the connection, then
				// the index by formatKey, then the detail member, then the equality.
				object formats = AgiExporter.CallSiteCache4.GetFormatAlias.Target(AgiExporter.CallSiteCache4.GetFormatAlias, this.Importer.connection);
				return toBool(toBoolSite, equals(equalsSite, plateId, getDetail(getDetailSite, getIndex(getIndexSite, formats, this.formatKey))));
			}
		}

		private sealed class FileDateAssignerJ
		{
			/// <summary>
			/// Stamps the nesting with the stored date, overwriting any earlier FileDateUTC. If
			/// agiFileDate was never assigned, it writes default(DateTime), which is
			/// DateTime.MinValue.
			/// </summary>
			internal void SetFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = this.agiFileDate;
			}

			public DateTime agiFileDate;
		}

		private sealed class NestingEqualityChecker
		{
			/// <summary>
			/// First requires FormatKey, FormatIdentifier, Key and Name to be equal. Then two
			/// nestings that each have Multiplicity 1 match only on equal Index. Two that each have
			/// Multiplicity above 1 match only on different Stage. Example: both Multiplicity 3
			/// with Stage 1 and 2 gives true, and both with Stage 2 gives false. Mixed
			/// multiplicities such as 1 and 3 fall through both branches and give false. A
			/// multiplicity of 0 also gives false.
			/// </summary>
			internal bool IsSameNesting(PlateNesting pn)
			{
				if (pn.FormatKey == this.plateNesting.FormatKey && pn.FormatIdentifier == this.plateNesting.FormatIdentifier && pn.Key == this.plateNesting.Key && pn.Name == this.plateNesting.Name)
				{
					if (pn.Multiplicity == 1 && this.plateNesting.Multiplicity == 1 && pn.Index == this.plateNesting.Index)
					{
						return true;
					}
					return pn.Multiplicity > 1 && this.plateNesting.Multiplicity > 1 && pn.Stage != this.plateNesting.Stage;
				}
				return false;
			}

			/// <summary>
			/// Uses the same four keys but ignores Multiplicity and Index, and requires a different
			/// Stage. Checking a nesting against itself therefore always gives false.
			/// </summary>
			internal bool IsSameNestingStage(PlateNesting pn)
			{
				return pn.FormatKey == this.plateNesting.FormatKey && pn.FormatIdentifier == this.plateNesting.FormatIdentifier && pn.Key == this.plateNesting.Key && pn.Name == this.plateNesting.Name && pn.Stage != this.plateNesting.Stage;
			}

			public PlateNesting plateNesting;
		}

		private sealed class NestingNameMatcherL
		{
			internal bool MatchesNestingName(PlateNesting pn)
			{
				// String == is ordinal and case-sensitive. Two null names count as equal.
				return pn.Name == this.agiNesting.Name;
			}

			public AgiFormatCatalog.AgiNesting agiNesting;
		}

		private sealed class StockPlateIdMatcher
		{
			/// <summary>
			/// Dereferences plateNesting.StockPlate, so the held nesting must have a stock plate
			/// assigned.
			/// </summary>
			internal bool MatchesStockPlateId(StockPlate sp)
			{
				return sp.Id == this.plateNesting.StockPlate.Id;
			}

			public PlateNesting plateNesting;
		}

		private sealed class FileDateWriter
		{
			/// <summary>
			/// Same stamping as the other file-date holders: an unconditional overwrite with the
			/// held value.
			/// </summary>
			internal void SetFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = this.agiFileDate;
			}

			public DateTime agiFileDate;
		}

		private sealed class NestPartKeyMatcher
		{
			/// <summary>
			/// Compares the textual form of NestdetId with partKey ordinally, so number formatting
			/// and case must agree exactly.
			/// </summary>
			internal bool MatchesPartKey(NestPart key)
			{
				return key.NestdetId.ToString() == this.partKey;
			}

			public string partKey;
		}

		private sealed class AgiPartKeyMatcher
		{
			/// <summary>
			/// Same text comparison as the previous matcher, but the key comes from the held
			/// AgiPart on each call, so it follows any later change to that part.
			/// </summary>
			internal bool MatchesAgiPartKey(NestPart match)
			{
				return match.NestdetId.ToString() == this.agiPart.Key;
			}

			public AgiFormatCatalog.AgiPart agiPart;
		}

		private sealed class FormatBinding
		{
			/// <summary>
			/// Either test is enough: a plate matches when its id text equals the format's
			/// Identifier, or when its FormatReference equals the format's Key.
			/// </summary>
			internal bool MatchesFormat(StockPlate match)
			{
				return match.Id.ToString() == this.format.Identifier || match.FormatReference == this.format.Key;
			}

			public AgiFormatCatalog.AgiFormat format;
		}

		private sealed class NestingBinding
		{
			/// <summary>
			/// Same name test as the other name matcher, against the held nesting's Name.
			/// </summary>
			internal bool MatchesNestingNameFilter(PlateNesting pn)
			{
				return pn.Name == this.agiNesting.Name;
			}

			public AgiFormatCatalog.AgiNesting agiNesting;
		}

		private sealed class FileDateHolder
		{
			internal void SetFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = this.agiFileDate;
			}

			public DateTime agiFileDate;
		}

		private sealed class NestResultContext
		{
			/// <summary>
			/// Matches an update record whose NedId, as text, equals the result's PartKey.
			/// </summary>
			internal bool MatchesNestdetId(NestdetUpdateInfo nci)
			{
				return nci.NedId.ToString() == this.nestResult.PartKey;
			}

			/// <summary>
			/// Matches a part by direct key equality with the same PartKey, which links parts and
			/// update records through one key.
			/// </summary>
			internal bool MatchesNestResultPart(AgiFormatCatalog.AgiPart p)
			{
				return p.Key == this.nestResult.PartKey;
			}

			public AgiFormatCatalog.AgiNestResult nestResult;
		}

		private sealed class FileDateRecorder
		{
			internal void SetFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = this.agiFileDate;
			}

			public DateTime agiFileDate;
		}

		private sealed class AgiNestingEntry
		{
			/// <summary>
			/// Follows the same pattern as MatchesPlateFormat. Because agiNesting is typed object,
			/// the member read binds against its actual runtime type. The result is compared with
			/// pn.Name through runtime ==, then converted to bool.
			/// </summary>
			internal bool MatchesNestingNameDynamic(PlateNesting pn)
			{
				if (AgiExporter.ap.oq == null)
				{
					AgiExporter.ap.oq = CallSite<Func<CallSite, object, bool>>.Create(Binder.Convert(CSharpBinderFlags.None, typeof(bool), typeof(AgiExporter)));
				}
				Func<CallSite, object, bool> toBool = AgiExporter.ap.oq.Target;
				CallSite toBoolSite = AgiExporter.ap.oq;
				if (AgiExporter.ap.op == null)
				{
					AgiExporter.ap.op = CallSite<Func<CallSite, string, object, object>>.Create(Binder.BinaryOperation(CSharpBinderFlags.None, ExpressionType.Equal, typeof(AgiExporter), new CSharpArgumentInfo[]
					{
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
					}));
				}
				Func<CallSite, string, object, object> equals = AgiExporter.ap.op.Target;
				CallSite equalsSite = AgiExporter.ap.op;
				// The name is read before the member site is created. This fixes the left operand,
				// which is bound with its compile-time string type.
				string name = pn.Name;
				if (AgiExporter.ap.oo == null)
				{
					AgiExporter.ap.oo = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, StringTable.GetString(37090), typeof(AgiExporter), new CSharpArgumentInfo[]
					{
						CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
					}));
				}
				return toBool(toBoolSite, equals(equalsSite, name, AgiExporter.ap.oo.Target(AgiExporter.ap.oo, this.agiNesting)));
			}

			public object agiNesting;
		}

		private sealed class AgiFileInfo2
		{
			/// <summary>
			/// Writes the held date into FileDateUTC, replacing whatever was there.
			/// </summary>
			internal void SetFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = this.agiFileDate;
			}

			public DateTime agiFileDate;
		}

		private sealed class AgiFileDateStamper
		{
			internal void SetFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = this.agiFileDate;
			}

			public DateTime agiFileDate;
		}

		private sealed class FormatIdMap
		{
			/// <summary>
			/// Maps an old format id to its new id. It sits in its own holder so that several
			/// matchers can share one dictionary.
			/// </summary>
			public Dictionary<int, int> newFormatsIds;
		}

		private sealed class OldFormatIdMatcher
		{
			/// <summary>
			/// Looks up the new id for oldId and compares it with the plate id. The dictionary
			/// indexer throws KeyNotFoundException when oldId has no entry, so every old id used
			/// here must be in the map.
			/// </summary>
			internal bool MatchesOldId(StockPlate sp)
			{
				return sp.Id == this.FormatIdMap.newFormatsIds[this.oldId];
			}

			public int oldId;

			public FormatIdMap FormatIdMap;

			public Func<StockPlate, bool> Predicate;
		}

		private sealed class FileDateSetter
		{
			/// <summary>
			/// Another date stamper with the same unconditional overwrite of FileDateUTC.
			/// </summary>
			internal void SetFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = this.agiFileDate;
			}

			public DateTime agiFileDate;
		}

		/// <summary>
		/// Each field caches one bound call site. It is null until created and then shared by every
		/// instance of the exporter.
		/// </summary>
		private static class CallSiteCache
		{
			public static CallSite<Action<CallSite, object, string, double, string>> WriteCellValue;

			public static CallSite<Func<CallSite, object, object>> GetCellProperty;

			public static CallSite<Action<CallSite, AgiExporter, object>> SetPlateProperty;

			public static CallSite<Func<CallSite, object, object>> GetPlateProperty;

			public static CallSite<Action<CallSite, AgiExporter, object, List<NestPart>, int>> AddNestParts;

			public static CallSite<Func<CallSite, object, object>> GetNestParts;

			public static CallSite<Action<CallSite, AgiExporter, object>> SetNestingFlag;

			public static CallSite<Func<CallSite, object, object>> GetStockPlates;

			public static CallSite<Action<CallSite, AgiExporter, object, List<StockPlate>>> AddStockPlates;

			public static CallSite<Func<CallSite, object, object>> GetPlateList;

			public static CallSite<Action<CallSite, AgiExporter, object>> SetPlateOwner;

			public static CallSite<Func<CallSite, object, object>> GetPlateOwner;

			public static CallSite<Action<CallSite, AgiExporter, object>> SetNestingOwner;

			public static CallSite<Func<CallSite, object, object>> GetNestingList;

			public static CallSite<Action<CallSite, AgiExporter, object, List<PlateNesting>, int, MaterialCodeType, Profile_Category>> AddPlateNestings;

			public static CallSite<Action<CallSite, object, double, double, double, int>> SetDimensions;

			public static CallSite<Func<CallSite, object, string, object>> GetPlateNumber;
		}

		/// <summary>
		/// Call-site slots keyed by operation. The delegate type of each one fixes the argument
		/// types its binder must accept.
		/// </summary>
		private static class CallSiteCache2
		{
			public static CallSite<Action<CallSite, object, string, double, string>> WriteLabel;

			public static CallSite<Action<CallSite, object, double, double, double, int>> SetSizes;

			public static CallSite<Func<CallSite, object, object>> GetSizeValue;

			public static CallSite<Action<CallSite, AgiExporter, object>> SetOwnerValue;
		}

		/// <summary>
		/// These slots carry typed results such as string, IEnumerable and catalog types, so their
		/// sites perform the conversion to those types.
		/// </summary>
		private static class CallSiteCache3
		{
			public static CallSite<Func<CallSite, object, AgiFormatCatalog.AgiRinModel>> GetRin;

			public static CallSite<Func<CallSite, AgiExporter, object, AgiFormatCatalog.AgiPartSet, object>> SetPartSet;

			public static CallSite<Func<CallSite, object, string>> GetIdentifierText;

			public static CallSite<Func<CallSite, object, object>> GetFormatObject;

			public static CallSite<Func<CallSite, object, IEnumerable>> GetEnumerable;

			public static CallSite<Func<CallSite, object, AgiFormatCatalog.AgiFormat>> GetFormat;

			public static CallSite<Func<CallSite, object, object>> GetValueA;

			public static CallSite<Action<CallSite, AgiExporter, object, List<StockPlate>>> AddStockPlatesBatch;

			public static CallSite<Func<CallSite, object, object>> GetNestingBatch;

			public static CallSite<Action<CallSite, AgiExporter, object, List<PlateNesting>, int, MaterialCodeType, Profile_Category>> AddNestingsWithCodes;

			public static CallSite<Func<CallSite, object, object>> GetNestingValue;

			public static CallSite<Action<CallSite, AgiExporter, object, List<PlateNesting>>> AddNestings;
		}

		/// <summary>
		/// Slots for binary operations, truth tests and actions, declared with fixed delegate
		/// signatures.
		/// </summary>
		private static class BinderCallSiteStore
		{
			public static CallSite<Func<CallSite, object, object, object>> InvokeBinaryOperation;

			public static CallSite<Func<CallSite, object, bool>> TestConvert;

			public static CallSite<Action<CallSite, object>> ReleaseSite;

			public static CallSite<Action<CallSite, Type, object>> DefineType;
		}

		/// <summary>
		/// Like the slots above, each field holds one bound site once it has been created.
		/// </summary>
		private static class EnumerableCallSiteStore
		{
			public static CallSite<Func<CallSite, object, object, object>> InvokeBinaryOperation2;

			public static CallSite<Func<CallSite, object, bool>> TestTruth;

			public static CallSite<Func<CallSite, object, object>> GetTarget;

			public static CallSite<Func<CallSite, object, IEnumerable>> GetEnumerableSite;
		}
	}
}
