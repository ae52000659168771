/*
 * Serializable settings for the bar export: length unit, output format, CSV separator and a
 * bindable list of material codes. The options form binds the unit picker, separator box and grid
 * to these properties. Unit and separator start from Param values, and the format starts as CSV.
 * Setting CSVSeparator also updates a static copy that all instances share.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Job.Selrarex.Exp1.Export
{
	[Serializable()]
	public class ExportOptions : Jalvavel.Processes.Api.Model.Link.LinkOptions
	{
		// Champs privés
		private Unite unit = Param.Unite;
		private ValvoNia.Base.InterfaceFileFormat format = ValvoNia.Base.InterfaceFileFormat.CSV; 
		private string csvSeparator= Param.CSVSeparator;
        /// <summary>
        /// Created empty by the constructor, so the grid binding has a list even before any rows
        /// are added.
        /// </summary>
        private SortableBindingList<MaterialCodeInfo> materialCodeInfoList;
		public const string DefaultStockValue = "Pla k.r.kone R-A";
		
		/// <summary>
		/// Static, so it holds the value from the last CSVSeparator assignment on any instance, or
		/// the Param default if none has been made.
		/// </summary>
		internal static string CurrentCSVSeparator = Param.CSVSeparator; //'defaut=";" 

		// utilisé dans la fenetre d'option pour le sens des champs
		[System.Xml.Serialization.XmlIgnore]
		internal readonly List<string> FieldsNames = new List<string>(new string[] { NormeLin.Plm.GED.GED_Factory.RepertoireLot, NormeLin.Plm.GED.GED_Factory.RepertoireDoc, NormeLin.Plm.GED.GED_Factory.RepertoireArchive, NormeLin.Work.PlmInitialization.Ima_Factory.RepertoireScan});

		public ExportOptions()
		{
			materialCodeInfoList = new SortableBindingList<MaterialCodeInfo>();
		}

		// Propriétés
		public Unite Unit
		{
			get
			{
				return this.unit;
			}

			set
			{
				this.unit = value;
			}
		}

		public ValvoNia.Base.InterfaceFileFormat Format
		{
			get { return format; }
			set { format = value; }
		}

		public string CSVSeparator
		{
			get
			{
				return this.csvSeparator;
			}

			set
			{
				this.csvSeparator = value;
				// Keeps the shared static copy in step with this instance's separator.
				CurrentCSVSeparator = value;
			}
		}

		public SortableBindingList<MaterialCodeInfo> MaterialCodeInfoList
		{
			get
			{
				return materialCodeInfoList;
			}

			set
			{
				materialCodeInfoList = value;
			}
		}
	}
}
