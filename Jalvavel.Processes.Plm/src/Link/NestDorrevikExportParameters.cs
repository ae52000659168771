/*
 * Bundles what an export of one nesting row needs: its NestingType, the Neststk, detail, bar,
 * item, fabjob and reference tables, the link id and the invoker. Most of these are get-only and
 * are fixed by the single constructor. That constructor throws on a null invoker but stores every
 * table as given, so null tables are accepted. The storage, location and material equality data
 * and the CountryCreated flag stay settable afterwards. SelectionId is fixed at 0, and reading or
 * writing NestingIdList throws NotImplementedException, so code that uses the interface must not
 * touch that list for this type.
 */
using ValvoNia;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using Jalvavel.Processes.Api.Model.Link;
using System.Collections.Generic;
using NormeLin.Base.Location;
using NormeLin.Base.MaterialEquality;
    
namespace Jalvavel.Processes.Plm.Link
{
    public class NestDorrevikExportParameters : ILinkExportParameters
    {
        public Nesting_Row NestingRow { get; }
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
        /// The constructor fills this table but it keeps a public setter, unlike the other tables
        /// passed in, so callers can replace it later.
        /// </summary>
        public ProfileBizLength_Table ProfileBizLengthTable { get; set; }

        public Storage_Table StorageTable { get; set; }
        public Location_Table LocationTable { get; set; }
        public MaterialEquality_Table MaterialEqualityTable { get; set; }
        
        public MaterialEqualityList BradavanMaterialEquality { get; set; }


        public int LnkId { get; }

        public MultiThreading Invoker { get; }

        public bool CountryCreated { get; set; } = false;
        /// <summary>
        /// Get-only and true here, whereas the import parameters fix the same flag at false.
        /// </summary>
        public bool UseFileSelection { get; } = true;

        /// <summary>
        /// Always returns 0 whatever was exported, and there is no setter to change it.
        /// </summary>
        public int SelectionId
        {
            get
            {
                return 0;
            }
        }   

        /// <summary>
        /// Both accessors throw NotImplementedException, so any read or write of this interface
        /// member fails at runtime.
        /// </summary>
        public List<int> NestingIdList { get => throw new System.NotImplementedException(); set => throw new System.NotImplementedException(); }

        public NestDorrevikExportParameters(MultiThreading invoker, Nesting_Row nestingRow, NestingType nesTyp, Neststk_Table nestDorrevikTable, 
            Profile_Table profileTable, Material_Table materialTable, Treatment_Table treatmentTable, Nestdet_Table nestDetTable, 
            Fabjob_Table fabjobTable, ProfileBizLength_Table profileBizLengthTable, NestBar_Table nestBarTable, NestItem_Table nestItemTable, int lnkId)
        {
            if (invoker == null)
                throw new System.ArgumentNullException(nameof(invoker));

            this.NestingRow = nestingRow;
            this.NesTyp = nesTyp;
            this.NestDorrevikTable = nestDorrevikTable;
            this.ProfileTable = profileTable;
            this.MaterialTable = materialTable;
            this.TreatmentTable = treatmentTable;
            this.NestDetTable = nestDetTable;
            this.NestBarTable = nestBarTable;
            this.NestItemTable = nestItemTable;
            this.FabJobTable = fabjobTable;
            this.ProfileBizLengthTable = profileBizLengthTable;
            this.LnkId = lnkId;
            this.Invoker = invoker; 
        }
    }
}
