/*
 * Holds one row of project export data as plain read/write values and builds string keys from its
 * ids. GetGroupKey always joins ComId, DwgId and PceId, while GetKeyForExport builds a coarser or
 * finer key depending on two flags, so callers can bucket rows by the grouping the export needs.
 */
using System;

internal class ProjectExportListElement
	{

		#region Field

		private int mComId;
		private int mDwgId;
		private int mPceId;
		private int mPrfId;
		private int mMatId;
		private int mTrtId;
		private string mComNam;
		private string mDwgNam;
		private string mCliCod;
		private string mCudNam;
		private string mComFin;
		private string mPceSrc;
		private string mPrfNam;
		private string mMatNam;
		private string mTrtNam;
		private double mWgtTot;
		private string mPceNam;
		private int mQtyTot;
		private string mPceCmt3;
		private string mPceTyp;
		private bool mExportByPart;

		#endregion

		#region Properties

		public int ComId
		{
			get { return this.mComId; }
			set { this.mComId = value; }
		}
		public int DwgId
		{
			get { return this.mDwgId; }
			set { this.mDwgId = value; }
		}
		public int PceId
		{
			get { return this.mPceId; }
			set { this.mPceId = value; }
		}
		public int PrfId
		{
			get { return this.mPrfId; }
			set { this.mPrfId = value; }
		}
		public int MatId
		{
			get { return this.mMatId; }
			set { this.mMatId = value; }
		}
		public int TrtId
		{
			get { return this.mTrtId; }
			set { this.mTrtId = value; }
		}

		public string ComNam
		{
			get { return this.mComNam; }
			set { this.mComNam = value; }
		}
		public string DwgNam
		{
			get { return this.mDwgNam; }
			set { this.mDwgNam = value; }
		}
		public string CliCod
		{
			get { return this.mCliCod; }
			set { this.mCliCod = value; }
		}
		public string CudNam
		{
			get { return this.mCudNam; }
			set { this.mCudNam = value; }
		}
		public string ComFin
		{
			get { return this.mComFin; }
			set { this.mComFin = value; }
		}
		public string PceSrc
		{
			get { return this.mPceSrc; }
			set { this.mPceSrc = value; }
		}
		public string PrfNam
		{
			get { return this.mPrfNam; }
			set { this.mPrfNam = value; }
		}
		public string MatNam
		{
			get { return this.mMatNam; }
			set { this.mMatNam = value; }
		}
		public string TrtNam
		{
			get { return this.mTrtNam; }
			set { this.mTrtNam = value; }
		}
		public double WgtTot
		{
			get { return this.mWgtTot; }
			set { this.mWgtTot = value; }
		}
		public string PceNam
		{
			get { return this.mPceNam; }
			set { this.mPceNam = value; }
		}
		public int QtyTot
		{
			get { return this.mQtyTot; }
			set { this.mQtyTot = value; }
		}
		public string PceCmt3
		{
			get { return this.mPceCmt3; }
			set { this.mPceCmt3 = value; }
		}
		public string PceTyp
		{
			get { return this.mPceTyp; }
			set { this.mPceTyp = value; }
		}
		public bool ExportByPart
		{
			get { return this.mExportByPart; }
			set { this.mExportByPart = value; }
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Every string starts as String.Empty instead of null, so the TrtNam check in
		/// GetKeyForExport skips the treatment part for a fresh element; numbers start at zero.
		/// </summary>
		public ProjectExportListElement()
		{
			this.ComId = 0;
			this.DwgId = 0;
			this.PceId = 0;
			this.PrfId = 0;
			this.MatId = 0;
			this.TrtId = 0;
			this.ComNam = String.Empty;
			this.DwgNam = String.Empty;
			this.CliCod = String.Empty;
			this.CudNam = String.Empty;
			this.ComFin = String.Empty;
			this.PceSrc = String.Empty;
			this.PrfNam = String.Empty;
			this.MatNam = String.Empty;
			this.TrtNam = String.Empty;
			this.WgtTot = 0.00;
			this.PceNam = String.Empty;
			this.QtyTot = 0;
			this.PceCmt3 = String.Empty;
			this.PceTyp = String.Empty;
			this.ExportByPart = false;
		}

		#endregion

		/// <summary>
		/// Joins the three ids with underscores; for example ComId 12, DwgId 3 and PceId 45 give
		/// "12_3_45".
		/// </summary>
		public string GetGroupKey()
		{
			return this.ComId.ToString() + "_" + this.DwgId.ToString() + "_" + this.PceId.ToString();
		}
		/// <summary>
		/// Builds the key from ComId, then optionally DwgId, then either PceId or PrfId and MatId,
		/// then TrtNam if set. It reads the exportByPart argument, not the ExportByPart property.
		/// Example: ComId 12, DwgId 3, PrfId 7, MatId 2, empty TrtNam, splitByDrawing true and
		/// exportByPart false give "12_3_7_2".
		/// </summary>
		public string GetKeyForExport(bool splitByDrawing, bool exportByPart)
		{
			string key = this.ComId.ToString();

			if (splitByDrawing)
				key += "_" + this.DwgId.ToString();

			// By part, each piece gets its own key; otherwise rows sharing profile and material
			// collapse onto one key.
			if (exportByPart)
				key += "_" + this.PceId.ToString();
			else
				key += "_" + this.PrfId.ToString() + "_" + this.MatId.ToString();

			// An empty treatment name adds nothing, so untreated rows keep the shorter key.
			if (this.TrtNam != "")
				key += "_" + this.TrtNam;

			return key;
		}

	}
