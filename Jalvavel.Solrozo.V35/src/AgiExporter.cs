/*
 * Drives a COM document held in a dynamic field: initializing creates it by class ID after
 * disposing any earlier one, loading opens a file into it, and saving optionally marks it dirty
 * before saving.
 */
using System;
using System.IO;
using AgiModels;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Applications;
namespace Jalvavel.Solrozo.V35
{
	internal partial class AgiExporter : AgiApplication
	{
		public override string ExeName
		{
			get
			{
				return null;
			}
		}

		public override ActcutVersion Version
		{
			get
			{
				return ActcutVersion.Actcut35;
			}
		}

		/// <summary>
		/// Exposes the same dynamic object as the private field, so it is null until
		/// InitializeAgiRin succeeds.
		/// </summary>
		protected dynamic RinSource
		{
			get
			{
				return this.connection;
			}
		}

		private void InitializeAgiRin()
		{
			this.DisposeAgiRin();
			try
			{
				this.connection = (RinDocument)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("{E3EA6668-A3A0-48C9-9BDC-53E50ED9FC11}")));
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "InitializeAgiRin", "", false);
				throw ex;
			}
		}

		/// <summary>
		/// A missing file leaves everything unchanged, including any previously loaded document.
		/// </summary>
		private void LoadAgiRin(string agiFilePath)
		{
			bool flag = File.Exists(agiFilePath);
			if (flag)
			{
				this.InitializeAgiRin();
				int num = 0;
				try
				{
					Log.WriteLog(LogEventType.Trace, "LoadFile Start File" + agiFilePath, "", "");
					num = (int)this.connection.LoadFile(agiFilePath, true, "");
					Log.WriteLog(LogEventType.Trace, "LoadFile End res:" + num.ToString(), "", "");
				}
				catch (Exception ex)
				{
					Log.WriteLog(ex, "LoadFile", "", false);
					throw ex;
				}
				// A positive result triggers resetting row height and sheet size and then loading
				// the same file again; zero or negative results are kept as they are.
				bool flag2 = num > 0;
				if (flag2)
				{
					try
					{
						this.connection.SetRowHeightDefault();
						this.connection.ClearSheetSize();
						Log.WriteLog(LogEventType.Trace, "LoadFile End res" + agiFilePath, "", "");
						num = (int)this.connection.LoadFile(agiFilePath, true, "");
						Log.WriteLog(LogEventType.Trace, "LoadFile End res:" + num.ToString(), "", "");
					}
					catch (Exception ex2)
					{
						Log.WriteLog(ex2, "LoadFile", "", false);
						throw ex2;
					}
				}
			}
		}

		/// <summary>
		/// Does nothing while no document exists; a null path falls back to the document's own
		/// FilePath.
		/// </summary>
		private void SaveAgiRin(bool updated, string filePath = null)
		{
			if (this.connection != null)
			{
				if (updated)
				{
					try
					{
						this.connection.SetDirty(true, filePath ?? this.connection.FilePath);
					}
					catch (Exception ex)
					{
						Log.WriteLog(ex, "SetDirty", "", false);
						throw ex;
					}
				}
				this.connection.Save();
			}
		}

		private dynamic connection;
	}
}
