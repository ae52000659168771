// The chamfer loader CamChamfer_Factory (in no part), written from its caller, 053's chamfer dialog FormChamferManager: the
// chamfer rows of the selected projects, drawings, assemblies or parts. No piece shows its query (the drilling and cutting
// factories beside it each read their own procedure), so each lookup throws.
using System;

namespace NormeLin.Plm.CamChamfer
{
    public static class CamChamfer_Factory
    {
        public static CamChamfer_Table GetByComIdList(params int[] comIdList)
        {
            throw new NotImplementedException("CamChamfer_Factory.GetByComIdList: no piece shows the chamfer query");
        }

        public static CamChamfer_Table GetByDwgIdList(params int[] dwgIdList)
        {
            throw new NotImplementedException("CamChamfer_Factory.GetByDwgIdList: no piece shows the chamfer query");
        }

        public static CamChamfer_Table GetByAssIdList(params int[] assIdList)
        {
            throw new NotImplementedException("CamChamfer_Factory.GetByAssIdList: no piece shows the chamfer query");
        }

        public static CamChamfer_Table GetByPceIdList(params int[] pceIdList)
        {
            throw new NotImplementedException("CamChamfer_Factory.GetByPceIdList: no piece shows the chamfer query");
        }
    }
}
