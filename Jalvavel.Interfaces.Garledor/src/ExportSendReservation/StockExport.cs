/*
 * Exports a nesting job to a web endpoint as an export plugin. The plugin holds one ExportOptions
 * object. DeserializeOptions and SetOptions replace it, and the options dialog receives that same
 * instance and binds its form to it. Run takes the first fab job's MEF_ID and has PniJobExporter
 * write a PNI file to the temp folder. It reads the file back, serializes it to JSON with MarkC
 * and MarkS removed, and posts it to "api/save_nest" using the host, port, entry point and
 * credentials from the options. A license check gates only the options dialog.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Plm.Fabjob;
using Jalvavel.Forms.Plm;
using Jalvavel.Interfaces.Garledor.Export;
using VelviLor;
using Jalvavel.Pni;
using Jalvavel.Pni.Base;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Pni;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using System;
using System.IO;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Garledor.ExportSendReservation {
	public class StockExport : INestDorrevikExport, IDisposable {

		/// <summary>
		/// Stays null when Manager is not initialized at construction, so CheckLicense then returns
		/// false.
		/// </summary>
		private FeatureInfo _feature;
		private bool _readOnly = false;
		private ExportOptions _expOptions;

		#region INestDorrevikExport+ILinkExport
		public bool HasOptions => true;

		public string Name => "Cuisson_StockExport";

		public bool CheckLicense() {
			return _feature != null && _feature.IsValid;
		}

		public StockExport() {
			if ( Manager.Initialized ) {
				_feature = Manager.CompleteFeatureInfoList[ Features.CustomInterface ];
			}
			// A default exists so GetOptions, SerializeOptions and Run have options before any
			// deserialize or set call.
			_expOptions = new ExportOptions();
		}

		/// <summary>
		/// Errors around the post and elsewhere in the run are shown to the user; an
		/// empty job table or wrong parameter type ends silently.
		/// </summary>
		public void Run( ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters ) {
			try {
				Application.UseWaitCursor = true;
				NestDorrevikExportParameters nsep = parameters as NestDorrevikExportParameters;
				if ( nsep != null ) {
					NormeLin.Plm.Fabjob.Fabjob_Table fabJobs = nsep.FabJobTable;
					if ( fabJobs != null && fabJobs.Count > 0 ) {
						int mefId = 0;
						ProductionNestingIntegration pni = null;
						// Only the first job's MEF_ID is used; the rest of the table is not read
						// here.
						mefId = fabJobs[ 0 ].MEF_ID.ToInt32();
						pni = GetPni( mefId );
						// When GetPni yields null, Run ends without any message.
						if ( pni != null ) {
							try {
								// Indented output; the resolver removes MarkC and MarkS wherever
								// they appear.
								string json = Newtonsoft.Json.JsonConvert.SerializeObject( pni, Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.JsonSerializerSettings {
									ContractResolver = new ConverterContractResolver()
								} );

								if ( json != null ) {
									//Criar caller
									using ( WaEntryPointCaller caller = new WaEntryPointCaller( new WaBaseData( _expOptions.PcName, _expOptions.PcPort, _expOptions.EntryPointInp, false, _expOptions.UserName, _expOptions.UserPwd ), false, WaEntryPointCaller.AuthMethod.HttpPost_WO_UI ) ) {
										//Fazer post
										caller.HttpPost( null, json, "api/save_nest" );
										MessageBox.Show( "Exportação finalizada com sucesso" );
									}
								}
							} catch ( Exception ex ) {
								// Serialization and post errors are reported here, and Run then
								// continues to its finally block.
								ElnoRa.MessageBox.Show( ex );
							}
						}
					}
				}
			}
			catch ( Exception ex ) { ElnoRa.MessageBox.Show( ex ); }
			finally {
				// Reset in finally so the wait cursor is cleared on every path, including
				// reported exceptions.
				Application.UseWaitCursor = false;
			}
		}

		public void DeserializeOptions( string xml ) {
			// A result that is not an ExportOptions becomes null here and falls back to defaults.
			_expOptions = LinkDllLoader.Deserialize( xml, typeof( ExportOptions ) ) as ExportOptions;
			if ( _expOptions == null )
				_expOptions = new ExportOptions();
		}

		public LinkOptions GetOptions() {
			return _expOptions;
		}

		public string SerializeOptions() {
			return LinkDllLoader.Serialize( _expOptions );
		}

		public void SetOptions( LinkOptions options ) {
			// A null argument is ignored and the current options are kept. Any other type throws
			// ArgumentOutOfRangeException.
			if ( options != null ) {
				ExportOptions eOptions = options as ExportOptions;
				if ( eOptions == null )
					throw new ArgumentOutOfRangeException();
				_expOptions = eOptions;
			}
		}

		public void SetReadOnly( bool value ) {
			// The flag is read only when the options dialog opens.
			_readOnly = value;
		}

		public DialogResult ShowDialogOptions() {
			// The license is required only to open the dialog; Run does not check it.
			if ( !this.CheckLicense() ) {
				throw new ProtectException();
			}
			DialogResult dialogResult = DialogResult.None;
			// The manager is disposed once the dialog closes, whatever its result.
			using ( FormExportOptionsManager manager = new FormExportOptionsManager( _expOptions, _readOnly ) ) {
				manager.Load();
				dialogResult = manager.ShowDialog();
			}
			return dialogResult;
		}

		public void ShowFormImport( ILinkData linkData, ILinkImportParameters inParams ) {
		}

		public void ShowFormExport( ILinkData linkData, ILinkExportParameters exParams ) {
		}

		public void Dispose() {
		}
		#endregion

		private ProductionNestingIntegration GetPni( int mefId ) {
			PniJobExporterArgs args = new PniJobExporterArgs();
			PniJobExporter exporter = new PniJobExporter();
			try {
				args.MefId = mefId;
				// Path.GetTempPath ends with a directory separator, so the plain string.Format
				// below yields a full path: the temp folder followed by "PNI_Export.pni".
				args.ExportFolderPath = Path.GetTempPath();
				args.PartExportFormat = PartExportFormat.PartList;
				args.ExportTooling = false;
				args.ExportFilename = "PNI_Export.pni";
				args.WithPreview = false;

				string filepath = string.Format( "{0}{1}", args.ExportFolderPath, args.ExportFilename );

				try {
					// A file left from an earlier run is deleted first, so it cannot be read back
					// if the exporter writes nothing. If the delete fails, GetPni gives null.
					if ( File.Exists( filepath ) ) {
						File.Delete( filepath );
					}
				} catch {
					return null;
				}

				exporter.Run( args );

				if ( File.Exists( filepath ) ) {
					bool flag = false;
					ProductionNestingIntegration pni = PniSerializer.Open( filepath, ref flag );
					// The PNI is returned only when Open sets the flag to true; otherwise GetPni
					// gives null.
					if ( flag ) {
						return pni;
					} else {
						return null;
					}
				}
				return null;
			} finally {
				// Runs on every path, including the early return when the delete fails, so the
				// exporter is always disposed.
				if ( exporter != null ) {
					exporter.Dispose();
				}
			}
		}

		private StockExportData ExportNesting( ProductionNestingIntegration projectPart ) {
			if ( projectPart == null ) {
				return null;
			}
			StockExportData stockExport = new StockExportData();
			foreach ( Nesting nesting in projectPart.Nestings.NestingsList ) {
				foreach ( NestedPart nestedPart in nesting.NestedParts ) {
					StockExportDataElement element = new StockExportDataElement();
					element.Drawing = nestedPart.Drawing;
					element.HeatNumber = nesting.InventoryUsed.HeatNumber;
					element.Quantity = nestedPart.Quantity;
					element.ProfileGroup = nesting.InventoryUsed.Comment2;
					element.Length = nesting.InventoryUsed.Length.Value;
					DstvProgarlaVel? dstvProfCode = nesting.InventoryUsed.DSTVProgarlaVel;
					element.Profile = nesting.InventoryUsed.Profile;
					element.DSTVProgarlaVel = nesting.InventoryUsed.DSTVProgarlaVel.ToString();
					element.Batch = nesting.InventoryUsed.Comment1;
					element.Project = nestedPart.Project;
					element.IDExterne = nesting.NestingName;
					element.MaterialNumber = nesting.InventoryUsed.ItemCode;
					element.Assembly = nestedPart.Assembly;
					element.StorageLoc = nesting.InventoryUsed.Location;
					element.Part = nestedPart.Part;
					element.Plant = nesting.InventoryUsed.Comment3;
					element.Grade = nesting.InventoryUsed.Grade;
					if ( dstvProfCode == DstvProgarlaVel.FLT ) {
						element.Width = nesting.InventoryUsed.Width.Value;
						element.Thickness = nesting.InventoryUsed.Thickness.Value;
					}

					stockExport.Nesting.Add( element );
				}
			}
			return stockExport;
		}
	}
}
