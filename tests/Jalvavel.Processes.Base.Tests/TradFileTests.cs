using System;
using System.IO;
using Jalvavel.Processes.Base.Trad;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;

namespace Jalvavel.Processes.Base.Tests
{
    public class TradFileTests
    {
        [Fact]
        public void Import_refuses_a_text_longer_than_160_characters_before_it_opens_the_database()
        {
            var folder = Path.Combine(Path.GetTempPath(), "trad-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "Trad.json"), "{ \"BTN_OK\": { \"FEKey\": \"\", \"Mobile\": false } }");
                foreach (Langue langue in Enum.GetValues(typeof(Langue)))
                {
                    var text = langue == Langue.ANGLAIS ? new string('x', 161) : "Ok";
                    File.WriteAllText(Path.Combine(folder, $"Trad_{langue.GetCode()}.json"), "{ \"BTN_OK\": \"" + text + "\" }");
                }

                var error = Assert.Throws<Exception>(() => TradFile.Import(folder).GetAwaiter().GetResult());
                Assert.Contains("BTN_OK", error.Message);
                Assert.Contains("160", error.Message);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
