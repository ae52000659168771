/*
 * Builds one temporary export file holding CAM text for every part of an assembly row, runs
 * ArrondiSelonPlan.exe and waits for it to exit, then runs a part import if a temporary import
 * file exists. The process field is shared with OnCancel, so a cancel can kill the external
 * program while ActionAssemblyRow is blocked waiting on it. If the program fails to start or the
 * import throws, the error is logged and the method returns NotUpdated with false. Otherwise it
 * returns Processed with true, even when no import file appeared.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using Jalvavel.Processes.Plm.Import;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
	public class WeldedBeamManager : AssemblyActionBase
	{
		private IntPtr parentHandle;

		private string comNam;

		private string dwgNam;

		/// <summary>
		/// Set only while the external program runs and reset to null after it closes, so OnCancel
		/// has nothing to kill between runs.
		/// </summary>
		private Process process;

		public override string Name
		{
			get
			{
				return "Arrondi et aplatissage des poutres cintrées";
			}
		}

		public IntPtr ParentHandle
		{
			get
			{
				return this.parentHandle;
			}
			set
			{
				if (value != this.parentHandle)
				{
					this.parentHandle = value;
				}
			}
		}

		public string ComNam
		{
			get
			{
				return this.comNam;
			}
			set
			{
				if (value != this.comNam)
				{
					this.comNam = value;
				}
			}
		}

		public string DwgNam
		{
			get
			{
				return this.dwgNam;
			}
			set
			{
				if (value != this.dwgNam)
				{
					this.dwgNam = value;
				}
			}
		}

		public WeldedBeamManager(IAssemblyActionContext assemblyActionForm, IntPtr handle, string comNam, string dwgNam) : base(assemblyActionForm, null)
		{
			this.comNam = comNam;
			this.parentHandle = handle;
			this.dwgNam = dwgNam;
		}

		protected override void OnCancel()
		{
			base.OnCancel();
			if (this.process != null)
			{
				this.process.Kill();
			}
		}

		protected override ValueTuple<ActionAssemblyRowResult, bool> ActionAssemblyRow(Assembly_Row assemblyRow, Part_Table partTable, PartTool_Table parttoolTable, string checkedElementName, object param)
		{
			Drawing_Row byProjectIdAndNam_ = Drawing_Factory.GetByProjectIdAndNam(Convert.ToInt32(assemblyRow.COM_ID), this.DwgNam);
			// When the project has no drawing named DwgNam, -1 is passed on to GetCamWithPartInfo
			// as the drawing id.
			int num = -1;
			if (byProjectIdAndNam_ != null)
			{
				num = Convert.ToInt32(byProjectIdAndNam_.DWG_ID);
			}
			StringBuilder stringBuilder = new StringBuilder(Variables.StringBuilderSize);
			foreach (Part_Row part_Row in partTable)
			{
				string camWithPartInfo = Part_Factory.GetCamWithPartInfo(part_Row, Convert.ToInt32(assemblyRow.ASS_ID), num, true);
				CCam cCam2 = new CCam();
				cCam2.Lire(camWithPartInfo);
				cCam2.type = CamEntitee.ENT_SHEET;
				// Parts whose PCE_CAM is DBNull take Shape and Outline from BuildCam, so the
				// BARLENGTH and BARWIDTH heads below come from that built shape.
				if (part_Row.PCE_CAM == DBNull.Value)
				{
					CCam cCam = part_Row.BuildCam();
					cCam2.Shape = cCam.Shape;
					cCam2.Outline = cCam.Outline;
				}
				cCam2.WriteHead("COM", this.comNam);
				cCam2.WriteHead("FILEDRAWING", this.dwgNam);
				cCam2.WriteHead("ASSEMBLY", assemblyRow.ASS_NAM.ToString());
				cCam2.WriteHead("BARLENGTH", cCam2.Shape.Length.ToString());
				cCam2.WriteHead("BARWIDTH", cCam2.Shape.Width.ToString());
				// camWithPartInfo is reused as the output buffer: it is cleared, then filled by
				// Ecrire through ref before being appended.
				camWithPartInfo = string.Empty;
				cCam2.Ecrire(ref camWithPartInfo);
				cCam2.Libere();
				stringBuilder.Append(camWithPartInfo);
			}
			// The combined text of all parts replaces any earlier contents of the export file,
			// which the external program is started after.
			using (StreamWriter streamWriter = File.CreateText(Path.Combine(Variables.TempDirectory, Variables.TempExportPRSCamFileName)))
			{
				streamWriter.Write(stringBuilder.ToString());
			}
			try
			{
				this.process = Process.Start("ArrondiSelonPlan.exe");
				this.process.WaitForExit();
				this.process.Close();
				this.process = null;
			}
			catch (Exception ex)
			{
				ValvoNia.Base.Log.WriteLog(ex, "", "", false);
				return new ValueTuple<ActionAssemblyRowResult, bool>(ActionAssemblyRowResult.NotUpdated, false);
			}
			// The import runs only when this file exists; if it is missing, the row is still
			// reported as Processed.
			if (File.Exists(Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName)))
			{
				PartImportProcess partImportProcess = new PartImportProcess();
				partImportProcess.ProgressChanged += new ProgressChangedEventHandler(base.OnProgressChanged);
				try
				{
					partImportProcess.Run(new PartImportProcessArgs());
				}
				catch (Exception ex)
				{
					ValvoNia.Base.Log.WriteLog(ex, "", "", false);
					return new ValueTuple<ActionAssemblyRowResult, bool>(ActionAssemblyRowResult.NotUpdated, false);
				}
				finally
				{
					// Detaches the progress handler whether Run succeeds or throws.
					partImportProcess.ProgressChanged -= new ProgressChangedEventHandler(base.OnProgressChanged);
				}
			}
			ActionAssemblyRowResult item = ActionAssemblyRowResult.Processed;
			return new ValueTuple<ActionAssemblyRowResult, bool>(item, true);
		}

		protected override string GetDescription()
		{
			return "Arrondi et aplatissage des poutres cintrées";
		}
	}
}
