// The macro loader CamMacro_Factory (in no part), written from its caller, 053's part-action macro dialog
// (ProjectManager/PartAction/FormMacroManager): the macro rows of the selected projects, drawings, assemblies or parts. No
// piece shows its query, so each lookup throws.
using System;

namespace NormeLin.Plm.CamMacro
{
    public static class CamMacro_Factory
    {
        public static CamMacro_Table GetByComIdList(params int[] comIdList)
        {
            throw new NotImplementedException("CamMacro_Factory.GetByComIdList: no piece shows the macro query");
        }

        public static CamMacro_Table GetByDwgIdList(params int[] dwgIdList)
        {
            throw new NotImplementedException("CamMacro_Factory.GetByDwgIdList: no piece shows the macro query");
        }

        public static CamMacro_Table GetByAssIdList(params int[] assIdList)
        {
            throw new NotImplementedException("CamMacro_Factory.GetByAssIdList: no piece shows the macro query");
        }

        public static CamMacro_Table GetByPceIdList(params int[] pceIdList)
        {
            throw new NotImplementedException("CamMacro_Factory.GetByPceIdList: no piece shows the macro query");
        }
    }
}
