/*
 * Groups an array of SicamRaw log records into SicamBar objects and collects the part keys those
 * bars report. Read walks the records once and skips invalid ones. It closes the current group
 * whenever a record's start or end timestamp differs from the group's first record, and
 * FinishingBar turns each closed group into a bar. The resulting collection keeps the full input
 * array and the union of all keys. GetPartsInfo later passes those keys to a database query and
 * caches the loaded part details.
 */
using Core = ValvoNia;
using Data = NormeLin;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.IO;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Feedback.Sicam.File
{
	//**************************************************************************
	public class SicamFile : ReadOnlyCollection<SicamBar>
	{
		//======================================================================
		#region Object Template

		private SicamRaw[] mRaws;
		private SicamPartItemList mPartInfo;
		/// <summary>
		/// Union of the keys from every bar, filled by Read; a key reported by several bars is
		/// stored once.
		/// </summary>
		private HashSet<SicamPartKey> mKeyList;

		public SicamRaw[] Raws
		{
			get { return mRaws; }
			private set { mRaws = value; }
		}

		public HashSet<SicamPartKey> PartKeyList
		{
			get { return mKeyList; }
			private set { mKeyList = value; }
		}

		/// <summary>
		/// Only Read calls this constructor, so the bars and keys always come from the same raws
		/// array.
		/// </summary>
		private SicamFile(SicamRaw[] raws, IList<SicamBar> list, HashSet<SicamPartKey> keys) : base(list)
		{
			Raws = raws;
			PartKeyList = keys;
		}

		#endregion

		//======================================================================
		// part info
		//======================================================================
		#region Part Info

		/// <summary>
		/// This functions reads data form plm, so there should be exception handling.
		/// </summary>
		public SicamPartItemList GetPartsInfo()
		{
			// Cached after the first complete load; if a load stops part way through with an
			// exception, nothing is cached and the next call queries the database again.
			if (mPartInfo == null)
			{
				var partInfo = new SicamPartItemList();
				// The reader is disposed by the using block even if converting a row throws part
				// way through.
				using (var reader = Data.Plm.Part.Part_Factory.GetInfoForInterface(ValvoNia.Base.CurrentCompany.ID, PartKeyList, false))
					while (reader.Read())
					{
						int projectId = reader["Project_ID"].ToInt32(-1);
						string projectName = reader["Project_Name"].ToString().Trim();
						int partId = reader["Part_ID"].ToInt32(-1);
						string partName = reader["Part_Name"].ToString().Trim();
						double partLength = reader["Part_Length"].ToDouble(-1);
						int profileId = reader["Profile_ID"].ToInt32(-1);
						string profileName = reader["Profile_Name"].ToString().Trim();
						// Takes the first character of the category text and casts it to the enum;
						// an empty value makes the indexer throw.
						var profileCategory = (Core.Base.Enums.Profile_Category)reader["Profile_Category"].ToString()[0];
						int materialId = reader["Material_ID"].ToInt32(-1);
						string materialName = reader["Material_Name"].ToString().Trim();
						int treatmentId = reader["Treatment_ID"].ToInt32(-1);
						string treatmentName = reader["Treatment_Name"].ToString().Trim();
						var item = new SicamPartItem(projectId, projectName, partId, partName, partLength, profileId, profileName, profileCategory, materialId, materialName,
													 treatmentId, treatmentName);
						// KeyedCollection.Add throws ArgumentException if two rows produce the
						// same SicamPartItem key.
						partInfo.Add(item);
					}
				mPartInfo = partInfo;
			}
			return mPartInfo;
		}
		#endregion

		//======================================================================
		#region Methodes

		public static SicamFile Read(SicamRaw[] raws)
		{
            if (raws == null)
                throw new ArgumentNullException(nameof(raws));

            HashSet<SicamPartKey> partKeyList = new HashSet<SicamPartKey>();
			List<SicamBar> list = new List<SicamBar>();
			List<SicamRaw> gTemp = null;
			SicamRaw temp;
			for (int i = 0; i < raws.Length; i++)
			{
				temp = raws[i];
				// Invalid records are left out of every bar but still remain in Raws.
				if (!temp.IsValid())
					continue;
				// Each record is compared with the group's first record, not with all earlier
				// ones. For timestamps A, A, B, A this gives three bars, because the final A
				// starts a new group after B.
				if (gTemp != null &&
					(temp.TimeStampStart != gTemp[0].TimeStampStart ||
					 temp.TimeStampEnd != gTemp[0].TimeStampEnd))
				{
					partKeyList.UnionWith(FinishingBar(list, gTemp));
					gTemp = null;
				}
				if (gTemp == null)
					gTemp = new List<SicamRaw> { };
				gTemp.Add(temp);
			}
			// Flushes the last open group; with no valid records, the file has no bars and an
			// empty key set.
			if (gTemp != null)
				partKeyList.UnionWith(FinishingBar(list, gTemp));
			return new SicamFile(raws, list, partKeyList);
		}

		/// <summary>
		/// Adds the new bar to list and returns the keys that the SicamBar constructor reports
		/// through its out parameter.
		/// </summary>
		private static HashSet<SicamPartKey> FinishingBar(List<SicamBar> list, List<SicamRaw> gTemp)
		{
			HashSet<SicamPartKey> partKeyList = null;
			var bar = new SicamBar(gTemp.ToArray(), out partKeyList);
			list.Add(bar);
			return partKeyList;
		} 

		#endregion
	}
}
