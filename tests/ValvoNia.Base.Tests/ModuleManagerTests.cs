using System;
using ValvoNia.Base.Module;
using Xunit;

namespace ValvoNia.Base.Tests
{
    public class ModuleManagerTests
    {
        class ListSource : ISourceModule
        {
            public ModuleList GetModuleList()
            {
                var list = new ModuleList();
                list.Add(new Module.Module(Features.PartManager, 2, null));
                return list;
            }
        }

        [Fact]
        public void The_manager_answers_from_the_modules_of_its_source()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => ModuleManager.Manager.HaveModule(Features.NoFeature));

            ModuleManager.Manager.SetSourceModule(new ListSource());

            Assert.True(ModuleManager.Manager.HaveModule(Features.PartManager));
            Assert.False(ModuleManager.Manager.HaveModule(Features.PlateNesting));
            // The list handed out is a copy: changing it leaves the manager's answer alone.
            ModuleManager.Manager.ModuleList.Add(new Module.Module(Features.PlateNesting, 1, null));
            Assert.False(ModuleManager.Manager.HaveModule(Features.PlateNesting));
            // One module per feature.
            Assert.Throws<ArgumentException>(() => ModuleManager.Manager.ModuleList.Add(new Module.Module(Features.PartManager, 1, null)));
        }
    }
}
