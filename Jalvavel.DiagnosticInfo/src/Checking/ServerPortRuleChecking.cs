/*
 * Registers one check that queries the database host on UDP port 1434 and reports the reply as
 * readable text. InternalExecution sends a single-byte request, waits up to ten seconds for an
 * answer, then reformats it into one line per key/value pair. Every outcome leaves by throwing
 * CheckingException: Error for network or parsing failures, and OkWithMessage carrying the
 * formatted reply.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Jalvavel.DiagnosticInfo.Checking
{
    public sealed class ServerPortRuleChecking : CategoryCheckingBase
    {

        public ServerPortRuleChecking()
        {
            this.AddCheckingItem(new CheckingItem("Datenbank-Port (UDP 1434)",
               () => InternalExecution()));
        } // end constructor

        public override string CategoryName { get { return "Port-Regeln (Browserdienst)"; } } // end CategoryName

        private static void InternalExecution()
        {
            byte[] bItem = new byte[5000];
            var sb = new StringBuilder();

            try
            {
                var InfoType = CheckingHelper.GetInfoDataBase();

                string sBase = InfoType.Item1;

                // Keeps only the host part of the name, so srv\inst becomes srv.
                if (sBase.Contains(@"\"))
                    sBase = sBase.Substring(0, sBase.IndexOf('\\') /* end IndexOf('\\') */);

                byte[] bCommand = new byte[] { 0x02 };
                // Receive blocks for at most 10000 ms; a timeout throws, and the catch below
                // reports it as Error.
                using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp) { ReceiveTimeout = 10000 })
                {
                    s.Connect(sBase, 1434);
                    s.Send(bCommand);
                    s.Receive(bItem);
                } // end using
            } // end try
            catch (Exception ex)
            {
                throw new CheckingException(CheckingState.Error, ex.Message);
            } // end catch

            try
            {
                // The regex drops every run of characters that are neither word characters nor
                // semicolons, which also clears the zero bytes in the unused part of the 5000-byte
                // buffer; the label words are then removed and the instance label becomes a fixed
                // name plus a line break.
                string Output = Regex.Replace(Encoding.ASCII.GetString(bItem), @"[^\w;]+", string.Empty).Replace("ServerNameInstance", string.Empty).Replace("Servername", string.Empty).Replace("InstanceName", "MSSQLSERVER" + Environment.NewLine);

                bool isFirst = true;
                // Semicolons alternate: the first of each pair becomes <separator> and the second
                // a line break, so A;1;B;2; turns into A<separator>1, newline, B<separator>2,
                // newline.
                foreach (char c in Output.ToCharArray())
                {
                    if (c == ';')
                    {
                        isFirst = !isFirst;

                        if (isFirst)
                            sb.AppendLine(string.Empty);
                        else
                            sb.Append("<separator>");
                    } // end if
                    else
                        sb.Append(c.ToString());
                } // end foreach

            } // end try
            catch (Exception ex)
            {
                throw new CheckingException(CheckingState.Error, "Fehler beim Lesen der Ergebnismeldung: " + ex.Message);
            } // end catch

            // Success is also reported by exception, carrying the formatted text.
            throw new CheckingException(CheckingState.OkWithMessage, sb.ToString());
        } // end InternalExecution
    } // end class
} // end namespace
