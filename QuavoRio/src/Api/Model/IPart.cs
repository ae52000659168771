/*
 * Describes a part on top of IModelObject, with its numbering series, class, material, profile,
 * position and deforming data. Attached bolts, booleans, components, reinforcements, surface
 * treatments and welds come back as enumerators. Geometry comes as a solid, chosen by creation
 * type or forming states, and as centre or reference lines in an untyped ArrayList.
 */
using System.Collections;
using QuavoRio.Api.Forming;

namespace QuavoRio.Api.Model;

public interface IPart : IModelObject, IObject, ITekla, IIAssemblable
{
    INumberingSeries AssemblyNumber { get; set; }

    TPart.CastUnitTypeEnum CastUnitType { get; set; }

    string Class { get; set; }

    IDeformingData DeformingData { get; set; }

    string Finish { get; set; }

    IMaterial Material { get; set; }

    string Name { get; set; }

    INumberingSeries PartNumber { get; set; }

    IPosition Position { get; set; }

    IProfile Profile { get; set; }

    bool CompareTo(IPart PartToCompare);

    IModelObjectEnumerator GetBolts();

    IModelObjectEnumerator GetBooleans();
    
    IModelObjectEnumerator GetComponents();

    string GetPartMark();

    IModelObjectEnumerator GetReinforcements();

    ISolid GetSolid();

    ISolid GetSolid(TSolid.SolidCreationTypeEnum SolidCreationType);
    
    ISolid GetSolid(IFormingStates formingStates);

    IModelObjectEnumerator GetSurfaceTreatments();

    IModelObjectEnumerator GetWelds();

    ArrayList GetCenterLine(bool withCutsFittings);

    ArrayList GetReferenceLine(bool withCutsFittings);
}
