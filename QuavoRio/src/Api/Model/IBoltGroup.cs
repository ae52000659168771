/*
 * Common settings for every bolt group: standard, size, type and lengths of the bolt; five hole,
 * two nut and three washer flags; hole shape and slot sizes; the part bolted, the part it bolts to
 * and further parts; and the two positions and offsets that place the group.
 */
using System.Collections.Generic;
using System.Collections;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Base class for bolt objects. This class defines common attributes of all bolt objects. 
    /// This interface is implemented in the TeklaStructuresModel, the class BoltGroup is the implementation of this interface.
    /// </summary>
    public interface IBoltGroup : IModelObject, ITekla
    {
        /// <summary>
        /// Holds per-part hole settings as a typed list, unlike the ArrayList members below.
        /// </summary>
        IList<IBoltHoleAttributes> BoltHolesAttributes { get; set; }
        bool Bolt { get; set; }
        /// <summary>
        /// BoltPositions and OtherPartsToBolt have getters only and return untyped ArrayLists;
        /// change the extra parts through AddOtherPartToBolt and RemoveOtherPartToBolt.
        /// </summary>
        ArrayList BoltPositions { get; }
        double BlindHoleDepth { get; set; }
        double BoltSize { get; set; }
        string BoltStandard { get; set; }
        TBoltGroup.BoltTypeEnum BoltType { get; set; }
        double CutLength { get; set; }
        IOffset EndPointOffset { get; set; }
        double ExtraLength { get; set; }
        Geometry3d.IPoint FirstPosition { get; set; }
        bool Hole1 { get; set; }
        bool Hole2 { get; set; }
        bool Hole3 { get; set; }
        bool Hole4 { get; set; }
        bool Hole5 { get; set; }
        TBoltGroup.BoltHoleTypeEnum HoleType { get; set; }
        double Length { get; set; }
        bool Nut1 { get; set; }
        bool Nut2 { get; set; }
        ArrayList OtherPartsToBolt { get; }
        IPart PartToBeBolted { get; set; }
        IPart PartToBoltTo { get; set; }
        TBoltGroup.BoltPlainHoleTypeEnum PlainHoleType { get; set; }
        IPosition Position { get; set; }
        TBoltGroup.BoltRotateSlotsEnum RotateSlots { get; set; }
        Geometry3d.IPoint SecondPosition { get; set; }
        double SlottedHoleX { get; set; }
        double SlottedHoleY { get; set; }
        IOffset StartPointOffset { get; set; }
        TBoltGroup.BoltThreadInMaterialEnum ThreadInMaterial { get; set; }
        double Tolerance { get; set; }
        bool Washer1 { get; set; }
        bool Washer2 { get; set; }
        bool Washer3 { get; set; }
        /// <summary>
        /// Takes an IPart, the same type as PartToBeBolted and PartToBoltTo.
        /// </summary>
        bool AddOtherPartToBolt(IPart M);
        ArrayList GetOtherPartsToBolt();
        bool RemoveOtherPartToBolt(IPart M);
    }
}
