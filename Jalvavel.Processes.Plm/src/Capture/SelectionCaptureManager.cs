/*
 * Captures images of the parts in a selection. GetRowIds turns a selection id into part ids, and
 * GetResult loads the parts for the given records, renders each one to a bitmap and stores its
 * encoded bytes under the part id, reporting progress as it goes and stopping early when Cancel is
 * set.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using Microsoft.SqlServer.Server;
using NormeLin.Base;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Capture;
using NormeLin.Plm.Part;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.Capture
{
    public class SelectionCaptureManager : PartCaptureManager
    {
        public override string Name
        {
            get {return "Selection" ;}
        }

        public SelectionCaptureManager(int slcId) : base(slcId) {}


        /// <summary>
        /// Returns null both when no table comes back and when the table is empty, so callers never
        /// get an empty list.
        /// </summary>
        protected override List<int> GetRowIds(int id)
        {

            var slcFactory = Part_Factory.GetBySlcId(id);

            if (slcFactory != null)
            {
                var result = new List<int>();

                if (slcFactory.Count > 0)
                {
                    foreach (Part_Row part in slcFactory)
                    {
                        result.Add(part.PCE_ID.ToInt32());
                    }
                    return result;
                }
            }
            return null;
        }
            
        protected override Dictionary<int, byte[]> GetResult(List<SqlDataRecord> rowIds)
        {
            GC.Collect();
            GC.Collect();

            // Null or empty input returns null; if the lookup finds no parts, result is never
            // created and null is returned too.
            if (rowIds != null && rowIds.Count > 0)
            {
                Dictionary<int, byte[]> result = null;

                Part_Table partFactory = Part_Factory.GetByRowIds(rowIds);

                if (partFactory != null && partFactory.Count > 0)
                {
                    int i = 0;

                    result = new Dictionary<int, byte[]>();

                    foreach (Part_Row part in partFactory)
                    {
                        // Cancelling keeps the parts captured so far in the returned dictionary.
                        if (this.Cancel)
                            break;

                        int id = part.PCE_ID.ToInt32();
                        // The cast to double avoids integer division; with 4 parts the
                        // pre-incremented i reports 25, 50, 75 and 100.
                        OnCaptureCreated(id, part.PCE_NAM.ToString(), (int)((double)++i / partFactory.Count * 100));
                        GC.Collect();
                        using (var bitmap = CapturePartRow(part))
                        {
                            // Dictionary.Add throws if the same part id appears twice.
                            result.Add(id, BaseCaptureManager.BitmapToBytes(bitmap, this.ImageFormat));
                        }
                        GC.Collect();
                    }
                }
                return result;
            }
            return null;
        }
    }
}
