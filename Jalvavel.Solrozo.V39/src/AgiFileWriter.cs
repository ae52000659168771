/*
 * Creates a COM object from the AGIRIN class ID, loads an AGI file into it, and later writes
 * overhead views back through it. LoadAgiRin calls InitializeAgiRin, so each load replaces the
 * shared agiContext that SaveAgiRin and RinSource then use. Each COM call's exception is logged,
 * then rethrown.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Jalvavel.Solrozo.V39
{
	internal partial class AgiFileWriter : AgiApplication
	{
		public override string ExeName { get { return null; } }

		public override ActcutVersion Version { get { return ActcutVersion.Actcut39; } }

		/// <summary>
		/// Null until InitializeAgiRin has run.
		/// </summary>
		protected dynamic RinSource { get { return this.agiContext; } }

		private dynamic agiContext;
		
		#region Initialization

		private void InitializeAgiRin()
		{
			// Disposes any earlier instance first, so each load starts from a new object.
			this.DisposeAgiRin();
			try
			{
				Type type = Marshal.GetTypeFromCLSID(new Guid(ProgIds.AGIRIN));
				this.agiContext = (AgiFormatCatalog.RinModel)Activator.CreateInstance(type);
			}

			catch (Exception ex)
			{
				Log.WriteLog(ex, "InitializeAgiRin error");
				throw ex;
			}
		}

		private void LoadAgiRin(String agiFilePath)
		{
			// A missing file is skipped without error, and agiContext stays as it was.
			if (File.Exists(agiFilePath))
			{
				this.InitializeAgiRin();
				int ret = 0;

				//read the AGI file
				try
				{
					Log.WriteLog(LogEventType.Debug, "AGI.LoadFile(" + agiFilePath + ")");
					ret = this.agiContext.LoadFile(agiFilePath, true, FileNames.Values(FileNames.Item.Preference));
					Log.WriteLog(LogEventType.Debug, "AGI.LoadFile() = " + ret.ToString());
				}
				catch (Exception ex)
				{
					Log.WriteLog(ex, "AGI.LoadFile() failed");
					throw ex;
				}

				//enter change mode
				if (ret > 0)
				{
					try
					{
						this.agiContext.SetMode();
						this.agiContext.SetEnableChangeSelection();
						Log.WriteLog(LogEventType.Debug, "AGI.LoadFile(" + agiFilePath + ")");
						ret = this.agiContext.LoadFile(agiFilePath, true, FileNames.Values(FileNames.Item.Preference));
						Log.WriteLog(LogEventType.Debug, "AGI.LoadFile() = " + ret.ToString());
					}
					catch (Exception ex)
					{
						Log.WriteLog(ex, "AGI.LoadFile() failed");
						throw ex;
					}
					
				}
			}
		}

		private void SaveAgiRin(bool updated, String filePath = null)
		{
			if (this.agiContext != null)
			{
				if (updated)
				{
					try
					{
						// With no path given, the current file name of the COM object is used.
						this.agiContext.CreateOverheadView(true, filePath ?? this.agiContext.FileName);
					}
					catch (Exception ex)
					{
						Log.WriteLog(ex, "AGI.DestroyOverheadView() failed");
						throw ex;
					}

				}
				// Runs whenever a context exists, even when updated is false.
				this.agiContext.UpdateOverheadView();
			}
		}
		#endregion
	}
}
