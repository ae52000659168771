using System.Collections.Generic;
using ValvoNia.Base.Enums;
using Xunit;

namespace ValvoNia.Base.Tests
{
    [Collection("Variables")]
    public class TraductionTests
    {
        [Fact]
        public void Key_words_are_looked_up_upper_cased_and_keep_their_accelerator()
        {
            Variables.DicoTrad = new Dictionary<string, string> { { "OUVRIR", "Open" } };
            try
            {
                Assert.Equal("Open", Traduction.TradWord("ouvrir"));
                Assert.Equal("&Open", Traduction.TradWord("&Ouvrir"));
                Assert.Equal("FERMER", Traduction.TradWord("fermer"));
                Assert.Equal("", Traduction.TradWord("  "));
            }
            finally
            {
                Variables.DicoTrad = null;
            }
        }

        [Fact]
        public void The_key_word_of_an_enum_value_comes_from_its_TradKeyWord_attribute()
        {
            Assert.Equal("Gauche", Traduction.GetTradEnumKeyWord(MachineType.Left));
            Assert.Equal("Gauche", Traduction.GetTradEnumKeyWord(typeof(MachineType), MachineType.Left));
            Assert.Null(Traduction.GetTradEnumKeyWord(typeof(MachineType), 99));
        }
    }
}
