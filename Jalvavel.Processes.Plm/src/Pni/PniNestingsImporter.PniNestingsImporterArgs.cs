/*
 * Carry the data going into and coming out of a nesting import. PniNestingsImporterArgs groups the
 * input collections, identifiers and option flags into one object. PniNestingsImporterResult
 * returns the collected exceptions together with the import information.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using ValvoNia.Base.Exceptions;
using NormeLin.Plm.Extensions;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Pni;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.Pni
{
    public class PniNestingsImporterArgs
    {
        public List<ProjectEntity> ProjectEntities { get; set; }
        public List<InventoryItem> InventoryItems { get; set; }
        public Nestings Nestings { get; set; }
        public int UserId { get; set; }
        public bool NoRun { get; set; }
        public bool DeleteExistingFabjob { get; set; }
        /// <summary>
        /// NestingId and MefId start at 0 unless set, and OptimizeShape and IsDDXImport start
        /// false; every other property takes its type default.
        /// </summary>
        public int NestingId { get; set; } = 0;
        public int MefId { get; set; } = 0;
        public Core.Base.Enums.CheckProductionMode CheckProductionMode { get; set; }
        public bool IncreaseProjectQty { get; set; }
        public bool OptimizeShape { get; set; } = false;
        public bool IsDDXImport { get; set; } = false;
    }

    public class PniNestingsImporterResult
    {
        /// <summary>
        /// Both lists are stored exactly as passed, with no null check, and the private setters
        /// leave the constructor as the only place they are assigned.
        /// </summary>
        public PniNestingsImporterResult(List<Exception> exceptions, CuttingSheetImportInfoList importInfos)
        {
            Exceptions = exceptions;
            ImportInfos = importInfos;
        }

        public CuttingSheetImportInfoList ImportInfos { get; private set; }
        public List<Exception> Exceptions { get; private set; }
    }
}
