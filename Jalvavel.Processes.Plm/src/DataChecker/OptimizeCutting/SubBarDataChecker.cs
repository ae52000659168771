/*
 * Checks sub-bar barcodes for drawings and assemblies and logs one result line per row. In Fix
 * mode it first calls the drawing and assembly fix methods and logs the anomaly count each one
 * returns. In both modes it then reads the drawing verification rows and then the assembly rows,
 * logging a warning where ControleTexte is DBNull and a success otherwise. The whole run counts as
 * a single progress step, and cancellation is checked only after both readers have been read.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Data;

namespace Jalvavel.Processes.Plm.DataChecker.OptimizeCutting
{
	[ApplicationProcessDescription("Imbrication", "Sous Barre", true, true, null, null)]
	public class SubBarDataChecker : DataCheckerProcess
	{
		public override string Name
		{
			get
			{
				return "SubBarDataChecker";
			}
		}

		public override string Text
		{
			get
			{
				return "Sous-Barre";
			}
		}

		private string GetProgress()
		{
			return string.Format("[{0} / {1}]", base.NbProcessed, base.NbTotal);
		}

		protected override void OnRun(RunParam<object, object> param)
		{
			// Holds the value returned by each fix call; the same variable is reused for the
			// drawing and assembly results.
			object obj2 = null;
			ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(base.GetType());
			this.OnStarted(string.Format("verification '{0}' '{1}'", Traduction.TradWord(description.Category), Traduction.TradWord(description.DisplayName)));
			try
			{
				this.OnInitializing(Traduction.TradWord("Initialisation des verifications des sous-barres"));
				// The whole check counts as one step, so the progress text ends as "[n / 1]".
				base.NbTotal = 1;
				if (base.Mode == DataCheckerMode.Fix)
				{
					obj2 = Drawing_Factory.FixVerifyDrawingSubBar();
					// A count is logged only when the result is neither null nor DBNull; for
					// example, a returned 3 logs a blank line, the heading, then "Nb anomalies :
					// 3".
					bool flag = obj2 != null && obj2 != DBNull.Value;
					if (flag)
					{
						this.OnLog(LogEventType.Information, string.Empty, "");
						this.OnLog(LogEventType.Information, Traduction.TradWord("Sous-Barres de plan"), "");
						this.OnLog(LogEventType.Information, "{0} : {1}", new object[]
						{
							Traduction.TradWord("Nb anomalies"),
							obj2.ToString()
						});
					}
					// The assembly fix runs whatever the drawing fix returned.
					obj2 = Assembly_Factory.FixVerifyAssemblySubBar();
					bool flag3 = obj2 != null && obj2 != DBNull.Value;
					if (flag3)
					{
						this.OnLog(LogEventType.Information, string.Empty, "");
						this.OnLog(LogEventType.Information, Traduction.TradWord("Sous-Barres d'assemblage"), "");
						this.OnLog(LogEventType.Information, "{0} : {1}", new object[]
						{
							Traduction.TradWord("Nb anomalies"),
							obj2.ToString()
						});
					}
				}

				this.OnLog(LogEventType.Information, string.Empty, "");
				this.OnLog(LogEventType.Information, "{0} {1}", new object[]
				{
					Traduction.TradWord("VERIFICATION DES"),
					Traduction.TradWord("Sous-Barres de plan")
				});

				// Drawing rows are reported by their CodeBarreSousBar value.
				IDataReader dataReader = Drawing_Factory.GetVerifyDrawingSubBar();
				try
				{
					while (dataReader.Read())
					{
						if (dataReader["ControleTexte"] == DBNull.Value)
						{
							this.OnLog(LogEventType.Warning, string.Format("{0} : {1}", Traduction.TradWord("Aucun code barre"), dataReader["CodeBarreSousBar"]), "");
						}
						else
						{
							this.OnLog(LogEventType.Success, string.Format("{0} : {1}", Traduction.TradWord("Code barre OK"), dataReader["CodeBarreSousBar"]), "");
						}
					}
				}
				finally
				{
					// The reader is closed even when logging a row throws; that exception then
					// reaches the outer catch.
					dataReader.Close();
					dataReader = null;
				}

				this.OnLog(LogEventType.Information, string.Empty, "");
				this.OnLog(LogEventType.Information, "{0} {1}", new object[]
				{
					Traduction.TradWord("VERIFICATION DES"),
					Traduction.TradWord("Sous-Barres d'assemblage")
				});

				// Assembly rows are reported by their CodeSousBarForme value, not by the drawing
				// barcode column.
				IDataReader dataReader2 = Assembly_Factory.GetVerifyAssemblySubBar();
				try
				{
					while (dataReader2.Read())
					{
						if (dataReader2["ControleTexte"] == DBNull.Value)
						{
							this.OnLog(LogEventType.Warning, string.Format("{0} : {1}", Traduction.TradWord("Code barre sous-barre assemblage manquant"), dataReader2["CodeSousBarForme"]), "");
						}
						else
						{
							this.OnLog(LogEventType.Success, string.Format("{0} : {1}", Traduction.TradWord("Code barre sous-barre OK"), dataReader2["CodeSousBarForme"]), "");
						}
					}
				}
				finally
				{
					dataReader2.Close();
					dataReader2 = null;
				}

				base.NbProcessed++;
				this.OnProgressChanged(-1, this.GetProgress(), null);

				// A cancel request is seen only at this point, after every fix and read has run;
				// it then ends the run through OnCancelled instead of OnCompleted.
				if (base.Cancel)
				{
					this.OnLog(LogEventType.Warning, this.Text + " cancelled", "");
					this.OnCancelled("");
					return;
				}

				this.OnCompleted(Traduction.TradWord("Verification terminee"));
			}
			catch (Exception ex)
			{
				// Failures from the fix calls, the readers or the logging end up here and are
				// reported through OnAborted.
				this.OnLog(ex, "FAILED to run '" + this.Name + "'");
				this.OnAborted(ex);
			}
		}
	}
}
