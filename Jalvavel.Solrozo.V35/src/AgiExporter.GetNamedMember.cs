/*
 * Reads members by name at run time through the C# dynamic binder, and supplies small holder
 * classes whose methods test or update plate nestings, stock plates and nest parts. GetNamedMember
 * keeps one call site per pair of numeric name key and binder flags in a static concurrent
 * dictionary, so ResourceVault resolves each name only when its site is first made. Each holder
 * keeps its inputs in public fields, which must be set before its method runs. The matchers
 * compare identifiers as text, and the date holders write one timestamp into FileDateUTC of each
 * nesting given.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using AgiModels;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V35
{
	internal partial class AgiExporter : AgiApplication
	{
		/// <summary>
		/// Static, so every instance and thread shares the cache; the key includes the flags
		/// because a site is bound to both the member name and the binder flags.
		/// </summary>
		private static readonly ConcurrentDictionary<Tuple<int, CSharpBinderFlags>, CallSite<Func<CallSite, object, object>>> memberSites = new ConcurrentDictionary<Tuple<int, CSharpBinderFlags>, CallSite<Func<CallSite, object, object>>>();

		private static dynamic GetNamedMember(object target, int nameKey, CSharpBinderFlags flags = CSharpBinderFlags.None)
		{
			// GetOrAdd may run the factory more than once when threads race, but only one site is
			// stored. The site binds a member get with AgiExporter as its context type.
			CallSite<Func<CallSite, object, object>> site = memberSites.GetOrAdd(Tuple.Create(nameKey, flags), key => CallSite<Func<CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.GetMember(key.Item2, ResourceVault.LookupString(key.Item1), typeof(AgiExporter), new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) })));
			// The site binds on the target's run-time type at the first call and reuses that
			// binding for later calls with the same type.
			return site.Target(site, target);
		}

		private sealed class FormatKeyMatcher
		{
			public string formatKey;
			public AgiExporter importer;

			/// <summary>
			/// Gets an indexed member of the connection, indexes it by formatKey, reads a member of
			/// that entry and compares it dynamically with the plate Id as text.
			/// </summary>
			internal bool MatchStockPlateByFormat(StockPlate match) => match.Id.ToString() == (dynamic)GetNamedMember((object)GetNamedMember((object)importer.connection, 35563, CSharpBinderFlags.ResultIndexed)[formatKey], 35780);
		}

		private sealed class FileDateAssigner
		{
			public DateTime agiFileDate;

			internal void AssignFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = agiFileDate;
			}
		}

		private sealed class NestingEqualityChecker
		{
			public PlateNesting plateNesting;

			/// <summary>
			/// Example: two nestings with Multiplicity 1 match only if their Index is equal; two
			/// with Multiplicity above 1 match only if their Stage differs; a single and a multiple
			/// nesting never match.
			/// </summary>
			internal bool IsSameNesting(PlateNesting pn) => pn.FormatKey == plateNesting.FormatKey && pn.FormatIdentifier == plateNesting.FormatIdentifier && pn.Key == plateNesting.Key && pn.Name == plateNesting.Name && ((pn.Multiplicity == 1 && plateNesting.Multiplicity == 1 && pn.Index == plateNesting.Index) || (pn.Multiplicity > 1 && plateNesting.Multiplicity > 1 && pn.Stage != plateNesting.Stage));

			/// <summary>
			/// Ignores multiplicity and index, and needs a different Stage.
			/// </summary>
			internal bool IsSameNestingStage(PlateNesting pn) => pn.FormatKey == plateNesting.FormatKey && pn.FormatIdentifier == plateNesting.FormatIdentifier && pn.Key == plateNesting.Key && pn.Name == plateNesting.Name && pn.Stage != plateNesting.Stage;
		}

		private sealed class NestingItem
		{
			public AgiNesting agiNesting;

			internal bool MatchNestingName(PlateNesting pn) => pn.Name == agiNesting.Name;
		}

		private sealed class PlateItem
		{
			public PlateNesting plateNesting;

			/// <summary>
			/// plateNesting.StockPlate must be non-null.
			/// </summary>
			internal bool MatchStockPlateOfNesting(StockPlate sp) => sp.Id == plateNesting.StockPlate.Id;
		}

		private sealed class FileDateUpdater
		{
			public DateTime agiFileDate;

			internal void UpdateFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = agiFileDate;
			}
		}

		private sealed class NestPartKeyMatcher
		{
			public string partKey;

			internal bool MatchNestPartKey(NestPart key) => key.NestdetId.ToString() == partKey;
		}

		private sealed class NestPartByAgiKeyMatcher
		{
			public AgiPart agiPart;

			internal bool MatchNestPartByAgiKey(NestPart match) => match.NestdetId.ToString() == agiPart.Key;
		}

		private sealed class StockPlateFormatMatcher
		{
			public AgiFormat format;

			/// <summary>
			/// A plate matches on either test: its Id text equals Identifier, or its
			/// FormatReference equals Key.
			/// </summary>
			internal bool MatchStockPlateFormat(StockPlate match) => match.Id.ToString() == format.Identifier || match.FormatReference == format.Key;
		}

		private sealed class PlateNestingNameMatcher
		{
			public AgiNesting agiNesting;

			internal bool MatchPlateNestingName(PlateNesting pn) => pn.Name == agiNesting.Name;
		}

		private sealed class FileDateStamper2
		{
			public DateTime agiFileDate;

			internal void StampFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = agiFileDate;
			}
		}

		private sealed class NestResultHolder
		{
			public object nestResult;

			/// <summary>
			/// The equality is resolved dynamically against whatever the member read returns.
			/// </summary>
			internal bool MatchNestResultUpdate(NestdetUpdateInfo nci) => nci.NedId.ToString() == (dynamic)GetNamedMember(nestResult, 35593);

			internal bool MatchNestResultPart(AgiPart p) => p.Key == (dynamic)GetNamedMember(nestResult, 35030);
		}

		private sealed class FileDateWriter
		{
			public DateTime agiFileDate;

			internal void WriteFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = agiFileDate;
			}
		}

		private sealed class PlateNameMatcher
		{
			public object agiNesting;

			internal bool MatchPlateName(PlateNesting pn) => pn.Name == (dynamic)GetNamedMember(agiNesting, 35828);
		}

		private sealed class FileDateApplier
		{
			public DateTime agiFileDate;

			internal void ApplyFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = agiFileDate;
			}
		}

		private sealed class FileDateSetter
		{
			public DateTime agiFileDate;

			internal void SetFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = agiFileDate;
			}
		}

		private sealed class FormatIdMap
		{
			public Dictionary<int, int> newFormatsIds;
		}

		private sealed class FormatIdRemapper
		{
			public int oldId;
			public FormatIdMap formatMap;
			public Func<StockPlate, bool> matchPredicate;

			/// <summary>
			/// oldId must be a key of newFormatsIds, or the indexer throws KeyNotFoundException.
			/// </summary>
			internal bool MatchRemappedFormat(StockPlate sp) => sp.Id == formatMap.newFormatsIds[oldId];
		}

		private sealed class FileDateRecorder
		{
			public DateTime agiFileDate;

			internal void RecordFileDate(PlateNesting elt)
			{
				elt.FileDateUTC = agiFileDate;
			}
		}
	}
}
