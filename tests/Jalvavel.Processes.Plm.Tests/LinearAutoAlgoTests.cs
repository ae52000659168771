using System;
using System.Collections.Generic;
using System.Data;
using Jalvavel.Processes.Plm.Nesting.LinearAuto;
using NormeLin.Plm.LinearAuto;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class LinearAutoAlgoTests
    {
        [Fact]
        public void Start_NeedsItsParametersAndLeavesAProfileWithoutPartsOrBarsWithoutSolution()
        {
            // The automatic linear nesting as the interface service runs it (Algo over the nesting's profiles).
            Assert.Throws<InvalidOperationException>(() => new Algo().Start());

            var profiles = new ProfileAutoCollection { new ProfileAuto(12) };
            var linearAuto = new LinearAuto
            {
                LinearParameter = new LinearParameter { AuthorizedTime = 1, ResultPriority = new List<int> { 1 } },
            };

            new Algo { ProfileAutoCollection = profiles, LinearAuto = linearAuto }.Start();

            Assert.Empty(profiles[0].Solutions);
        }

        [Fact]
        public void GetCutLength_StaysJustUnderTheMachineMaximumWhenNoCutZoneIsConfigured()
        {
            // The bar length a part may be cut to: no maximum gives no limit; without cut zones for the part's
            // profile category (the company's CuttingZoneOptions is empty), the maximum less the 0.01 margin.
            var table = new DataTable();
            table.Columns.Add("PCE_ID", typeof(int));
            table.Columns.Add("PRF_ID", typeof(int));
            table.Columns.Add("PRF_CAT", typeof(string));
            table.Columns.Add("PCE_LEN", typeof(double));
            var part = new NormeLin.Plm.Nestdet.Nestdet_Row(table);
            part["PCE_ID"] = 41;
            part["PRF_ID"] = 12;
            part["PRF_CAT"] = "I";
            part["PCE_LEN"] = 2500d;
            var profileRows = new NormeLin.SP_DataTable { Schema = true };
            profileRows.Columns.Add("PRF_ID", typeof(int));
            profileRows.PrimaryKey = new[] { profileRows.Columns[0] };
            var algo = new Algo { LinearAuto = new LinearAuto { ProfileTable = new NormeLin.Base.Profile.Profile_Table(profileRows) } };

            Assert.Null(algo.GetCutLength(part, 0, 5));
            Assert.Equal(11999.99, algo.GetCutLength(part, 12000, 5).Value, 6);
        }
    }
}
