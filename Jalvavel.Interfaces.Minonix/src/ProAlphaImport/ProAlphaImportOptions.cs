/*
 * Holds the scheduling state for the import: the minutes between scheduled runs, the time of the
 * last successful run and a last-date string that starts from the args' initial value. Imported
 * files are reported as not deletable.
 */
using System;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ElnoRa.Link;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Minonix.ProAlphaImport
{
	[Serializable]
	public class ProAlphaImportOptions : LinkImportFilesOptions
	{
		int interval = 180; //min between sync

		public int Interval
		{
			get { return interval; }
			set { interval = value; }
		}
		/// <summary>
		/// MinValue marks that no run has happened, so the first scheduled Run imports immediately.
		/// </summary>
		DateTime lastRun = DateTime.MinValue;

		public DateTime LastRun
		{
			get { return lastRun; }
			set { lastRun = value; }
		}
		string lastDate = ProAlphaImportArgs.InitDate;

		public string LastDate
		{
			get { return lastDate; }
			set { lastDate = value; }
		}
		public ProAlphaImportOptions()
		{
		}

		public override bool CanDeleteImportedFiles
		{
			get
			{
				return false;
			}
		}
	}
}
