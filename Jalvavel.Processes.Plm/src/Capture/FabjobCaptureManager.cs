/*
 * Creates one image per part row found for a given id. GetRowIds looks up the parts by that id and
 * returns their PCE_ID values. GetResult loads the rows for the given records, draws each with
 * CapturePartRow, encodes it in ImageFormat and stores the bytes under its PCE_ID. Both methods
 * return null when the lookup finds nothing, and the capture loop stops early once Cancel is set.
 */
using Microsoft.SqlServer.Server;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Base.Capture;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Capture
{
    public class FabjobCaptureManager : PartCaptureManager
    {
        #region Public Constructors

        public FabjobCaptureManager(int mefId) : base(mefId)
        {
        }

        #endregion Public Constructors

        #region Public Properties

        public override string Name => "FabjobCapture";

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// muss überschrieben werden  
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected override List<int> GetRowIds(int id)
        {
            var part = Part_Factory.GetByMefId(id);

            if (part != null && part.Count > 0)
            {
                return part.Select(p => p.PCE_ID.ToInt32()).ToList();
            }
            // An empty lookup gives null, not an empty list.
            return null;
        }

        /// <summary>
        /// muss überschrieben werden 
        /// </summary>
        /// <param name="rowIds"></param>
        /// <returns>type of image bytes</returns>
        protected override Dictionary<int, byte[]> GetResult(List<SqlDataRecord> rowIds)
        {
            int index = 0;
            Dictionary<int, byte[]> imageBytes = null;
            Part_Table parts = Part_Factory.GetByRowIds(rowIds);

            if (parts != null && parts.Count > 0)
            {
                imageBytes = new Dictionary<int, byte[]>();

                foreach (Part_Row p in parts)
                {
                    // Cancel is checked before each row, so the images already made are still
                    // returned.
                    if (Cancel)
                        break;

                    int pceId = p.PCE_ID.ToInt32();

                    // The using block disposes the bitmap once its bytes have been written.
                    using (var bitmap = CapturePartRow(p))
                    {
                        // Dictionary.Add throws if two rows share a PCE_ID.
                        imageBytes.Add(pceId, BaseCaptureManager.BitmapToBytes(bitmap, ImageFormat));
                    }

                    // The index is incremented before the division, so progress ends at 100; with
                    // 3 rows the cast truncates 33.3, 66.7 and 100 to 33, 66 and 100.
                    OnCaptureCreated(pceId, p.PCE_NAM.ToString(), (int)((++index / (double)parts.Count) * 100));
                }
            }

            return imageBytes;
        }

        #endregion Protected Methods
    }
}
