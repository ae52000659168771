/*
 * Holds probing locations for each part type and applies them to part rows. ProbingAssignOptions
 * is a list of ProbingAssign entries stored as Unicode XML in the current company's settings;
 * reading falls back to built-in defaults when that text is missing or unreadable.
 * ProbingAssignAction takes such an options object as its parameter and checks it before each row.
 * It then looks up the entry for the row's part type and passes that entry's four locations to
 * SetPercageReference.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using NormeLin.Plm.Part;
using ValvoNia.UI;
using ValvoNia.Base.Extensions;
using DevComponents.DotNetBar;

using System.IO;
using System.Xml.Serialization;
using ValvoNia.Base.Enums;
using NormeLin.Base.Part_Type;
using Jalvavel.Processes.Plm.AutoProcessing;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;



namespace Jalvavel.Processes.Plm.PartAction.Actions
{
	[Serializable]
	public class ProbingAssignOptions
	{
		#region Constructor

		/// <summary>
		/// XmlSerializer needs this parameterless form. It starts with an empty list, so a
		/// deserialized object holds only the stored entries.
		/// </summary>
		public ProbingAssignOptions() : this(false) { }

		public ProbingAssignOptions( bool setDefaults )
		{
			bradavanProbingAssign = new List<ProbingAssign>();
			if ( setDefaults )
			{
				ResetDefaults();
			}
		}

		#endregion Constructor

		#region Public Methods

		/// <summary>
		/// Valid only when the list exists and holds at least one entry. ProbingAssignAction
		/// rejects anything else.
		/// </summary>
		public bool Validate()
		{
			bool res = true;
			if ( res )
			{
				res = ( bradavanProbingAssign != null && bradavanProbingAssign.Count > 0 );
			}
			return res;
		}

		/// <summary>
		/// Each default starts with a placeholder id from 0 to 3. Except for the module entry, the
		/// placeholder is looked up as TO_PAR_TYP in the system part type table and replaced by the
		/// first matching row's PCE_TYP_ID; for example, a row with TO_PAR_TYP 3 and PCE_TYP_ID 12
		/// gives the hull entry id 12. With no match the placeholder stays.
		/// </summary>
		public void ResetDefaults()
		{
			bradavanProbingAssign.Clear();
			DataRow[] rows = null;
			Part_Type_Table dt_pti = Part_Type_Factory.GetPartSys();

			ProbingAssign mod0 = new ProbingAssign { PartTypeId = 0 /*Module*/ };

			ProbingAssign spec1 = new ProbingAssign { PartTypeId = 1 /*Specific*/ };
			rows = dt_pti.SelectDataRows( "TO_PAR_TYP="+spec1.PartTypeId );
			if ( rows.Length > 0 )
				spec1.PartTypeId = rows[ 0 ][ "PCE_TYP_ID" ].ToInt32();

			// Hull parts get TooShortPart on all four faces and angle plates get Center. The
			// module and specific entries keep ProbingAssign's own default locations.
			ProbingAssign hull3 = new ProbingAssign { PartTypeId = 3 /*Hull part type*/,FrontWebProbing = ProbingLocation.TooShortPart,BackWebProbing = ProbingLocation.TooShortPart, TopFlangeProbing = ProbingLocation.TooShortPart, BottomFlangeProbing = ProbingLocation.TooShortPart };
			rows = dt_pti.SelectDataRows( "TO_PAR_TYP=" + hull3.PartTypeId );
			if ( rows.Length > 0 )
				hull3.PartTypeId = rows[ 0 ][ "PCE_TYP_ID" ].ToInt32();

			ProbingAssign anglePlate2 = new ProbingAssign { PartTypeId = 2 /*Angle Plate Part part type*/ ,FrontWebProbing = ProbingLocation.Center ,BackWebProbing = ProbingLocation.Center ,TopFlangeProbing = ProbingLocation.Center ,BottomFlangeProbing  =ProbingLocation.Center };
			rows = dt_pti.SelectDataRows( "TO_PAR_TYP=" + anglePlate2.PartTypeId );
			if ( rows.Length > 0 )
				anglePlate2.PartTypeId = rows[ 0 ][ "PCE_TYP_ID" ].ToInt32();

			bradavanProbingAssign.Add( mod0 );
			// Only i values 0, 2 and 3 add an entry, after the module entry, so the final order is
			// module, specific, angle plate, hull.
			for ( int i = 0; i < 10; i++ )
			{
				switch ( i )
				{
					case 0:
						{
							bradavanProbingAssign.Add( spec1 );
						}
						break;

					case 1:
						{
							// Not used
						}
						break;

					case 2:
						{
							bradavanProbingAssign.Add( anglePlate2 );
						}
						break;

					case 3:
						{
							bradavanProbingAssign.Add( hull3 );
						}
						break;
				}
			}
		}

		#endregion Public Methods

		#region Public Static Methods

		public static ProbingAssignOptions LoadFromCurrentCompany()
		{
			return Deserialize( CurrentCompany.ProbingAssignOptions );
		}

		/// <summary>
		/// Never returns null. Empty text, or a logged deserialization exception, yields fresh
		/// defaults. The text becomes UTF-16 bytes to match what Serialize writes.
		/// </summary>
		public static ProbingAssignOptions Deserialize( string xml )
		{
			ProbingAssignOptions autoMarkOptions = null;
			if ( !string.IsNullOrEmpty( xml ) )
			{
				try
				{
					XmlSerializer xmlSer = new XmlSerializer( typeof( ProbingAssignOptions ) );
					using ( MemoryStream ms = new MemoryStream( new System.Text.UnicodeEncoding().GetBytes( xml ) ) )
					{
						new XmlTextWriter( ms,Encoding.Unicode );
						autoMarkOptions = (ProbingAssignOptions)xmlSer.Deserialize( ms );
						ms.Close();
					}
				}
				catch ( Exception ex )
				{
					Log.WriteLog( ex );
				}
			}
			if ( autoMarkOptions == null )
			{
				autoMarkOptions = new ProbingAssignOptions( true );
			}
			return autoMarkOptions;
		}

		/// <summary>
		/// On any exception it prints the error to the console and returns null.
		/// </summary>
		public static string Serialize( ProbingAssignOptions autoMarkOptions )
		{
			string xml = null;
			try
			{
				XmlSerializer xmlSer = new XmlSerializer( typeof( ProbingAssignOptions ) );
				UnicodeEncoding encoding = new UnicodeEncoding();
				using ( MemoryStream ms = new MemoryStream() )
				{
					using ( XmlTextWriter writer = new XmlTextWriter( ms,Encoding.Unicode ) )
					{
						xmlSer.Serialize( writer, autoMarkOptions );
						xml = encoding.GetString( ms.ToArray() );
						writer.Close();
					}
					ms.Close();
				}
			}
			catch ( Exception ex )
			{
				Console.WriteLine( ex );
				xml = null;
			}
			return xml;
		}

		#endregion Public Static Methods

		#region Public Properties

		List<ProbingAssign> bradavanProbingAssign;

		/// <summary>
		/// Stored XML carries these element names, so renaming them would stop saved options from
		/// being read.
		/// </summary>
		[XmlArray( "ProbingAssingList" )]
		[XmlArrayItem( "ProbingAssing" )]
		public List<ProbingAssign> ProbingAssingList
		{
			get
			{
				return bradavanProbingAssign;
			}
			set
			{
				if ( bradavanProbingAssign != value )
				{
					bradavanProbingAssign = value;
				}
			}
		}

		#endregion Public Properties

		#region INDEXER

		/// <summary>
		/// Returns the first entry whose PartTypeId equals the key, so later duplicates are never
		/// reached. It returns null when the list is null or empty, or when nothing matches.
		/// </summary>
		public ProbingAssign this[int partTypeId]
		{
			get
			{
				ProbingAssign result = null;
				if ( bradavanProbingAssign?.Count >0 )
				{
					result = bradavanProbingAssign.Find( delegate ( ProbingAssign match ) { return ( match.PartTypeId == partTypeId ); } );
				}
				return result;
			}
		}

		#endregion INDEXER
	}

	public class ProbingAssignAction : PartActionBase, IAutoAction
	{
		#region Public Properties

		public override string Name
		{
			get
			{
				return "Probing assignation";
			}
		}

		#endregion Public Properties

		#region Public Overriden Properties

		public override bool DisplayNotUpdatedParts
		{
			get
			{
				return true;
			}
		}

		#endregion Public Overriden Properties

		#region Copnstructors

		public ProbingAssignAction( IPartActionContext partActionForm,
			object parameter,
			ProcessingObject processingObject = null )
			: base( partActionForm, parameter, processingObject )
		{
		}

		#endregion Copnstructors

		#region Public Methods

		void IAutoAction.Run()
		{
			base.Run();
		}

		#endregion Public Methods

		#region Protected Overriden Methods

		/// <summary>
		/// A parameter that is not ProbingAssignOptions, or whose list is empty, aborts with
		/// ProbingAssignOptionsException.
		/// </summary>
		protected override void OnProcessStarting( object param )
		{
			base.OnProcessStarting( param );
			if ( !( param is ProbingAssignOptions ) || !( ( (ProbingAssignOptions)param ).Validate() ) )
			{
				throw new ProbingAssignOptionsException();
			}
		}

		protected override bool ActionPartRow( Part_Row partRow,
											string checkedElementName,
											object param, bool multiPart )
		{
			// Called for each row, so the parameter check repeats for every processed row.
			OnProcessStarting( param );
			bool result = false;
			// Complex assemblies and custom profiles are logged as warnings and return false.
			if ( partRow != null && !partRow.IsComplex && !partRow.IsCustomProfile )
			{
				// Miscellaneous profiles, longitudinal web frames and solid bars are left
				// unchanged but still count as success.
				if ( partRow.PRF_CAT.ToProfileCategory() != Profile_Category.Miscellaneous_Profile
					&& partRow.PRF_CAT.ToProfileCategory() != Profile_Category.Longitudinal_Web_Frame
					&& partRow.PRF_CAT.ToProfileCategory() != Profile_Category.Solid_Bar )
				{
					#region Do action

					 ProbingAssign probingAssign = null;
					if ( param is ProbingAssignOptions probingAssignOptions )
					{
						// The row's PCE_TYP_ID is the key, matching the ids that ResetDefaults
						// resolved from the part type table.
						probingAssign = probingAssignOptions[ partRow.PCE_TYP_ID.ToInt32() ];
					}

					if ( probingAssign != null )
					{
						// An exception from SetPercageReference is logged. If it is raised before
						// the assignment, the result stays false.
						try
						{
							base.OnInvokeMethod( delegate ()
							{
								result = partRow.SetPercageReference( probingAssign.FrontWebProbing.ToPercageRef(),
									probingAssign.TopFlangeProbing.ToPercageRef(), probingAssign.BottomFlangeProbing.ToPercageRef(),
									probingAssign.BackWebProbing.ToPercageRef() );
							} );
						}
						catch ( Exception ex )
						{
							OnLog( ex, "" );
						}
					}
					else
					{
						// A part type with no entry is logged as a warning and the row reports
						// false.
						OnLog( LogEventType.Warning, string.Format( "{0} : {1}", checkedElementName, Traduction.TradWord( "Part type not set in probing assign options" ) ), "" );
					}

					#endregion Do action
				}
				else
				{
					result = true;
				}
			}
			else
			{
				OnLog( LogEventType.Warning, string.Format( "{0} : {1}", checkedElementName, Traduction.TradWord( "Part is complex assembly or custom profile" ) ), "" );
			}
			return result;
		}

		protected override string GetDescription()
		{
			return @"Probes the part's reference lines to Middle. If a part is complex or defined as a custom profile the action is canceled.";
		}

		#endregion Protected Overriden Methods

		protected override void OnLoadData( Level? level, int elementId )
		{
			base.OnLoadData( level, elementId );
		}
	}
}
