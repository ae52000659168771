/*
 * Groups raw records into one bar. The base collection holds the parts built from the records,
 * which also yields their part keys; start, end and duration come from the first raw record only.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Jalvavel.Interfaces.Feedback.Sicam.File
{
	public class SicamBar:ReadOnlyCollection<SicamPart>
	{
		private SicamRaw[] sicamRaws;

		public DateTime Start
		{
			get{ return sicamRaws[0].TimeStampStart.Value;}
		}

		public DateTime End
		{
			get{ return sicamRaws[0].TimeStampEnd.Value;}
		}

		public TimeSpan ProductionTime { get { return End - Start; } }
		
		public SicamBar(SicamRaw[] raws, out HashSet<SicamPartKey> partKeyList)
			: base(SicamPart.ToSicamPart(raws, out partKeyList))
		{
			this.sicamRaws = raws;
		}
	}
}
