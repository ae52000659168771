using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Ini;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;

namespace Jalvavel.Solrozo.Base.Applications
{
	internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
	{
		#region events

		public event AgiFileEventHandler AgiFileCreated;

		public event AgiFileExEventHandler AgiFileRead;

		public event AgiFileEventHandler BeforeOptimize;

		#endregion

		#region properties

		public override string Name => AgiStr;

		protected StockTypeCollection StockTypeCollection
		{
			get
			{
				if (m_stockTypeCollection == null)
				{
					// The collection is built and translated only on first access and then cached;
					// a getter that finds it null reloads it, so a failing GetAll or DoTrad is
					// retried on the next read.
					m_stockTypeCollection = ValvoNia.Base.TradCombos.StockTypeCollection.GetAll();
					// Translation runs once, before the collection is cached, so every later
					// caller sees the translated names.
					m_stockTypeCollection.DoTrad();
				}
				return m_stockTypeCollection;
			}
		}

		/// <summary>
		/// Setting this only records the request; it has effect only where the optimization or
		/// reading code checks it, and it is never reset here.
		/// </summary>
		public bool CancelPending
		{
			get => m_cancelPending;
			set => m_cancelPending = value;
		}

		#endregion

		#region fields

		private StockTypeCollection m_stockTypeCollection;

		/// <summary>
		/// Workspace settings: map from WsIdt to index.
		/// </summary>
		private Dictionary<int, int> m_wsIdt2Index;

		/// <summary>
		/// Indicates interruption request.
		/// </summary>
		private bool m_cancelPending;

		#endregion

		public AgiApplication()
		{
			// The working directory is changed for the whole lifetime of the instance and only
			// restored by Dispose; an instance that is never disposed leaves it changed.
			SetCurrentDirectory();
		}

		/// <summary>
		/// The working directory is restored before the derived cleanup runs, so DisposeAgiRin
		/// already sees the directory that was current before construction.
		/// </summary>
		public virtual void Dispose()
		{
			RestoreCurrentDirectory();

			DisposeAgiRin();
		}

		/// <summary>
		/// Dispose of the AGI application.
		/// </summary>
		protected abstract void DisposeAgiRin();

		/// <summary>
		/// Returns the front lines of each bar of the given nesting.
		/// </summary>
		/// <remarks>
		/// The return value is a non generic IEnumerable because
		/// there is no common type between RinFrontLines and the
		/// array that can be returned by WCF.
		/// </remarks>
		protected abstract IEnumerable GetAdvFrontLines(object agiNesting);

		#region abstract methods

		/// <summary>
		/// Raises AgiFileCreated for the files it writes.
		/// </summary>
		public abstract void CreateAgiFiles(List<MaterialData> bradavanMaterialData, string agiOutputPath, int dprGenerationMethod, int mefId, string userName, Color color);

		/// <summary>
		/// When raiseEvents is false, AgiFileRead is not expected to be raised for the files read.
		/// </summary>
		public abstract List<PlateNesting> ReadAgiFiles(List<MaterialData> bradavanMaterialData, string agiOutputPath, string userName, bool raiseEvents = true, bool forceExplode = false);

		public abstract List<Exception> Optimize(List<MaterialData> bradavanMaterialData, string agiOutputPath, int maxTime, bool doPathFinder, bool doNesterOptimize = true);

        /// <summary>
        /// Returns the nestings held in the AGI files of a single material.
        /// </summary>
        public abstract List<PlateNesting> ReadStages(MaterialData materialData, string agiOutputPath);

        public abstract void UpdateFormatsIds(List<MaterialData> bradavanMaterialData, string agiOutputPath, Dictionary<int, int> newFormatsIds);

        public abstract void Update(MaterialData materialData, string agiOutputPath, int dprGenerationMethod, int mefId, bool forceResetParts = false, Dictionary<string, string> barIdts = null);

		public abstract void UpdateNestResults(List<MaterialData> bradavanMaterialData, List<NestdetUpdateInfo> nestdetUpdateInfos, string agiOutputPath);

		/// <summary>
		/// When agiFileName is null, the file to read is left to the derived class.
		/// </summary>
		public abstract PartsUsedInAgi GetPartsUsedInAgi(int nesBon, string agiOutputPath, string agiFileName = null);

		public abstract bool UpdateNestingInfo(MaterialData materialData, string agiOutputPath, string userName, Dictionary<string, string> barIdts = null, Dictionary<string, int> barInfosComplement = null);

		/// <summary>
		/// Assumes that the AGI files of the nesting result have already been created
		/// </summary>
		/// <remarks>
		/// Explodes the given nesting result in a list of nesting (one per stock type).
		/// The generated nesting geometry depend on the source nesting geometry:
		///   - only one nesting generated if the source geometry is straight line
		///   - as many nesting as stock types generated if the source geometry is free contour (one nesting per stock type)
		///   - at most 2 nesting per stock type generated if the source geometry is grouped (one nesting per group per stock type)
		/// </remarks>
		public abstract void Explode(List<MaterialData> materialDataList, string agiOutputPath, int sourceNestDorrevikId, Dictionary<int, string> nestDorrevikIdsWithBarGuids);

		public abstract void UpdateWs(List<MaterialData> bradavanMaterialData, string agiOutputPath, string userName, Color color);

		/// <summary>
		/// Merge result from another AGI application.
		/// </summary>
		/// <remarks>
		/// This method can merge the result of AGI priority optimization.
		/// </remarks>
		public abstract void MergeFromAgi(MaterialData materialData, IAgiApplication agiAppSrc, int dprGenerationMethod, string userName, bool forceExplode = false);

        public abstract void ChangeAgiFormats(MaterialData md, Dictionary<int, int> newFormatsIds);

        public abstract void UpdateAgiFormatCasting(MaterialData md);

        #endregion

    }
}
