using System.IO;
using Jalvavel.Processes.Plm.Minosse;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class MinosseLogFileTests
    {
        private static MinosseLogFile Read(MinosseLogFile log, string text)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            try
            {
                log.Read(path);
                return log;
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SelectedBarLength_IsReadFromItsStatusLine_AndForgottenByTheNextFile()
        {
            var log = Read(new MinosseLogFile(), "BAR1 PdfStatus [Prog=59][Barra=PROF75X45X3][Lunghezza= 1455.34][Quantita= 10]\n");
            Assert.Equal(1455.34, log.GetSelectedBarSl("BAR1"));

            Read(log, "BAR2 PdfStatus [Prog=60][Barra=PROF75X45X3][Lunghezza= 900][Quantita= 1]\n");
            Assert.Null(log.GetSelectedBarSl("BAR1"));
            Assert.Equal(900.0, log.GetSelectedBarSl("BAR2"));
        }
    }
}
