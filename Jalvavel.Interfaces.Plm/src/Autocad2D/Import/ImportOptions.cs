/*
 * Holds the settings of a 2D AutoCAD import. Most properties pass straight through to one inner
 * AutocadImportOptions object. The parameterless constructor creates that object, so every
 * pass-through has a target, including those XmlSerializer sets on load. Selection colour, scale,
 * analysis flag and profile precision live in their own fields. LoadHeader fills the header table
 * with default rows and is run by the constructor and by the dialog's reset button, while Unit is
 * kept applied to every drilling target.
 */
using System;
using Jalvavel.Processes.Api.Model;
using System.Xml.Serialization;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Autocad;
using System.Drawing;
using ValvoNia.Cn;

namespace Jalvavel.Interfaces.Plm.Autocad2D.Import
{
	[Serializable()]
	public class ImportOptions : ElnoRa.Link.LinkImportFilesOptions
	{
		/// <summary>
		/// Always false, so this option set never reports that imported files may be deleted.
		/// </summary>
		public override bool CanDeleteImportedFiles
		{
			get
			{
				return false;
			}
		}
			
		/// <summary>
		/// Initialised from Param.Unite when the object is built; the copy constructor overwrites
		/// it from the source.
		/// </summary>
		Unite unit = Param.Unite;
		public Unite Unit
		{
			get { return unit; }
			set
			{
				unit = value;
				
				// Pushes the new unit into the Target of each drilling, so drilling targets follow
				// this setting; a null drilling list is skipped.
				if(this.autocadImportOptions.Drillings!=null)
					foreach (var item in this.autocadImportOptions.Drillings)
						item.Target.Unit =  value;
				
			}
		}
		
		ValvoNia.Cad.Autocad.AutocadImportOptions autocadImportOptions;
		/// <summary>
		/// Excluded from XML, as is HeaderOptions; their serializable parts are written through the
		/// pass-through properties HeaderTable, Toolings, Drillings and HeaderBlocName.
		/// </summary>
		[XmlIgnore]
		public AutocadImportOptions AutocadImportOptions
		{
			get { return autocadImportOptions; }
			set { autocadImportOptions = value; }
		}
		
		public HeaderTable HeaderTable
		{
			get { return autocadImportOptions.HeaderOptions.HeaderTable; }
			set { autocadImportOptions.HeaderOptions.HeaderTable = value; }
		}
		
		
		
		
		[XmlIgnore]
		public ValvoNia.Cad.Autocad.HeaderOptions HeaderOptions
		{
			get { return autocadImportOptions.HeaderOptions; }
			set { autocadImportOptions.HeaderOptions = value; }
		}
		
		public ValvoNia.Base.Collections.SortableBindingList<ToolingOption> Toolings
		{
			get { return autocadImportOptions.Toolings; }
			set { autocadImportOptions.Toolings = value; }
		}
		
		public ValvoNia.Base.Collections.SortableBindingList<DrillingOptions> Drillings
		{
			get { return autocadImportOptions.Drillings; }
			set
			{
				autocadImportOptions.Drillings = value;
				
				// A newly assigned list gets the current unit. This keeps the drillings in step
				// whichever of Unit and Drillings is set last, for example in either property
				// order during deserialization.
				if(this.autocadImportOptions.Drillings!=null)
					foreach (var item in this.autocadImportOptions.Drillings)
						item.Target.Unit =  unit;
			}
		}

		public string HeaderBlocName
		{
			get { return autocadImportOptions.HeaderOptions.HeaderBlocName; }
			set { autocadImportOptions.HeaderOptions.HeaderBlocName = value;}
		}
		
		
		bool alwaysShowFormImport;
		public bool AlwaysShowFormImport
		{
			get { return alwaysShowFormImport; }
			set { alwaysShowFormImport = value; }
		}
		
		/// <summary>
		/// Maps to WriteCam3D on the inner options.
		/// </summary>
		public bool WriteDebugFile
		{
			get { return autocadImportOptions.WriteCam3D; }
			set { autocadImportOptions.WriteCam3D = value; }
		}
		
		public double NurbsLength
		{
			get { return autocadImportOptions.NurbsLength; }
			set 
			{
				// The comparison only skips writing an equal value; the stored result is the same
				// as a plain assignment, as in the similar setters below.
				if(value!=autocadImportOptions.NurbsLength)
				{
					autocadImportOptions.NurbsLength = value;
				}
			}
		}
		
		public double Precision
		{
			get { return autocadImportOptions.Precision; }
			set 
			{
				if(value!=autocadImportOptions.Precision)
				{
					autocadImportOptions.Precision = value;
				}
			}
		}
		
		
		int selectionColor;
		public int SelectionColor
		{
			get { return selectionColor; }
			set 
			{
				if (selectionColor != value)
				{
					selectionColor = value;
				}
			}
		}
		
		int selectionSizeFactor;
		public int SelectionSizeFactor
		{
			get { return selectionSizeFactor; }
			set 
			{
				if (selectionSizeFactor != value)
				{
					selectionSizeFactor = value;
				}
			}
		}

		
		public bool ManageOpenedOutlines
		{
			get{ return autocadImportOptions.ManageOpenedOutlines; }
			set
			{
				if(value!=autocadImportOptions.ManageOpenedOutlines)
				{
					autocadImportOptions.ManageOpenedOutlines = value;
				}
			}
		}
		
		public bool AutomaticImportAsWeb
		{
			get{ return autocadImportOptions.AutoWeb; }
			set
			{
				if(value!=autocadImportOptions.AutoWeb)
				{
					autocadImportOptions.AutoWeb = value;
				}
			}
		}
		
		double defaultScale;
		public double DefaultScale
		{
			get { return defaultScale; }
			set 
			{ 
				if(value != defaultScale)
				{
					defaultScale = value;
				}
			}
		}
		
		public bool AutomaticAnalysis
		{
			get{ return automaticAnalysis; }
			set
			{
				if(value != automaticAnalysis)
				{
					automaticAnalysis = value;
				}
			}
		}
		bool automaticAnalysis;
		
		
		double profileErrorPrecision;
		public double ProfileErrorPrecision
		{
			get { return profileErrorPrecision; }
			set 
			{
				{
					profileErrorPrecision = value;
				}
			}
		}
		
		
		public ImportOptions()
			:base()
		{
			autocadImportOptions = new AutocadImportOptions();
			
			// Stored as a packed ARGB integer; Color.FromArgb turns it back into a colour.
			selectionColor = Color.Yellow.ToArgb();
			selectionSizeFactor=3;
			
			// Must run after autocadImportOptions is built above, since it writes into its header
			// options.
			LoadHeader();
			
			automaticAnalysis=true;
			
			defaultScale = 1;
			
			profileErrorPrecision = 0.1;
			
			alwaysShowFormImport=false;
		}
		
		/// <summary>
		/// The this() call first sets every default, including a fresh inner options object with
		/// its header rows. The lines below then replace those with the source's values.
		/// </summary>
		public ImportOptions(ImportOptions clone)
			: this()
		{
			unit  = clone.unit;
			
			// Assigns the source's AutocadImportOptions value directly, with no Clone call, so
			// header, tooling, drilling and geometry settings come from that same value.
			autocadImportOptions = clone.AutocadImportOptions;

			alwaysShowFormImport = clone.AlwaysShowFormImport;
			selectionColor = clone.SelectionColor;
			selectionSizeFactor = clone.SelectionSizeFactor;
			
			defaultScale = clone.DefaultScale;
			
			automaticAnalysis =  clone.AutomaticAnalysis;

			profileErrorPrecision = clone.ProfileErrorPrecision;
		}
		
		/// <summary>
		/// Goes through the copy constructor, so the result is an ImportOptions and the dialog's
		/// save button can cast it back.
		/// </summary>
		public override object Clone()
		{
			return new ImportOptions(this);
		}
		
		/// <summary>
		/// Clears the table before refilling it, so repeated calls, such as a reset from the
		/// dialog, end with the same 17 rows rather than duplicates. Each row holds its index, a
		/// label translated by Traduction.TradWord and a description key.
		/// </summary>
		public void LoadHeader()
		{
			autocadImportOptions.HeaderOptions.HeaderTable.Clear();

			autocadImportOptions.HeaderOptions.HeaderBlocName="CARTOUCHE";
			
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(0,     Traduction.TradWord("OCOPERATOR"),	@"OCOPERATOR_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(1,     Traduction.TradWord("OCCLIENT"),				@"OCCLIENT_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(2,    Traduction.TradWord("OCA"),					@"OCA_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(3,    Traduction.TradWord("OCB"),					@"OCB_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(4,		Traduction.TradWord("OCNUM_CLIENT"),	@"OCNUM_CLIENT_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(5,    Traduction.TradWord("OCD"),					@"OCD_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(6,    Traduction.TradWord("OCEPAISSEUR_TOLE"),	@"OCEPAISSEUR_TOLE_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(7,     Traduction.TradWord("OCMATIERE"),			@"OCMATIERE_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(8,    Traduction.TradWord("OCQUALITE"),				@"OCQUALITE_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(9,    Traduction.TradWord("OCINDESSIN"),			@"OCINDESSIN_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(10,    Traduction.TradWord("OCTEMPS_DECOUPE"),		@"OCTEMPS_DECOUPE_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(11,    Traduction.TradWord("OCMACHINE1"),	@"OCMACHINE1_DESCRIPTION"));
			// Rows are added in index order 0 to 11, then 15, 16, 12, 13 and 14, so table order
			// differs from the index values; each index from 0 to 16 appears once.
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(15,    	Traduction.TradWord("OCNUM_CONTRAT"),	@"OCNUM_CONTRAT_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(16,    Traduction.TradWord("OCTYPE_PROFIL"),		@"OCTYPE_PROFIL_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(12,    Traduction.TradWord("OCOP2"),				@"OCOP2_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(13,   Traduction.TradWord("OCOP"),			@"OCOP_DESCRIPTION"));
			autocadImportOptions.HeaderOptions.HeaderTable.Add(new ValvoNia.Cad.Autocad.HeaderValueRow(14,   Traduction.TradWord("OCDESSIN"),				@"OCDESSIN_DESCRIPTION"));
		}
	}
}
