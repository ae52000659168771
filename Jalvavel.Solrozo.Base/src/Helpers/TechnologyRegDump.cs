using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Solrozo.Base.Helpers
{
    /// <inheritdoc />
    /// <summary>
    /// Stores kif application technology setup values
    /// </summary>
    [DebuggerDisplay("Index={this.TechnoIndex}, Key={this.ActcutRscTechnoKey}, Name={this.TechnoName}")]
	public class TechnologyRegDump : IEquatable<TechnologyRegDump>
	{
		private string _default;
		private string _actcutRscTechnoKey;
		private string _desktopType;
		private string _position;
		private string _technoIndex;
		private string _technoBmp;
		private string _technoContext;
		private string _technoName;
		private string _technoUniqueIdentifier;
		/// <summary>
		/// Each dictionary is created in the constructor, so a new instance never has a null
		/// collection unless a setter assigns one.
		/// </summary>
		private Dictionary<string, string> _applications;
		private Dictionary<string, string> _defaultOffcut;
		private Dictionary<string, string> _defaultPart;
		private Dictionary<string, string> _defaultRin;
		private Dictionary<string, string> _defaultSheet;
		private Dictionary<string, string> _parameterSetting;

		/// <summary>
		/// Technology Default value
		/// </summary>
		public string __Default
		{
			get => _default;
			set => _default = value;
		}

		/// <summary>
		/// Rernchitecture Key
		/// </summary>
		public string ActcutRscTechnoKey
		{
			get => _actcutRscTechnoKey;
			set => _actcutRscTechnoKey = value;
		}

		/// <summary>
		/// DesktopType
		/// </summary>
		public string DesktopType
		{
			get => _desktopType;
			set => _desktopType = value;
		}

		/// <summary>
		/// Position
		/// </summary>
		public string Position
		{
			get => _position;
			set => _position = value;
		}

		/// <summary>
		/// TechnoIndex
		/// </summary>
		public string TechnoIndex
		{
			get => _technoIndex;
			set => _technoIndex = value;
		}

		/// <summary>
		/// TechnoBmp
		/// </summary>
		public string TechnoBmp
		{
			get => _technoBmp;
			set => _technoBmp = value;
		}

		/// <summary>
		/// TechnoContext
		/// </summary>
		public string TechnoContext
		{
			get => _technoContext;
			set => _technoContext = value;
		}

		/// <summary>
		/// TechnoName
		/// </summary>
		public string TechnoName
		{
			get => _technoName;
			set => _technoName = value;
		}

		/// <summary>
		/// TechnoUniqueIdentifier
		/// </summary>
		public string TechnoUniqueIdentifier
		{
			get => _technoUniqueIdentifier;
			set => _technoUniqueIdentifier = value;
		}

		/// <summary>
		/// Setting name/value pairs for used applications within this technology
		/// </summary>
		public Dictionary<string, string> Applications
		{
			get => _applications;
			set => _applications = value;
		}

		/// <summary>
		/// Setting name/value pairs used for offcut settings for setups within this technology - won't be in application setup
		/// </summary>
		public Dictionary<string, string> DefaultOffcut
		{
			get => _defaultOffcut;
			set => _defaultOffcut = value;
		}

		/// <summary>
		/// Setting name/value pairs used for parts settings for setups within this technology - won't be in application setup
		/// </summary>
		public Dictionary<string, string> DefaultPart
		{
			get => _defaultPart;
			set => _defaultPart = value;
		}

		/// <summary>
		/// Setting name/value pairs used for rin settings for setups within this technology - won't be in application setup
		/// </summary>
		public Dictionary<string, string> DefaultRin
		{
			get => _defaultRin;
			set => _defaultRin = value;
		}

		/// <summary>
		/// Setting name/value pairs used for sheet settings for setups within this technology - won't be in application setup
		/// </summary>
		public Dictionary<string, string> DefaultSheet
		{
			get => _defaultSheet;
			set => _defaultSheet = value;
		}

		/// <summary>
		/// Setting name/value pairs used for parameters settings for setups within this technology - won't be in application setup
		/// </summary>
		public Dictionary<string, string> ParameterSetting
		{
			get => _parameterSetting;
			set => _parameterSetting = value;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public TechnologyRegDump()
		{
			// Default values for a new setup; callers overwrite what they need before writing to
			// the registry.
			__Default = @"Remen - Slice and Dice";

			DesktopType = @"DESKTOP_SDAPTV";
			Position = @"DESKTOP_NONSDAPTV";
			// TechnoName starts empty rather than null, so two fresh instances compare equal and
			// get the same hash.
			TechnoName = "";

			TechnoContext = @"BASE";
			Applications = new Dictionary<string, string>();
			DefaultOffcut = new Dictionary<string, string>();

			DefaultPart = new Dictionary<string, string>();
			DefaultRin = new Dictionary<string, string>();
			DefaultSheet = new Dictionary<string, string>();

			ParameterSetting = new Dictionary<string, string>();
			// Dictionary.Add throws on a duplicate key, so every key added here must be distinct
			// or construction fails.
			Applications.Add(EncodedStrings.Get(29490), @"DESKTOP_NONSDAPTV");
			Applications.Add(EncodedStrings.Get(29451), @"DESKTOP_NONSDAPTV");

			Applications.Add(EncodedStrings.Get(31951), @"DESKTOP_NONSDAPTV");
			Applications.Add(EncodedStrings.Get(31785), @"DESKTOP_NONSDAPTV");
			Applications.Add(EncodedStrings.Get(31764), @"DESKTOP_NONSDAPTV");

			Applications.Add(EncodedStrings.Get(29612), @"DESKTOP_NONSDAPTV");
			Applications.Add(EncodedStrings.Get(29626), @"DESKTOP_NONSDAPTV");
			Applications.Add(EncodedStrings.Get(29568), @"DESKTOP_NONSDAPTV");

			Applications.Add(EncodedStrings.Get(29643), @"DESKTOP_NONSDAPTV");
			Applications.Add(EncodedStrings.Get(29662), @"DESKTOP_NONSDAPTV");
			Applications.Add(EncodedStrings.Get(29484), @"DESKTOP_NONSDAPTV");

			Applications.Add(EncodedStrings.Get(32633), @"DESKTOP_NONSDAPTV");
			Applications.Add(EncodedStrings.Get(32579), @"DESKTOP_NONSDAPTV");
			Applications.Add(EncodedStrings.Get(32589), @"DESKTOP_NONSDAPTV");

			Applications.Add(EncodedStrings.Get(30873), @"DESKTOP_NONSDAPTV");
			Applications.Add(EncodedStrings.Get(30945), @"DESKTOP_NONSDAPTV");
			Applications.Add(EncodedStrings.Get(30768), @"DESKTOP_NONSDAPTV");

			Applications.Add(EncodedStrings.Get(29258), @"DESKTOP_NONSDAPTV");
			Applications.Add(EncodedStrings.Get(29265), @"DESKTOP_NONSDAPTV");
			Applications.Add(EncodedStrings.Get(29606), @"DESKTOP_NONSDAPTV");

			// An empty string is a stored value, different from a missing key.
			DefaultOffcut.Add(@"DeleteLimits", "");
			DefaultOffcut.Add(@"Drafter", @"DESKTOP_NONSDAPTV");
			DefaultOffcut.Add(@"Sortation", @"DESKTOP_SDAPTV");

			DefaultPart.Add(EncodedStrings.Get(29241), @"DESKTOP_SDAPTV");
			DefaultPart.Add(EncodedStrings.Get(29209), @"DESKTOP_SDAPTV");
			DefaultPart.Add(EncodedStrings.Get(29308), "");

			DefaultPart.Add(@"CopyOrReplaceStack", "");
			DefaultPart.Add(@"CuttingWithHighPrecision", @"DESKTOP_SDAPTV");
			DefaultPart.Add(@"DrawPartToPlace", @"DESKTOP_SDAPTV");

			DefaultPart.Add(EncodedStrings.Get(29327), @"DESKTOP_NONSDAPTV");
			DefaultPart.Add(EncodedStrings.Get(29419), @"DESKTOP_SDAPTV");
			DefaultRin.Add(EncodedStrings.Get(29339), @"DESKTOP_SDAPTV");

			DefaultRin.Add(@"ForceCutAmount", "");
			DefaultRin.Add(@"PalletSequence", @"IDPARTIT");
			DefaultSheet.Add(@"DrawSingleSheetLabel", "");

			DefaultSheet.Add(EncodedStrings.Get(29383), EncodedStrings.Get(29394));
			DefaultSheet.Add(EncodedStrings.Get(29224), @"DESKTOP_NONSDAPTV");
			DefaultSheet.Add(EncodedStrings.Get(29407), @"DESKTOP_SDAPTV");

			DefaultSheet.Add(EncodedStrings.Get(29576), EncodedStrings.Get(29669));
			ParameterSetting.Add(EncodedStrings.Get(29638), EncodedStrings.Get(29647));
			ParameterSetting.Add(EncodedStrings.Get(29678), EncodedStrings.Get(29690));
		}

		/// <summary>
		/// Determines the Reg Keyname based on Type and Index
		/// </summary>
		/// <returns></returns>
		public string GetRegKeyName()
		{
			// The key path depends on TechnoIndex, which the constructor leaves null; with a null
			// index the path ends in a bare backslash.
			return $@"\{EncodedStrings.Get(31331)}\{TechnoIndex}";
		}

		/// <summary>
		/// Object comparer
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(TechnologyRegDump other)
		{
			return this == other;
		}

		public override bool Equals(object other)
		{
			// Uses the == operator below, so the rule matches Equals(TechnologyRegDump); a null
			// argument fails the type test and gives false.
			return other is TechnologyRegDump && this == (TechnologyRegDump)other;
		}

		/// <summary>
		/// Hash comes from the name without regard to case, so names equal under ==, such as
		/// "Laser" and "LASER", land in the same bucket. GetHashCode throws when TechnoName is
		/// null.
		/// </summary>
		public override int GetHashCode()
		{
			return StringComparer.CurrentCultureIgnoreCase.GetHashCode(_technoName);
		}

		/// <summary>
		/// Comparer
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public static bool operator ==(TechnologyRegDump left, TechnologyRegDump right)
		{
			// Two nulls are equal and one null is unequal, so comparing against null is safe on
			// either side.
			if ((object)left == null && (object)right == null) return true;
			if ((object)left == null) return false;
			if ((object)right == null) return false;
			// String.Compare with ignoreCase uses the current culture, so the result for a given
			// pair of names can change with the thread culture.
			return String.Compare(left.TechnoName, right.TechnoName, true) == 0;
		}

		/// <summary>
		/// Comparer
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public static bool operator !=(TechnologyRegDump left, TechnologyRegDump right)
		{
			// Defined as the negation of == so the two operators can never disagree.
			return !(left == right);
		}
	}
}
