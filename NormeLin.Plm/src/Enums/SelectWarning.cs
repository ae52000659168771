/*
 * Warning codes numbered implicitly from PoidsNull 0 to JobStatusNotCompatible 13, so inserting or
 * reordering members shifts every later value.
 */
namespace NormeLin.Plm.Enums
{
    public enum SelectWarning
    {
        PoidsNull,
        SectionNull,
        NonExportable,
        NonExportableMiseEnBarre,
        NonExportableProject,
        NoWorkstationDefine,
        PartNotChecked,
        StandardProject,
        QuantityNull,
        DrawingDifferentStatus,
        CatalogProject,
        PoidsSurfaceArecalculer,
        NomenclatureSeule,
        JobStatusNotCompatible,
    }
}
