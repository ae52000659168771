/*
 * Lists every ModuleFunctionForStartup value as a selection entry, and reads a
 * ModuleFunctionForced attribute from an enum member to tell whether it is marked forced.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Base.TradCombos
{
	public class StartupModuleType : TradComboListItem
	{
		public StartupModuleType()
		{
		}
	}

	public class StartupModuleTypeCollection : TradComboList<StartupModuleType>
	{
		public static StartupModuleTypeCollection GetAll(Dictionary<int, string> labelTraductionDic)
		{
			StartupModuleTypeCollection all = new StartupModuleTypeCollection();

			// Sorting by integer makes list order independent of declaration order; a value absent
			// from the non-null dictionary falls back to its enum name.
			foreach (ModuleFunctionForStartup e in ((ModuleFunctionForStartup[])Enum.GetValues(typeof(ModuleFunctionForStartup))).OrderBy(e => (int)e))
				all.AddNewItem((int) e, labelTraductionDic.ContainsKey((int) e) ? labelTraductionDic[(int) e] : e.ToString());

			return all;
		}
	}

	public class ModuleFunctionForced : Attribute
	{
		private bool _isModuleFunctionForced;
		public bool IsModuleForced { get { return _isModuleFunctionForced; } }

		public ModuleFunctionForced(bool IsModuleForced)
		{
			_isModuleFunctionForced = IsModuleForced;
		}
	}

	public static class ModuleFunctionForcedHelper
	{
		public static T GetAttribute<T>(this Enum enumVal) where T : Attribute
		{
			// The member is found by its ToString name and only the first match is read, inherited
			// attributes excluded; null means none is declared.
			var memInfo = enumVal.GetType().GetMember(enumVal.ToString());
			var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);
			return (attributes.Length > 0)
				? (T)attributes[0]
				: null;
		}
		public static bool IsModuleFunctionForced(this Enum enumValue)
		{
			var attributeIsValid = enumValue.GetAttribute<ModuleFunctionForced>();
			// A missing attribute and one built with false both give false.
			return (attributeIsValid != null) && attributeIsValid.IsModuleForced;
		}
	}
}
