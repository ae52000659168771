/*
 * Represents one logged part with an estimated production interval. ToSicamPart takes a group of
 * records and treats the first record's start and end as the time window for the whole group. It
 * splits that window into equal slices, gives each part one slice in array order, and gathers the
 * parts' keys into a set. Each part's key comes from fields 0 and 2 of its record, and DrawingName
 * reads field 1.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace Jalvavel.Interfaces.Feedback.Sicam.File
{
	//**************************************************************************
	[System.Diagnostics.DebuggerDisplay("[{Start}] - [{End}] Project:{ProjectName}, Drawing:{DrawingName}, Part:{PartName}")]
	public class SicamPart
	{
		//======================================================================
		#region Object Template
		private SicamRaw mRaw;
		private DateTime mStarted;
		private DateTime mEnd;
		private SicamPartKey mPartKey;

		//======================================================================
		/// <summary>
		/// Log data.
		/// </summary>
		public SicamRaw Raw
		{
			get { return mRaw; }
			private set { mRaw = value; }
		}
		//======================================================================
		/// <summary>
		/// Production Start of part
		/// </summary>
		public DateTime Start
		{
			get { return mStarted; }
			private set { mStarted = value; }
		}
		//======================================================================
		/// <summary>
		/// Production End of part
		/// </summary>
		public DateTime End
		{
			get { return mEnd; }
			private set { mEnd = value; }
		}
		//======================================================================
		/// <summary>
		/// KeyPair.
		/// </summary>
		public SicamPartKey PartKey
		{
			get { return mPartKey; }
			private set { mPartKey = value; }
		}
		//======================================================================
		public string DrawingName
		{
			get
			{
				// Cuts field 1 at its first slash and removes the project name. For example,
				// "P12D7/3" with project "P12" becomes "P12D7" and then "D7". A slash at position
				// 0, or no slash at all, keeps the whole text. Replace removes every occurrence of
				// the project name, not only a leading one.
				var part = Raw[1];
				int index = Raw[1].IndexOf('/');
				if (index > 0)
					part = part.Substring(0, index);
				return part.Replace(this.PartKey.ProjectName, string.Empty);
			}
		}
		//======================================================================
		public TimeSpan ProductionTime
		{
			get
			{
				return this.End - this.Start;
			}
		}

		#endregion

		//======================================================================
		#region Constructor

		public SicamPart(SicamRaw raw, DateTime start, DateTime end)
		{
			this.Raw = raw;
			this.End = end;
			this.Start = start;
			// Raw must be assigned first, because the key is built by indexing into it.
			this.PartKey = new SicamPartKey(Raw[0], Raw[2]);
		}

		#endregion

		//======================================================================
		#region Methodes
		public static SicamPart[] ToSicamPart(SicamRaw[] raws, out HashSet<SicamPartKey> partKeyList)
		{
			// An empty array is rejected as well as null, since the slice length below divides by
			// the record count.
			if (raws == null || raws.Length == 0)
				throw new ArgumentNullException(nameof(raws));

			partKeyList = new HashSet<SicamPartKey>();
			List<SicamPart> l_list = new List<SicamPart>();
			// Only the first record's timestamps are read, and .Value throws if either one is
			// null. For example, a 60 s window with 4 records gives 15 s per part.
			TimeSpan total = raws[0].TimeStampEnd.Value - raws[0].TimeStampStart.Value;
			TimeSpan production_Speed = TimeSpan.FromSeconds(total.TotalSeconds / raws.Length);
			DateTime start = raws[0].TimeStampStart.Value, end = start + production_Speed;
			SicamPart l_part;
			for (int i = 0; i < raws.Length; i++)
			{
				// Each start is computed from the index. With the 60 s example, part 2 starts at
				// 30 s and part 3 ends at 60 s.
				start = raws[0].TimeStampStart.Value + TimeSpan.FromSeconds(i * production_Speed.TotalSeconds);
				end = start + production_Speed;
				l_part = new SicamPart(raws[i], start, end);
				l_list.Add(l_part);
				// The array keeps every part, while the set holds each distinct key once.
				partKeyList.Add(l_part.PartKey);
			}
			return l_list.ToArray();
		} 
		#endregion

	}
}
