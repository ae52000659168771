/*
 * Describes one change to an item identified by Level, ID and IDParent, with Remove and NeedExport
 * flags and a list of property changes built through AddPropertyUpdate. Each call appends a new
 * PropertyData entry, so repeated calls with the same property name add duplicates rather than
 * replacing the earlier entry.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;

namespace NormeLin.Base.EventClass
{
	public class UpdateData
	{
		#region Private
		private ValvoNia.Base.Enums.Level level;

		private Int32 iD;

		private Int32 iDParent;

		private Boolean remove;

		private Boolean needExport;

		private List<PropertyData> bradavanProperty;
		#endregion

		#region Accessor
		public ValvoNia.Base.Enums.Level Level
		{
			get => level;
			set => level = value;
		}

		public Int32 ID
		{
			get => iD;
			set => iD = value;
		}

		public Int32 IDParent
		{
			get => iDParent;
			set => iDParent = value;
		}

		public Boolean Remove
		{
			get => remove;
			set => remove = value;
		}

		public Boolean NeedExport
		{
			get => needExport;
			set => needExport = value;
		}

		public List<PropertyData> BradavanProperty
		{
			get => bradavanProperty;
			set => bradavanProperty = value;
		}
		#endregion

		public UpdateData()
		{

		}

		public void AddPropertyUpdate(String property, Object value)
		{
			// Creates the list lazily, so an update with no property changes keeps BradavanProperty
			// null.
			if (bradavanProperty == null) bradavanProperty = new List<PropertyData>();
			bradavanProperty.Add(new PropertyData(property, value));
		}

		/// <summary>
		/// Same as the two-argument overload but also keeps the previous value; both overloads
		/// append to the same list, so entries with and without an old value can be mixed.
		/// </summary>
		public void AddPropertyUpdate(String property, Object value, Object oldvalue)
		{
			if (bradavanProperty == null) bradavanProperty = new List<PropertyData>();
			bradavanProperty.Add(new PropertyData(property, value, oldvalue));
		}

	}
}
