/*
 * Reads benches through WsBench_Factory over the shared Connection, by ids, by workstation ids, by
 * company ids or all at once, and converts each factory table with BenchMapper. GetPreview also
 * loads a single bench and builds its Cam3D manager from the caller's bench data, filtered to that
 * bench. It then asks the Modeler3D instance to render a preview and returns it as text.
 */
using System.Collections.Generic;
using System.IO;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Services.Cad.Modeler;
using NormeLin.Base.Providers;
using NormeLin.Plm.Providers.Mappers.Workstation;
using NormeLin.Plm.WsBench;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Providers.Workstation;
using Jalvavel.Logic.Objects.Workstation;
using NormeLin.Plm.Cam3D;

namespace NormeLin.Plm.Providers.Workstation
{
    public class BenchProvider : ProviderBase, IBenchProvider
    {
        #region Ctor.

        public BenchProvider(IDbParams dbParams) : base(dbParams) { }

        #endregion


        #region MyRegion

        public List<IBench> GetByIds(HashSet<int> ids)
        {
            return BenchMapper.ToBenchList(
                    WsBench_Factory.GetByIds(ids, Connection)
                );
        }

        public List<IBench> GetByWorkstationIds(HashSet<int> workstationIds)
        {
            return BenchMapper.ToBenchList(
                WsBench_Factory.GetByWsIds(workstationIds, Connection)
            );
        }

        public List<IBench> GetByCompanyIds(HashSet<int> companyIds)
        {
            return BenchMapper.ToBenchList(
                WsBench_Factory.GetByCpyIds(companyIds, Connection)
            );
        }

        public List<IBench> GetAll()
        {
            return BenchMapper.ToBenchList(
                WsBench_Factory.GetAll(Connection)
            );
        }

        public string GetPreview(int benchId, List<IBenchData> benchData)
        {
            // Null is returned when the id is not positive, when no table or first row comes back,
            // when the manager yields no Cam3D, or when no Modeler3D instance exists.
            if (benchId > 0)
            {
                 WsBench_Table benchTable = WsBench_Factory.GetByIds(new HashSet<int> { benchId }, Connection);

                if (benchTable != null)
                {
                    WsBench_Row bench = benchTable.GetFirst();
                    if (bench != null)
                    {
                        List<WSBenchData> dataList = new List<WSBenchData>();
                        // The foreach casts each IBenchData to BenchData, so every element must be
                        // that concrete type or an InvalidCastException is thrown; entries for
                        // other bench ids are skipped.
                        foreach (BenchData data in benchData)
                        {
                            if (data.BenchID == benchId)
                            {
                                dataList.Add(BenchDataMapper.ToWSBenchData(data));
                            }
                        }
                        Cam3DBenchManager man = bench.GetManager(dataList);
                        ValvoNia.Cad.Cam3D.Cam3D cam3d = man?.Cam3D;
                        
                        if (cam3d != null)
                        {
                            Modeler3D modeler = Modeler3D.GetInstance();
                            if (modeler != null)
                            {
                               
                                string result = null;
                                using (var stream = new MemoryStream())
                                {

                                  
                                    modeler.GetBenchPreview(cam3d, PreviewStreamFormat.HOOPS_HSF, stream);
                                    
                                    var sr = new StreamReader(stream);
                                    // Writing leaves the position at the end, so it is reset to 0
                                    // before reading. The StreamReader has not read anything yet,
                                    // so creating it first is harmless, and it decodes the bytes
                                    // with its default encoding.
                                    stream.Position = 0;
                                    result = sr.ReadToEnd();
                                }
                                return result;
                            }
                        }
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
