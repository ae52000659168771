/*
 * Builds a SapProgram for one fabrication job. Build first loads that job's detail rows and the
 * "xml_metavalues" metadata. It then handles each distinct bar id in turn and appends a sequence
 * of program lines for it. Line parameters are supplied as lambdas, so each one can read the
 * HasRun and Result values of earlier lines whenever it is invoked. A shared Com component per bar
 * is filled in from metadata and later given an Aufnr from those results. The program object is
 * created once in the constructor, so every Build call appends to the same program.
 */
using Simple.OData.Client;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.MetaData;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Garvevan.Sap.Data;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Garvevan.Sap.FabJobExport
{
    internal class SapUpdateProgramBuilder : IDisposable
    {
        #region protected fields

        private IExportThreadingManager exportThreading;
        private SapProgram pgm;
        private FabJobDetails_Table detailsTable;
        private MetaData_Table metaDatas;
        private ExportOptions options;

        #endregion protected fields

        #region private fields

        private int mefId = -1;

        #endregion private fields

        #region public properties

        /// <summary>
        /// Changing MefId before Build changes which job LoadTables reads.
        /// </summary>
        public int MefId { get => mefId; set => mefId = value; }

        #endregion public properties

        #region Constructor
        internal SapUpdateProgramBuilder(int mefId, IExportThreadingManager exportThreading, ExportOptions options)
        {
            this.exportThreading = exportThreading;
            pgm = new SapProgram();
            this.options = options;
            this.mefId = mefId;
        }

        #endregion
      
        /// <summary>
        /// Calls LoadTables before anything else, because BuildBarProgram queries both loaded
        /// tables.
        /// </summary>
        internal SapProgram Build()
        {
            LoadTables();
            // The list is materialized before the loop, and each distinct BAR_ID produces one
            // group of lines.
            foreach (int b in detailsTable.Select(d => d.BAR_ID.ToInt32()).Distinct().ToList())
            {
                BuildBarProgram(b);
            }
            return pgm;
        }

        private void LoadTables()
        {
            detailsTable = FabJobDetails_Factory.GetForFabJob(MefId);
            metaDatas = MetaData_Factory.GetForTable("xml_metavalues", new string[] { "MDT_X" });
        }

        /// <summary>
        /// The rows of bar b are sorted by assignment name, and the first of them supplies the
        /// bar-wide values: the SAP bar id, work center, stock ids and remnant length.
        /// </summary>
        private void BuildBarProgram(int b)
        {
            var candidateOdP2Join = new List<SapProgramLine>();
            // This query is deferred, so it is evaluated once by First and again by the foreach
            // loop.
            var barDets = from d in detailsTable
                          where d.BAR_ID.ToInt32() == b
                          orderby d.ASS_NAM.ToString()
                          select d;

            // First cannot find an empty sequence here, because b was taken from detailsTable
            // itself.
            Jalvavel.Interfaces.Garvevan.Sap.Data.FabJobDetails_Row barDet = barDets.First();
            // For example, NES_BON 7 and BAR_ID 42 give "7_42".
            string barIdForSap = String.Format("{0}_{1}", barDet.NES_BON.ToInt32(), barDet.BAR_ID.ToInt32());
            string workCenterNameForSap = options.WsToSapCL(barDet.WS_ID.ToInt32());
            string divisionForSap = options.Division;

            string sapIDS = barDet.NST_CLEIMP.ToString().Trim();
            // Substring skips index 0: "X12345678" gives Werks "1234" and Matnr "5678". A trimmed
            // value shorter than 9 characters throws ArgumentOutOfRangeException.
            String sapStuWerks = sapIDS.Substring(1, 4);
            string sapStuMatnr = sapIDS.Substring(5, 4);

            foreach (Jalvavel.Interfaces.Garvevan.Sap.Data.FabJobDetails_Row detail in barDets)
            {
                // The locals and the foreach variable are fresh on each iteration, so each lambda
                // reads its own row.
                string rootOdp = detail.ROOT_ODP.ToString();
                int rootOdpQte = detail.ROOT_ODP_QTE.ToInt32();
                SapProgramLine testSLOdp = new SapProgramLine(
                    new SapTestOdpQty(() => new SapTestOdpQtyParams(rootOdp, detail.ITM_QTY.ToInt32())) { SkipLines = 2 });


                SapProgramLine nestOdpSL = new SapProgramLine(
                    new SapDecQty(() => new SapDecQtyParams(rootOdp, detail.ITM_QTY.ToInt32()))); ;

                SapProgramLine spawnSL = new SapProgramLine(new SapSpawn(() => new SapSpawnParams(rootOdp, detail.ITM_QTY.ToInt32(), barIdForSap)
                {
                    ProjectId = detail.COM_ID.ToInt32(),
                    PartId = detail.PCE_ID.ToInt32(),
                    ItmQte = detail.ITM_QTY.ToInt32(),
                    Quantity = detail.ITM_QTY.ToInt32(),
                    NedId = detail.NED_ID.ToInt32(),
                    PartName = detail.PCE_NAM.ToString(),
                }
                    ) { SkipLines = 1 });

                SapProgramLine setNestSL = new SapProgramLine(new SapSetNest(() => new SapSetNestParams(rootOdp, barIdForSap)));

                // Each row adds four lines in a fixed order: test, decrement, spawn and set-nest.
                // Only the spawn and set-nest lines become candidates for the join.
                pgm.Add(testSLOdp);
                pgm.Add(nestOdpSL);
                pgm.Add(spawnSL);
                pgm.Add(setNestSL);
                candidateOdP2Join.Add(spawnSL);
                candidateOdP2Join.Add(setNestSL);
            }
            //Now we have to add the nest bar component plus the 
            //nest ODP procedure but need first the Aufnr

            Com component = new Com()
            {
                Werks = sapStuWerks,
                Matnr = sapStuMatnr,
                Meins = "ST",
                Bdmng = 1
            };

            // The metadata path is built from sapIDS with single quotes doubled for the DataTable
            // filter. If no row matches, the component gets no characteristic entries.
            var v = metaDatas.Select($"MDX_PATH='../BarNestRemnantsQualities/{sapIDS.Replace("'", "''")}/'").FirstOrDefault()?.MDT_X.ToString();
            var serializer = new XmlSerializer(typeof(StockToStockCharNav), new XmlRootAttribute("StockToStockCharNav"));
            StockToStockCharNav stucs = null;
            // An empty MDT_X value is treated like a missing row. Malformed XML makes Deserialize
            // throw, and nothing here catches it.
            if (!string.IsNullOrEmpty(v))
            {
                using (StringReader textReader = new StringReader(v))
                {
                    stucs = (StockToStockCharNav)serializer.Deserialize(textReader);
                }
            }
            if (stucs != null && stucs.Count > 0)
            {
                foreach (var stuc in stucs)
                {
                    component.ComToComCharNav.Add(new Char()
                    {
                        SymbolId = stuc.SymbolId,
                        Dimen = stuc.Dimen,
                        Atfor = stuc.Atfor,
                        Atnam = stuc.Atnam,
                        Atwrt = stuc.Atwrt,
                        Atflv = stuc.Atflv
                    });
                }
            }
            // This value is read once from the first row and captured by the set-comp lambda.
            decimal remnantLength1D = barDet.BAR_CHU.ToDecimal(-1);
            //time to check if we should Allocate a P4 process to the nest bar component.
            //Two situations can happen : we could create a P4 procedure from scratch
            //or we could join multiple ODP inside a common P4 procedure.
            if (candidateOdP2Join.Count > 1)
            {
                var nestLine = new SapProgramLine(new SapNestOdPs(() =>
                {
                    // Only candidates that have run contribute, and they do so in the order they
                    // were added.
                    List<string> odps = new List<string>();
                    foreach (var line in candidateOdP2Join)
                    {
                        if (line.HasRun) odps.Add(line.Result);
                    }
                    return new SapNestOdPsParams(barIdForSap, divisionForSap, workCenterNameForSap, odps);
                }));
                SapProgramLine setNestLine = new SapProgramLine(new SapSetComp(() =>
                {
                    // If the nest line gives a blank result, Aufnr falls back to the first
                    // candidate that ran. If no candidate ran, Aufnr is null.
                    if (!string.IsNullOrWhiteSpace(nestLine.Result))
                    {
                        component.Aufnr = nestLine.Result;
                    }
                    else
                    {
                        component.Aufnr = candidateOdP2Join.Where(l => l.HasRun).FirstOrDefault()?.Result;
                    }
                    return new SapSetCompParams(component, remnantLength1D);
                }));


                // These two lines are added after all per-row lines, so their lambdas can read the
                // results of those rows.
                pgm.Add(nestLine);
                pgm.Add(setNestLine);

            }

        }

        #region IDispose implementation

        bool disposedValue = false;

        /// <summary>
        /// Nothing is released. The flag only makes later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }
    }
    #endregion
}
