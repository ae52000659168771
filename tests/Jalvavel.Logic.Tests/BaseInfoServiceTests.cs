using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Services.Base;
using Xunit;
using ZalneBex.Base;
using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Tests
{
    public class BaseInfoServiceTests
    {
        // In-memory data layer behind BaseInfoRepository: the calls of IBaseInfosProvider go to the
        // methods of the same name and signature here (the rest are not used by this job).
        public sealed class MemoryBaseInfos
        {
            public List<IMaterial> Materials = new List<IMaterial>();
            public List<IMaterialCode> Codes = new List<IMaterialCode>();
            public IMaterialManager Saved;

            public List<IMaterial> GetMaterialsByIds(HashSet<int> matIdList, bool withDefaultDensity) => Materials.Where(m => matIdList.Contains(m.Id)).ToList();
            public List<IMaterialCode> GetMaterialCodeByIds(HashSet<int> materialCodeIds) => Codes.Where(c => materialCodeIds.Contains(c.Id)).ToList();
            public List<IMaterialCode> GetMaterialCodeByMaterialIds(HashSet<int> materialIds, int companyId) => Codes.Where(c => c.MaterialId != null && materialIds.Contains(c.MaterialId.Value)).ToList();

            public void ManageMaterial(IMaterialManager materialManager)
            {
                Saved = materialManager;
                foreach (var save in materialManager.MaterialToUpdateKeyList)
                {
                    var material = (Material)Materials.Single(m => m.Id == save.Id);
                    material.Name = save.Name;
                    material.Density = save.Density;
                }
            }

            public IBaseInfosProvider AsProvider() => (IBaseInfosProvider)new Route(this).GetTransparentProxy();

            private sealed class Route : RealProxy
            {
                private readonly object target;
                public Route(object target) : base(typeof(IBaseInfosProvider)) { this.target = target; }

                public override IMessage Invoke(IMessage msg)
                {
                    var call = (IMethodCallMessage)msg;
                    var method = target.GetType().GetMethod(call.MethodName, (Type[])call.MethodSignature)
                        ?? throw new NotSupportedException(call.MethodName);
                    return new ReturnMessage(method.Invoke(target, call.Args), null, 0, call.LogicalCallContext, call);
                }
            }
        }

        // The save request as the web clients send it (no part holds a class for it).
        private sealed class MaterialSaveDto : IMaterialSaveDto
        {
            public double Density { get; set; }
            public string Description { get; set; }
            public int Id { get; set; }
            public MaterialScope? MaterialScope { get; set; }
            public string Name { get; set; }
            public string ShortCode { get; set; }
            public int? TypeId { get; set; }
            public int CompanyIdForMaterialCodes { get; set; }
            public List<int> MaterialCodeIds { get; set; }
        }

        [Fact]
        public void Saving_a_material_relinks_its_codes_defaults_its_density_and_reads_it_back()
        {
            var data = new MemoryBaseInfos();
            data.Materials.Add(new Material { Id = 3, Name = "S235", Density = 7.8, MaterialScope = MaterialScope.UsableInProduction });
            data.Codes.Add(new MaterialCode { Id = 5, CompanyId = 1, MaterialId = 3 });
            data.Codes.Add(new MaterialCode { Id = 6, CompanyId = 1, MaterialId = 3 });
            data.Codes.Add(new MaterialCode { Id = 7, CompanyId = 1 });
            var service = new BaseInfoService(new BaseInfoRepository(null, null, data.AsProvider(), null, null, null), null, null, null);

            var saved = service.SaveMaterials(new List<IMaterialSaveDto>
            {
                new MaterialSaveDto { Id = 3, Name = "S355", Density = 0, MaterialScope = MaterialScope.UsableInProduction, MaterialCodeIds = new List<int> { 6, 7 } }
            });

            var material = saved.Single();
            Assert.Equal("S355", material.Name);
            Assert.Equal(7.85, material.Density);
            Assert.Equal(new[] { 7 }, data.Saved.MaterialCodeMaterialIdToAddList.Select(l => l.MaterialCodeId));
            Assert.Equal(new[] { 5 }, data.Saved.MaterialCodeMaterialIdToDeleteList.Select(l => l.MaterialCodeId));
        }
    }
}
