/*
 * Computes bar time through a spreadsheet template. The constructor reads the workbook from the
 * stream and requires a named bar-length range, and Calculate fills an XlsBarFiller with bar,
 * profile, material and project data from OptimizeCutting, then reads the result back. The
 * instance owns the document and the filler and releases both in OnDispose.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Xls;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Processes.Plm.TimeCalculation.Bar.Xls;
using Jalvavel.Processes.Plm.TimeCalculation.Xls;
using System;
using System.Data.OleDb;

namespace Jalvavel.Processes.Plm.TimeCalculation.Bar
{
	public sealed class XlsBarTimeCalc : BarTimeCalc, IDisposable
	{
		private XlsBarFiller filler;
		private XlsDocument document;

		public XlsBarTimeCalc(System.IO.Stream stream)
		{
			document = new XlsDocument();
			// On a read failure or a missing range, the document is disposed before the exception
			// propagates, so no partly built instance keeps it open.
			try
			{
				document.Read(stream);
			}
			catch
			{
				document.Dispose();
				document = null;
				throw;
			}

			if (!document.HasName(XlsTplRanges.BarLength.GetDescription()))
			{
				document.Dispose();
				document = null;
				throw new InvalidOperationException(abc.lch(2743));
			}

			filler = new XlsBarFiller(document);
		}

		XlsBarTimeCalcInfo CreateInfo()
		{
			var info = new XlsBarTimeCalcInfo
			{
				Name = OptimizeCutting.BAR_IDT.ToTrim(),
				Weight = OptimizeCutting.BarWeight,
				Length = OptimizeCutting.BarLength,
				Width = OptimizeCutting.BarWidth,
				ProfileGroupName = OptimizeCutting.GetProfileGroupName(),
				MaterialName = OptimizeCutting.MAT_NAM.ToTrim(),
				ProjectName = OptimizeCutting.GetProjectName(),
				CustomerProjectName = OptimizeCutting.GetCustomerName()
			};

			info.SetProfileInfo(OptimizeCutting.ProfileRow);

			return info;
		}

		public override double Calculate()
		{
			XlsBarTimeCalcInfo info;
			double Result = 0.0;

			try
			{
				// An invalid filler yields 0, and any exception during filling is logged and also
				// yields 0.
				if (filler.IsValid)
				{
					info = CreateInfo();

					filler.Fill(info);

					Result = filler.GetResult();
				}
			}
			catch (Exception e)
			{
				Log.WriteLog(e, GetType().Name + abc.lch(2560));
			}
			return Result;
		}

		public override void OnDispose()
		{
			base.OnDispose();

			if (document != null)
			{
				document.Dispose();
				document = null;
			}
			if (filler != null)
			{
				filler.Dispose();
				filler = null;
			}
		}
	}
}
