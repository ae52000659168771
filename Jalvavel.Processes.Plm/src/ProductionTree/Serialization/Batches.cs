/*
 * XML-serializable batch model. Batches is a list with lookup by id, and Batch holds a batch's
 * name, id, load constraints, bars and transforms. The parameterised constructor derives the name
 * and id from the MEF, nest and batch numbers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
	{
	[Serializable]
	[XmlRoot("Batches")]
	public class Batches : List<Batch>
		{
		/// <summary>
		/// Compares the decimal text of each BatchId to the string argument, so "42" finds BatchId
		/// 42 but " 42" or "042" do not. The first match wins.
		/// </summary>
		public Batch GetById(string id)
			{
			Batch retVal = null;
			foreach (Batch eachChild in this)
				{
				if (eachChild.BatchId.ToString() == id)
					{
					retVal = eachChild;
					break;
					}
				}

			return retVal;
			}
		}

	[Serializable]
	[XmlRoot("Batch")]
	[DebuggerDisplay("BatchId={this.BatchId}, Name={this.Name}")]
	public class Batch
		{
		string name = "";
		int batchId = -1;
		int bundleId = -1;
		int selectedOrder = -1;


		[XmlAttribute("Name")]
		public string Name
			{
			get => name;
			set => name = value;
			}

		[XmlAttribute("ID")]
		public int BatchId
			{
			get => batchId;
			set => batchId = value;
			}


		LoadingAreas loadConstraints;

		[XmlArray("LoadConstraints")]
		[XmlArrayItem("LoadConstraint")]
		public LoadingAreas LoadConstraints
			{
			get => loadConstraints;
			set => loadConstraints = value;
			}


		/// <summary>
		/// XmlSerializer reads this Specified property to omit the LoadConstraints element when the
		/// list is empty.
		/// </summary>
		[XmlIgnore]
		public bool LoadConstraintsSpecified => loadConstraints.Count > 0;


		Parts parts;

		Bars allBars;
		[XmlArray("AllBars")]
		[XmlArrayItem("Bar")]
		public Bars AllBars
			{
			get => allBars;
			set => allBars = value;
			}


		BarRefs rootBars;

		[XmlArray("RootBars")]
		[XmlArrayItem("Bar")]
		public BarRefs RootBars
			{
			get => rootBars;
			set => rootBars = value;
			}

		BarRefs leafBars;

		[XmlArray("LeafBars")]
		[XmlArrayItem("Bar")]
		public BarRefs LeafBars
			{
			get => leafBars;
			set => leafBars = value;
			}

		Transforms transforms;

		[XmlArray("Transforms")]
		[XmlArrayItem("Transform")]
		public Transforms Transforms
			{
			get => transforms;
			set => transforms = value;
			}



		private int nesId;
		[XmlIgnore]
		public int NesId { get => nesId; set => nesId = value; }

		private bool isPseudo;
		[XmlIgnore]
		public bool IsPseudo { get => isPseudo; set => isPseudo = value; }

		[XmlIgnore]
		public int BundleId
			{
			get { return bundleId; }
			set { bundleId = value; }
			}
		public int SelectedOrder { get => selectedOrder; set => selectedOrder = value; }

		public Batch()
			{
			loadConstraints = new LoadingAreas();
			parts = new Parts();
			allBars = new Bars();
			rootBars = new BarRefs();
			leafBars = new BarRefs();
			transforms = new Transforms();

			}

		/// <summary>
		/// Name is mef-nest-batch, and id is abs(batchNo) * 10000000 + abs(nestId). For example,
		/// mefId 12, nestId 345 and batchNo -2 give name 12-345--2 and id 20000345. A batchNo
		/// magnitude of 215 or more pushes the product past int range. Pseudo batches keep BundleId
		/// -1.
		/// </summary>
		public Batch(int mefId, int nestId, int batchNo, bool isPseudo) :
			this()
			{
			string name = string.Format("{0}-{1}-{2}", mefId, nestId, batchNo);
			int batchId = (Math.Abs(batchNo) * 10000000) + Math.Abs(nestId);
			this.name = name;
			this.batchId = batchId;
			this.isPseudo = isPseudo;

			if (!isPseudo)
				bundleId = batchNo;
			}
		
		}

	}
