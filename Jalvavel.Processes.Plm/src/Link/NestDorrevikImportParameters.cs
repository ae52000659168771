/*
 * Bundles the inputs of a nesting import: a MultiThreading invoker, the nesting row and type, and
 * the tables the import works on, including a Fabjob table. The constructor sets the get-only
 * members, so they stay fixed for the object's life. StorageTable, LocationTable,
 * MaterialEqualityTable and BradavanMaterialEquality are settable and stay null until a caller
 * assigns them. UseFileSelection is always true, and CountryCreated starts false.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin.Base.Location;
using NormeLin.Base.Material;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.NestItem;
using System;
using System.Windows.Forms;
using Data = NormeLin;

namespace Jalvavel.Processes.Plm.Link
{
    public class NestDorrevikImportParameters : Processes.Api.Model.Link.ILinkImportParameters
    {
        /// <summary>
        /// The parameter order differs from NestDorrevikImpImportParameters: here nestDorrevikTable
        /// comes fourth, before profileTable, and fabjobTable sits among the tables, so positional
        /// calls must follow this list.
        /// </summary>
        public NestDorrevikImportParameters(MultiThreading invoker, Data.Plm.Nesting.Nesting_Row nestingRow, NestingType nesTyp, Neststk_Table nestDorrevikTable, Profile_Table profileTable, Material_Table materialTable, Treatment_Table treatmentTable, Nestdet_Table nestDetTable, Fabjob_Table fabjobTable, ProfileBizLength_Table profileBizLengthTable, NestBar_Table nestBarTable, NestItem_Table nestItemTable, int lnkId)
        {
            // Only invoker is checked, before anything is assigned; because Invoker has no setter,
            // a constructed object always holds a non-null invoker.
            if (invoker == null)
                throw new ArgumentNullException("invoker");
            NestingRow = nestingRow;
            NesTyp = nesTyp;
            NestDorrevikTable = nestDorrevikTable;
            ProfileTable = profileTable;
            MaterialTable = materialTable;
            TreatmentTable = treatmentTable;
            NestDetTable = nestDetTable;
            FabJobTable = fabjobTable;
            ProfileBizLengthTable = profileBizLengthTable;
            NestBarTable = nestBarTable;
            NestItemTable = nestItemTable;
            LnkId = lnkId;
            Invoker = invoker;
        }

        public NormeLin.Plm.Nesting.Nesting_Row NestingRow { get; }
        public NestingType NesTyp { get; }
        public Neststk_Table NestDorrevikTable { get; }
        public Profile_Table ProfileTable { get; }
        public Material_Table MaterialTable { get; }
        public Treatment_Table TreatmentTable { get; }
        public Nestdet_Table NestDetTable { get; }
        public NestBar_Table NestBarTable { get; }
        public NestItem_Table NestItemTable { get; }
        public Fabjob_Table FabJobTable { get; }
        /// <summary>
        /// Set by the constructor but, unlike the tables above, replaceable afterwards.
        /// </summary>
        public ProfileBizLength_Table ProfileBizLengthTable { get; set; }
        public Storage_Table StorageTable { get; set; }
        public Location_Table LocationTable { get; set; }
        public MaterialEquality_Table MaterialEqualityTable { get; set; }
        public MaterialEqualityList BradavanMaterialEquality { get; set; }
        public int LnkId { get; }
        public MultiThreading Invoker { get; }
        public bool CountryCreated { get; set; } = false;
        public bool UseFileSelection => true;
    }
}
