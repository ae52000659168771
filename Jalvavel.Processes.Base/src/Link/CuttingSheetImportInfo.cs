/*
 * Holds cutting sheet import entries, each linking a mef id to a nesting id, nesting number and
 * nesting type, together with a separate list of mef ids and a flag that decides whether those ids
 * count. GetMefIds adds the separate ids only when the flag is set, while GetAllMefIds always adds
 * them. Both return distinct ids in first-seen order, entries first. Merge appends another list's
 * entries and separate ids, and it can turn the flag on but never off.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Base.Link
{
    public class CuttingSheetImportInfoList : List<CuttingSheetImportInfo>
    {
        /// <summary>
        /// May be null when the second constructor receives null, which is why the readers and
        /// Merge test it.
        /// </summary>
        private List<int> _mefIds;
        
        /// <summary>
        /// Returns a new array, so changing the result does not touch the stored ids.
        /// </summary>
        public int[] MefIds => _mefIds.ToArray();

        public bool ExportMefWithoutNesting { get; set; }

        public CuttingSheetImportInfoList()
        {
            _mefIds = new List<int>();
        }

        public CuttingSheetImportInfoList(List<int> mefIds)
        {
            // Stores the caller's list itself, so later changes the caller makes to that list show
            // up here.
            _mefIds = mefIds;
        }
        
        /// <summary>
        /// Holt eine Aufstellung aller mef Ids sowie falls existierend jene von <see cref="ExportMefWithoutNesting"/>.
        /// </summary>
        /// <returns>Eine Aufstellung aller Mef Ids.</returns>
        public List<int> GetMefIds()
        {
            // Example: entries with mef ids 5, 5, 7 and separate ids [7, 9] give [5, 7] with the
            // flag off and [5, 7, 9] with it on.
            var mefIds = new List<int>();
            foreach (var info in this)
            {
                if (!mefIds.Contains(info.MefId))
                {
                    mefIds.Add(info.MefId);
                }
            }

            if (ExportMefWithoutNesting)
            {
                if (_mefIds != null)
                {
                    foreach (var mefId in _mefIds)
                    {
                        if (!mefIds.Contains(mefId))
                        {
                            mefIds.Add(mefId);
                        }
                    }
                }
            }
            
            return mefIds;
        }

        /// <summary>
        /// Holt eine Aufstellung aller mef Ids und aller mefIds die es ohne Nestings für Kundenteile gibt.
        /// </summary>
        /// <returns>Eine Aufstellung aller Mef Ids.</returns>
        public List<int> GetAllMefIds()
        {
            var mefIds = new List<int>();
            foreach (var info in this)
            {
                if (!mefIds.Contains(info.MefId))
                {
                    mefIds.Add(info.MefId);
                }
            }

            // Unlike GetMefIds, this ignores ExportMefWithoutNesting, so the example above always
            // yields [5, 7, 9].
            if (_mefIds != null)
            {
                foreach (var mefId in _mefIds)
                {
                    if (!mefIds.Contains(mefId))
                    {
                        mefIds.Add(mefId);
                    }
                }
            }
            
            return mefIds;
        }
        
        public List<int> GetPlateNestings()
        {
            // Keeps duplicates and the entry order, and returns an empty list when no entry is of
            // type Plate.
            return this.Where(info => info.NestingType == NestingType.Plate).Select(info => info.NestingId).ToList();
        }
        
        public void Merge(CuttingSheetImportInfoList cuttingSheetImportInfos)
        {
            if (cuttingSheetImportInfos == null)
            {
                throw new System.ArgumentNullException(nameof(cuttingSheetImportInfos));
            }
            AddRange(cuttingSheetImportInfos);

            // Created here so that the incoming ids can be added even if this list was built with
            // null.
            if (_mefIds == null)
            {
                _mefIds = new List<int>();
            }

            if (cuttingSheetImportInfos.ExportMefWithoutNesting)
            {
                ExportMefWithoutNesting = true;
            }

            if (cuttingSheetImportInfos._mefIds != null)
            {
                // Duplicates are kept here and are only removed when GetMefIds or GetAllMefIds
                // reads the list.
                _mefIds.AddRange(cuttingSheetImportInfos._mefIds);
            }
        }
    }

    public class CuttingSheetImportInfo
    {
        public int MefId { get; private set; }
        public int NestingId { get; private set; }
        public int NestingNumber { get; private set; }
        public NestingType NestingType { get; private set; }

        public CuttingSheetImportInfo(int mefId, int nestingId, int nestingNumber, NestingType nestingType)
        {
            MefId = mefId;
            NestingNumber = nestingNumber;
            NestingType = nestingType;
            NestingId = nestingId;
        }
    }
}
