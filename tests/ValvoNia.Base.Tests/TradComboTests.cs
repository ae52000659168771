using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.TradCombos;
using Xunit;

namespace ValvoNia.Base.Tests
{
    [Collection("Variables")]
    public class TradComboTests
    {
        [Fact]
        public void The_supply_type_list_follows_its_enum_and_translates_its_key_words()
        {
            Variables.DicoTrad = new Dictionary<string, string>
            {
                { Traduction.ToUpperForTrad(Traduction.ForTypeApproCollection_TypAppro_Pull), "Pull flow" }
            };
            try
            {
                var list = TypeApproCollection.GetAll();
                list.DoTrad();
                var items = list.Cast<TradComboListItem>().ToList();

                // The screen stores the position picked in the list as the enum value.
                Assert.Equal(new[] { 0, 1, 2 }, items.Select(i => i.Value));
                Assert.Equal((int)Enums.TypeAppro.PushLogisinic, items[2].Value);
                Assert.Equal("Pull flow", items[0].TradText);
                Assert.Equal("TYPEAPPROCOLLECTION_TYPAPPRO_PUSH_PRODUCTION", items[1].TradText);
            }
            finally
            {
                Variables.DicoTrad = null;
            }
        }
    }
}
