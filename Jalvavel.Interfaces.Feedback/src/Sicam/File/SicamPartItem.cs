/*
 * Holds one row of part details that SicamFile.GetPartsInfo builds from each database reader row
 * and adds to a SicamPartItemList. Every setter is private, so the constructor is the only place
 * values are set and an item is fixed once created. Its Key pairs project name with part name, and
 * the list uses it to find items and to reject a second row for the same pair.
 */
using Core = ValvoNia;
using System;

namespace Jalvavel.Interfaces.Feedback.Sicam.File
{
	/// <summary>
	/// One database row of part details; the integer ids default to -1 and the category to None.
	/// </summary>
	public class SicamPartItem
	{
		//**********************************************************************
		#region Object Template
		private SicamPartKey mKey;
		/// <summary>
		/// The single constructor assigns every field, including these, so the initial values are
		/// always replaced by whatever the caller passes.
		/// </summary>
		private int mProjectId = -1;
		private string mProjectName;
		private int mPartId = -1;
		private string mPartName;
		private double mPartLength;
		private int mProfileId = -1;
		private string mProfileName;
		/// <summary>
		/// GetPartsInfo fills this by casting the first character of the category column to the
		/// enum, so any character value can arrive here, not only named members.
		/// </summary>
		private Core.Base.Enums.Profile_Category mProfileCategory = Core.Base.Enums.Profile_Category.None;
		private int mMaterialId = -1;
		private string mMaterialName;
		private int mTreatmentId = -1;
		private string mTreatmentName;

		//======================================================================
		public SicamPartKey Key
		{
			// Set only in the constructor, so the key cannot drift from the name pair while the
			// item is held in the keyed list.
			get { return mKey; }
			private set { mKey = value; }
		}
		//======================================================================
		public int ProjectId
		{
			get { return mProjectId; }
			private set { mProjectId = value; }
		}
		//======================================================================
		public string ProjectName
		{
			get { return mProjectName; }
			private set { mProjectName = value; }
		}
		//======================================================================
		public int PartId
		{
			get { return mPartId; }
			private set { mPartId = value; }
		}
		//======================================================================
		public string PartName
		{
			get { return mPartName; }
			private set { mPartName = value; }
		}
		//======================================================================
		public double PartLength
		{
			get { return mPartLength; }
			private set { mPartLength = value; }
		}
		//======================================================================
		public int ProfileId
		{
			get { return mProfileId; }
			private set { mProfileId = value; }
		}
		//======================================================================
		public string ProfileName
		{
			get { return mProfileName; }
			private set { mProfileName = value; }
		}
		//======================================================================
		public Core.Base.Enums.Profile_Category ProfileCategory
		{
			get { return mProfileCategory; }
			private set { mProfileCategory = value; }
		}
		//======================================================================
		public int MaterialId
		{
			get { return mMaterialId; }
			private set { mMaterialId = value; }
		}
		//======================================================================
		public string MaterialName
		{
			get { return mMaterialName; }
			private set { mMaterialName = value; }
		}
		//======================================================================
		public int TreatmentId
		{
			get { return mTreatmentId; }
			private set { mTreatmentId = value; }
		}
		//======================================================================
		public string TreatmentName
		{
			get { return mTreatmentName; }
			private set { mTreatmentName = value; }
		} 
		#endregion
		//======================================================================
		#region Constructor

		public SicamPartItem(int projectId, string projectName, int partId, string partName, double partLength,
							 int profileId, string profileName, Core.Base.Enums.Profile_Category profileCategory,
							 int materialId, string materialName, int treatmentId, string treatmentName)
		{
			// The key pairs project name with part name, the same pairing SicamPart builds from
			// the log fields, so log parts can be looked up in SicamPartItemList.
			Key = new SicamPartKey(projectName, partName);
			// Key is built from these same two names just above, so the stored names are always
			// the ones the key was made from.
			ProjectName = projectName;
			ProjectId = projectId;
			PartName = partName;
			PartId = partId;
			// No range check is made here, so a zero or negative length is stored exactly as
			// given.
			PartLength = partLength;
			ProfileName = profileName;
			ProfileId = profileId;
			ProfileCategory = profileCategory;
			MaterialName = materialName;
			MaterialId = materialId;
			TreatmentName = treatmentName;
			TreatmentId = treatmentId;
		}

		#endregion

	}
}
