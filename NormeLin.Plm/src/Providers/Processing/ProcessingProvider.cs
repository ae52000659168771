/*
 * Turns processing IDs into nesting-handling records. Each public method asks NestBar_Factory for
 * a DataTable over the inherited Connection, then copies every row, in table order, into a new
 * HandlingNestingEntity. The bar path and the bundle path use different factory calls and fill
 * different sets of columns, so which fields are populated depends on the method called. No state
 * is kept between calls beyond the base-class connection.
 */
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.NestBar;
using Jalvavel.Logic.Objects.Handling;
using NormeLin.Base.Providers;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Handling.Interfaces;
using Jalvavel.Logic.Objects.Providers.Feedback;

namespace NormeLin.Plm.Providers.Processing
{
    internal class ProcessingProvider : ProviderBase, IProcessingProvider
    {
        /// <summary>
        /// The database parameters go straight to ProviderBase, which supplies the Connection that
        /// both queries use.
        /// </summary>
        public ProcessingProvider(IDbParams dbParams) : base(dbParams)
        {
        }

        /// <summary>
        /// Returns one entity per row of the bar query, so an empty table gives an empty list
        /// rather than null. Columns are read by name, so the result set must contain every column
        /// listed below; a missing one makes the DataRow indexer throw.
        /// </summary>
        public List<IHandlingNestingEntity> GetForProcessingBar(List<int> processingIds)
        {
            var bundleBarIds = NestBar_Factory.GetBarsIdsFromProcessIds(processingIds, Connection);

            var list = new List<IHandlingNestingEntity>();

            foreach (DataRow row in bundleBarIds.Rows)
            {
                var entity = new HandlingNestingEntity();

                entity.PaintingId = row["PaintingId"].ToInt32();
                entity.JobNumber = row["JobNumber"].ToString();
                entity.Width = row["Width"].ToDoubleNullable();
                entity.ProfileName = row["ProfileName"].ToString();
                entity.MaterialName = row["MaterialName"].ToString();
                entity.TrackingId = row["TrackingId"].ToString();
                entity.CuttingSheet = row["CuttingSheet"].ToString();
                entity.Length = row["Length"].ToDouble();
                entity.ProfileId = row["ProfileId"].ToInt32();
                entity.TreatmentName = row["TreatmentName"].ToString();
                entity.TreatmentId = row["TreatmentId"].ToInt32();
                entity.NextWorkstation = row["NextWorkstation"].ToString();
                entity.Warehouse = row["Warehouse"].ToString();
                entity.PaintingName = row["PaintingName"].ToString();
                entity.BarId = row["BarId"].ToInt32();
                entity.BarQuantity = row["BarQuantity"].ToInt32();
                entity.StorageLocation = row["StorageLocation"].ToString();
                entity.Number = row["Number"].ToInt32();
                entity.MaterialId = row["MaterialId"].ToInt32();
                entity.ProcessingId = row["ProcessingId"].ToInt32();

                list.Add(entity);
            }
            return list;
        }

        /// <summary>
        /// Unlike the bar variant, this method also fills RemnantLength and reads text columns
        /// through ToTrim. It never assigns PaintingId, ProfileId or MaterialId, so those keep
        /// whatever HandlingNestingEntity gives them by default.
        /// </summary>
        public List<IHandlingNestingEntity> GetForProcessingBundle(List<int> processingIds)
        {
            var bundleBarIds = NestBar_Factory.GetBarsIdsFromProcessAndBundlesIds(processingIds, Connection);

            var list = new List<IHandlingNestingEntity>();

            foreach (DataRow row in bundleBarIds.Rows)
            {
                var entity = new HandlingNestingEntity();

                entity.Warehouse = row["Warehouse"].ToTrim();
                entity.TrackingId = row["TrackingId"].ToTrim();
                entity.NextWorkstation = row["NextWorkstation"].ToTrim();
                entity.TreatmentId = row["TreatmentId"].ToInt32();
                entity.ProcessingId = row["ProcessingId"].ToInt32();
                entity.BarQuantity = row["BarQuantity"].ToInt32();
                entity.BarId = row["BarId"].ToInt32();
                entity.PaintingName = row["PaintingName"].ToTrim();
                entity.Length = row["Length"].ToDouble();
                entity.TreatmentName = row["TreatmentName"].ToTrim();
                entity.CuttingSheet = row["CuttingSheet"].ToTrim();
                entity.Number = row["Number"].ToInt32();
                entity.Width = row["Width"].ToDoubleNullable();
                entity.MaterialName = row["MaterialName"].ToTrim();
                entity.ProfileName = row["ProfileName"].ToTrim();
                entity.JobNumber = row["JobNumber"].ToTrim();
                entity.StorageLocation = row["StorageLocation"].ToTrim();
                // RemnantLength is read only on this path; entities from GetForProcessingBar never
                // have it assigned.
                entity.RemnantLength = row["RemnantLength"].ToDouble();

                list.Add(entity);
            }
            return list;
        }
    }
}
