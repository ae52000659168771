/*
 * Holds the serializable export settings: unit, file format, CSV separator and last processed
 * feedback id. A new instance takes its unit from Param.Unite at construction, uses ";" as the
 * separator, the default format value and a cursor of 0.
 */
namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb3.Excel.Export
{
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using ValvoNia.Base.Xls;
	using Processes.Api.Model.Link;
	using System;

	[Serializable]
	public class ExportOptions : LinkOptions
	{
		private Unite unit = Param.Unite;
		private InterfaceFileFormat format;
		private string csvSeparator = ";";
		/// <summary>
		/// Run reads this as the lower bound of the query and overwrites it after each written
		/// file.
		/// </summary>
		private int lastProcessedFeedbackId;

		public int LastProcessedFeedbackId
		{
			get
			{
				return this.lastProcessedFeedbackId;
			}
			set
			{
				this.lastProcessedFeedbackId = value;
			}
		}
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
		public InterfaceFileFormat Format
		{
			get
			{
				return this.format;
			}
			set
			{
				this.format = value;
			}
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
			}
		}
	}
}
