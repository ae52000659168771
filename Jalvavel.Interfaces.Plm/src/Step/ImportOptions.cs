/*
 * Serializable import options that add STEP sub-options, a manual validation flag, a unit and a
 * list of user property mappings to the base link import options. The constructor creates empty
 * sub-options and an empty mapping list. Clone rebuilds each of these fields for the new instance.
 */
using System;
using System.Xml.Serialization;

using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Step;
using ValvoNia.Base.Collections;

namespace Jalvavel.Interfaces.Plm.Step
{
	[Serializable]
	public class ImportOptions : LinkImportFilesOptions
	{
		private StepImportOptions stepOptions;
		private bool manualValidation;
		private SortableBindingList<UserPropertyMapping> userAttributesProperties;
		public bool ManualValidation
		{
			get
			{
				return manualValidation;
			}
			set
			{
				manualValidation=value;
			}
		}
		public StepImportOptions StepOptions
		{
			get
			{
				return stepOptions;
			}
			set
			{
				stepOptions=value;
			}
		}
		/// <summary>
		/// Always false for this import.
		/// </summary>
		public override bool CanDeleteImportedFiles
		{
			get
			{
				return false;
			}
		}
		public Unite Unit
		{
			get
			{
				return unit;
			}
			set
			{
				unit=value;
			}
		}
		public SortableBindingList<UserPropertyMapping> UserAttributesProperties
		{
			get
			{
				return userAttributesProperties;
			}
			set
			{
				userAttributesProperties=value;
			}
		}
		public ImportOptions()
		{
			stepOptions=new StepImportOptions();
			manualValidation=false;
			userAttributesProperties=new SortableBindingList<UserPropertyMapping>();
		}
		public override object Clone()
		{
			ImportOptions clone=new ImportOptions();
			clone.Unit=unit;
			// The as cast yields null if the STEP options' Clone returns some other type.
			clone.StepOptions=stepOptions.Clone() as StepImportOptions;
			clone.UserAttributesProperties=new SortableBindingList<UserPropertyMapping>();
			clone.ManualValidation=manualValidation;
			// The clone gets its own list holding the same entries, so adding or removing mappings
			// in one list leaves the other unchanged.
			foreach(UserPropertyMapping mapping in userAttributesProperties)
			{
				clone.UserAttributesProperties.Add(mapping);
			}
			return clone;
		}
		/// <summary>
		/// The field initializer reads Param.Unite each time an instance is constructed, and Clone
		/// then overwrites it with the source's unit.
		/// </summary>
		private Unite unit=Param.Unite;
	}
}
