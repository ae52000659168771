/*
 * Extension methods that copy the identifying fields of part, assembly and drawing rows into new
 * ProjectEntity objects. All three overloads work the same way: they reject a null row and read
 * the project id and name and the entity id. They then take the entity name either as it is now
 * or, when oldName is true, as it was before the pending update. Last they read the source column.
 * Each overload fills only the ProjectEntity members for its own kind of row.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Base.Nesting;
using System;

namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    /// <summary>
    /// Extensions methods class
    /// </summary>
    public static class TemplatedEntitiesExtensions
    {
        /// <summary>
        /// Besides the common fields, this fills ProductId, ProductName and
        /// PreviousStandardProductName. The product name goes through ToStringValue, while the
        /// other text fields use ToString.
        /// </summary>
        public static ProjectEntity ToProjectEntity(this Part_Row partRow, bool oldName = false)
        {
            if (partRow == null)
                throw new ArgumentNullException(nameof(partRow));

            int projectId = ((Part_Base_Row)partRow).COM_ID.ToInt32();
            string projectName = partRow.COM_NAM.ToString();
            int partId = ((Part_Base_Row)partRow).PCE_ID.ToInt32();
            string partName;
            if (oldName)
            {
                // With oldName set, the Original version of PCE_NAM is read, which is the value
                // held before the row's changes were accepted. If IsFieldUpdate does not report
                // the field as updated, an InvalidOperationException is thrown instead of falling
                // back to the current name.
                if (partRow.IsFieldUpdate(@"PCE_NAM"))
                    partName = partRow.DataRow[@"PCE_NAM", System.Data.DataRowVersion.Original].ToString();
                else
                    throw new InvalidOperationException();
            }
            else
            {
                partName = ((Part_Base_Row)partRow).PCE_NAM.ToString();
            }
            string source = partRow.PCE_SRC.ToString(); ;
            int productId = ((Part_Base_Row)partRow).PRD_ID.ToInt32();
            string productName = partRow.PRD_NAME.ToStringValue();

            return new ProjectEntity
            {
                ProjectId = projectId,
                ProjectName = projectName,
                PartId = partId,
                PartName = partName,
                Source = source,
                ProductId = productId,
                ProductName = productName,
                PreviousStandardProductName = partRow.PreviousStandardProductName
            };
        }

        /// <summary>
        /// Fills only the project, assembly and source members, so the part, drawing, product and
        /// quantity members stay at their defaults.
        /// </summary>
        public static ProjectEntity ToProjectEntity(this Assembly_Row assemblyRow, bool oldName = false)
        {
            if (assemblyRow == null)
                throw new ArgumentNullException(nameof(assemblyRow));

            int projectId = ((Assembly_Base_Row)assemblyRow).COM_ID.ToInt32();
            string projectName = ((Assembly_Base_Row)assemblyRow).COM_NAM.ToString();
            int assemblyId = ((Assembly_Base_Row)assemblyRow).ASS_ID.ToInt32();
            string assemblyName;
            if (oldName)
            {
                // Same rule as for parts: the old ASS_NAM comes from the Original row version.
                // Asking for it when the field is not reported as updated throws.
                if (assemblyRow.IsFieldUpdate(@"ASS_NAM"))
                    assemblyName = assemblyRow.DataRow[@"ASS_NAM", System.Data.DataRowVersion.Original].ToString();
                else
                    throw new InvalidOperationException();
            }
            else
            {
                assemblyName = ((Assembly_Base_Row)assemblyRow).ASS_NAM.ToString();
            }
            string source = assemblyRow.ASS_SRC.ToString();

            return new ProjectEntity
            {
                ProjectId = projectId,
                ProjectName = projectName,
                AssemblyId = assemblyId,
                AssemblyName = assemblyName,
                Source = source
            };
        }

        /// <summary>
        /// Adds Quantity from DWG_QTY alongside the drawing id, name and source.
        /// </summary>
        public static ProjectEntity ToProjectEntity(this Drawing_Row drawingRow, bool oldName = false)
        {
            if (drawingRow == null)
                throw new ArgumentNullException(nameof(drawingRow));

            int projectId = ((Drawing_Base_Row)drawingRow).COM_ID.ToInt32();
            string projectName = drawingRow.COM_NAM.ToString();
            int drawingId = drawingRow.DWG_ID.ToInt32();
            string drawingName;
            if (oldName)
            {
                // The old DWG_NAM is read from the Original row version. A name that is not
                // reported as updated throws InvalidOperationException.
                if (drawingRow.IsFieldUpdate(@"DWG_NAM"))
                    drawingName = drawingRow.DataRow[@"DWG_NAM", System.Data.DataRowVersion.Original].ToString();
                else
                    throw new InvalidOperationException();
            }
            else
            {
                drawingName = ((Drawing_Base_Row)drawingRow).DWG_NAM.ToString();
            }
            string source = drawingRow.DWG_SRC.ToString();
            int quantity = ((Drawing_Base_Row)drawingRow).DWG_QTY.ToInt32();

            return new ProjectEntity
            {
                ProjectId = projectId,
                ProjectName = projectName,
                DrawingId = drawingId,
                DrawingName = drawingName,
                Source = source,
                Quantity = quantity
            };
        }
    }
}
