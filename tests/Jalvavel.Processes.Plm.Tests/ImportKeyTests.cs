using System.Collections.Generic;
using Jalvavel.Processes.Plm.Import.Objects;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class ImportKeyTests
    {
        // The import manager stages one name key per imported name (materials, toolings ...) and adds a key only when
        // the list does not already hold one of that name; the id found later does not make a second entry.
        [Fact]
        public void NameKeys_AreOnePerName_WhateverTheirIds()
        {
            var keys = new List<Base_Key> { new Base_Key("S235", 0) };

            Assert.Contains(new Base_Key("S235", 12), keys);
            Assert.DoesNotContain(new Base_Key("S355", 0), keys);
        }
    }
}
