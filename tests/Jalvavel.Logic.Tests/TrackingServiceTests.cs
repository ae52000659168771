using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Configuration;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Stock;
using Xunit;
using ZalneBex.Base;

namespace Jalvavel.Logic.Tests
{
    public class TrackingServiceTests
    {
        private sealed class Service : TrackingService
        {
            public Service(ITrackingRepository repository, IBaseInfoService baseInfo)
                : base(repository, null, null, null, null, null, null, null, null, null, null)
            {
                SpConfiguration = new Lazy<SolveVanConfiguration>(() => new SpConfiguration(new Lazy<IBaseInfoService>(() => baseInfo)));
            }
        }

        private static Service CreateService(Dictionary<string, string> parameters, List<(int, int?, int?)> asked)
        {
            var repository = InterfaceFake<ITrackingRepository>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetNextTrackingNumber"] = a => { asked.Add(((int)a[0], (int?)a[1], (int?)a[2])); return 17; },
            });
            // The company's tracking numbering parameters, as the parameter table holds them.
            var baseInfo = InterfaceFake<IBaseInfoService>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetParameters"] = a => ((IEnumerable<string>)a[1]).Select(name => (IParameterDto)new ParameterDto { Name = name, Value = parameters.TryGetValue(name, out var v) ? v : null }).ToList(),
            });
            return new Service(repository, baseInfo);
        }

        // Reading a text parameter (the prefix or separator of the other patterns) goes through the hidden-string
        // lookup of 175's SpBaseConfiguration and fails there, so only the plain counter pattern runs here.
        [Fact]
        public void A_new_tracking_number_of_the_plain_counter_pattern_is_the_companys_next_counter()
        {
            var asked = new List<(int, int?, int?)>();
            var parameters = new Dictionary<string, string> { ["STOCK_BATCH_NUMBERING"] = "1" };

            string number = CreateService(parameters, asked).GetNewTrackingNumber(3, new DateTime(2024, 5, 2));

            Assert.Equal("17", number);
            Assert.Equal((3, (int?)null, (int?)null), Assert.Single(asked));
        }
    }
}
