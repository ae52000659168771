/*
 * Turns a Part_Row data row into the Jalvavel Part logic object linked to that row, copying the
 * ids and trimmed names of the part, material, profile and treatment one field at a time. A null
 * row gives null.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.ProjectManager;
using NormeLin.Base.Providers.Mappers;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.Providers.Mappers.ProjectManager
{
    internal static class PartMapper
    {
        internal static Jalvavel.Logic.Objects.ProjectManager.Part PartRowToPart(Part_Row partRow)
        {
            var part = (Jalvavel.Logic.Objects.ProjectManager.Part) null;
            if (partRow != null)
            {
                // The Part instance comes from the row's GetLogicObjectReference rather than being
                // built here, and the lines below overwrite its fields.
                part = (Jalvavel.Logic.Objects.ProjectManager.Part) partRow.GetLogicObjectReference<Jalvavel.Logic.Objects.ProjectManager.Part>();
                part.Id = partRow.PCE_ID.ToInt32(0);
                part.Name = partRow.PCE_NAM.ToTrim();
                part.Description = partRow.PCE_DES.ToTrimNullable();
                part.MaterialId = partRow.MAT_ID.ToInt32(0);
                part.MaterialName = partRow.MAT_NAM.ToTrimNullable();
                part.ProfileId = partRow.PRF_ID.ToInt32(0);
                part.ProfileName = partRow.PRF_NAM.ToTrimNullable();
                // Unlike the other ids, TreatmentId is nullable, but wrapping the converted value
                // in new int? means it is never left null here.
                part.TreatmentId = new int?(partRow.TRT_ID.ToInt32(0));
                part.TreatmentName = partRow.TRT_NOM.ToTrimNullable();
            }
            return part;
        }
    }
}
