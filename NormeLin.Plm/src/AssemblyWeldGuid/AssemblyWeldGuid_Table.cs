/*
 * Describes the ASSEMBLY_WELD_GUID table for the base Table class and sends saves to
 * AssemblyWeldGuid_Factory, which holds the data adapter. The nested Description class keeps the
 * table, column and foreign key names as constants, and SetDescription reads them from there.
 */
using ValvoNia.Base;
using ValvoNia.Cn;

namespace NormeLin.Plm.AssemblyWeldGuid
{
    public class AssemblyWeldGuid_Table : Table<AssemblyWeldGuid_Row> 
    {
        public AssemblyWeldGuid_Table(SP_DataTable dt) : base(dt)
        {
        }

        public AssemblyWeldGuid_Table()
        {
        }

        protected override void SetDescription()
        {
     	    nomTable = Description.Name;

            CreateColumn(new[] {Description.Fields.KEYDI_ID, Description.Fields.ASW_ID });

            CreateStandardColumn(new[] { Description.Fields.DATC, Description.Fields.USR_IDC });

            // The key is given by the two foreign key constraint names from Description.Keys
            // rather than by column names.
            CreateKey(new[] { Description.Keys.FkAssemblyWeldGuidItAssemblyWeld, Description.Keys.FkAssemblyWeldGuidItKeyDwgItem });
        }

        protected override void GoFactorySave()
        {
            // Saving uses the adapter that the factory kept from its last read.
            AssemblyWeldGuid_Factory.Save(this);
        }

        public static class Description
        {
            public const string Name = "ASSEMBLY_WELD_GUID";
            
            public static class Fields
            {
                public const string KEYDI_ID = "KEYDI_ID";
		        public const string ASW_ID = "ASW_ID";
		        public const string AWG_GUID = "AWG_GUID";
		        public const string AWG_POS = "AWG_POS";
		        public const string DATC = "DATC";
		        public const string USR_IDC = "USR_IDC";
            }

            public static class Keys
            {
                public const string FkAssemblyWeldGuidItAssemblyWeld = "FK_ASSEMBLY_WELD_GUID_IT_ASSEMBLY_WELD";
	            public const string FkAssemblyWeldGuidItKeyDwgItem = "FK_ASSEMBLY_WELD_GUID_IT_KEYDWG_ITEM";
            }
        }	
    }
}
