/*
 * Collects display facts about a SQL Server database: an edition label from the compatibility
 * level, a version label parsed from the server name, a memory figure, and a percentage of used
 * file space. Load runs three queries on one ConnectionMsSql, fills locals from each reader and
 * passes them to the constructor, whose properties have private setters. When a query returns no
 * row, its fields keep their defaults: 0 or an empty string. The percentage is computed only for
 * compatibility levels 150 and 160.
 */
using System;
using ValvoNia.Base.Extensions;

namespace NormeLin
{
    public class DataBaseInfo
    {
        /// <summary>
        /// Percentage of used file space, not capped at 100, and left at 0 unless the compatibility
        /// level is 150 or 160.
        /// </summary>
        public int PercentUsed { get; private set; }

        public string EditionId { get; private set; }

        public string VersionText { get; private set; }
        public string DatabaseSize { get; private set; }

        public DataBaseInfo(int percentUsed, string editionId, string versionText, string databaseSize)
        {
            this.PercentUsed = percentUsed;
            this.EditionId = editionId;
            this.VersionText = versionText;
            this.DatabaseSize = databaseSize;
        }

        /// <summary>
        /// The three queries run one after another, and each reader is disposed by its using block
        /// before the next GetReader call.
        /// </summary>
        public static DataBaseInfo Load(ConnectionMsSql connection)
        {
            string queryText;
            int percentUsed = 0;
            string editionId = string.Empty;
            string versionText = string.Empty;
            string databaseSize = string.Empty;
            // Only the 150 and 160 compatibility levels set this, and only then is the file-space
            // percentage computed.
            bool showPercent = false;
            // Base for the percentage denominator: the computed megabytes are divided by
            // size*1000, so by 10000 by default and by 50000 when the server name's first segment
            // is "8".
            double size = 10;

            {
                // Reads the current database's compatibility level and the server name in one row;
                // if no row comes back, editionId and versionText stay empty.
                queryText = "SELECT COMPATIBILITY_LEVEL, [server_name] = CONVERT(sysname, SERVERPROPERTY('ServerName')) FROM SYS.DATABASES WHERE NAME = DB_NAME()";

                using (var reader = connection.GetReader(queryText))
                {
                    if (reader.Read())
                    {
                        var level = System.Convert.ToInt32(reader["COMPATIBILITY_LEVEL"]);
                        // Levels with no case, such as 120, leave editionId empty.
                        switch (level)
                        {
                            case 80: editionId = "SQL Server 2000"; break;
                            case 90: editionId = "SQL Server 2005"; break;
                            case 100: editionId = "SQL Server 2008"; break;
                            case 110: editionId = "SQL Server 2012"; break;

                            case 130: editionId = "SQL Server 2016"; break;

                            case 140: editionId = "SQL Server 2017"; break;

                            case 150:
                                editionId = "SQL Server 2019";
                                showPercent = true;
                                break;
                            case 160:
                                editionId = "SQL Server 2022";
                                showPercent = true;
                                break;
                        }

                        // The server name is split on every dot, keeping empty parts; the first
                        // segment picks a branch, and the second segment, the third segment or the
                        // third segment's first character picks the year.
                        var textSplit = reader["server_name"].ToString().Trim().Split(new string[] { "." }, StringSplitOptions.None);

                        // Indexing textSplit[1], textSplit[2] or textSplit[2][0] throws when the
                        // name has too few segments or an empty third one, and the catch then sets
                        // the fallback text. For example, "10.0.3" takes the "10" branch, reads
                        // '3' and gives "SQL Server 2014".
                        try
                        {
                            
                            var firstPart = textSplit[0];

                            if ((firstPart) == "MELVADOR")
                            {
                                versionText = "SQL Melvador";

                                // A character with no case leaves just the base text, with no
                                // year.
                                switch (textSplit[2][0])
                                {
                                    case '1': versionText += " 2012"; break;
                                    case '2': versionText += " 2014"; break;
                                    case '4': versionText += " 2016"; break;
                                    case '5': versionText += " 2017"; break;
                                }
                            }
                            else if (firstPart == "1")
                            {
                                versionText = "SQL Server";
                                // Second segments other than "11" and "13" leave plain "SQL
                                // Server".
                                switch (textSplit[1])
                                {
                                    case "11":
                                        switch (textSplit[2][0])
                                        {
                                            case '1': versionText += " 2012"; break;
                                            case '2': versionText += " 2014"; break;
                                            case '3': versionText += " 2016"; break;
                                            case '4': versionText += " 2017"; break;
                                            case '5': versionText += " 2019"; break;
                                        }
                                        break;

                                    case "13":
                                        // " 2016" is appended only when the inner switch adds no
                                        // other year.
                                        switch (textSplit[2][0])
                                        {
                                            case '1': versionText += " 2012"; break;
                                            case '2': versionText += " 2014"; break;
                                            default: versionText += " 2016"; break;
                                        }
                                        break;
                                }
                            }
                            else if (firstPart == "10")
                            {
                                versionText = "SQL Server";
                                switch (textSplit[2][0])
                                {
                                    case '2': versionText += " 2012"; break;
                                    case '3': versionText += " 2014"; break;
                                }
                            }
                            else if (firstPart == "11")
                            {
                                versionText = "SQL Server";
                                switch (textSplit[2][0])
                                {
                                    case '2': versionText += " 2012"; break;
                                    case '3': versionText += " 2014"; break;
                                }
                            }
                            else if (firstPart == "14")
                            {
                                versionText = "SQL Server";
                                // Here the whole third segment must match a listed build exactly;
                                // any other build leaves plain "SQL Server".
                                switch (textSplit[2])
                                {
                                    case "1000": versionText += " 2012"; break;
                                    case "3223": versionText += " 2017"; break;
                                    case "3356": versionText += " 2017"; break;
                                    case "3015": versionText += " 2017"; break;
                                    case "3462": versionText += " 2017"; break;
                                }
                            }
                            else if (firstPart == "8")
                            {
                                // This branch also raises the percentage denominator base from 10
                                // to 50.
                                size = 50;
                                versionText = "SQL Server";
                                int build;
                                if (int.TryParse(textSplit[2], out build))
                                {
                                    // Thresholds are tested from the highest down, so each build
                                    // gets the first band it reaches: 4100 gives " 2017 (4100)"
                                    // and 950 gives " 2016". A build under 800, or a third segment
                                    // that is not a number, adds nothing.
                                    if (build >= 4000)
                                        versionText += string.Format(" 2017 ({0})", build);
                                    else if (build >= 1000)
                                        versionText += " 2012";
                                    else if (build >= 900)
                                        versionText += " 2016";
                                    else if (build >= 800)
                                        versionText += " 2000";
                                }
                            }
                            else
                                versionText = connection.Version.ToString();
                        }
                        catch
                        {
                            // Any exception while parsing, not only a missing segment, replaces
                            // whatever versionText had reached with this text.
                            versionText = "SQL SERVER";
                        }
                    }
                }
            }

            {
                // Reads two memory figures from sys.dm_os_sys_memory; if no row comes back,
                // databaseSize stays empty.
                queryText =
                    " SELECT represents_private_bytes_kb, 100 - (available_node_memory_kb*100/total_physical_kb) as occupationpour100 " +
                    " FROM   sys.dm_os_sys_memory ";

                using (var reader = connection.GetReader(queryText))
                {
                    if (reader.Read())
                    {
                        string[] words = reader["represents_private_bytes_kb"].ToString().Split(' ');
                        double total = words[0].ToDouble(0d);

                        words = reader["occupationpour100"].ToString().Split(' ');
                        total += words[0].ToDouble(0d);

                        databaseSize = total.ToString() + "KB";
                    }
                }
            }

            // In sys.master_files, size counts 8 KB pages, and the sum covers every file listed
            // there, not just the current database.
            queryText = "SELECT SUM(size)  AS TotalSize FROM sys.master_files ";

            using (var reader = connection.GetReader(queryText))
            {
                // The non-short-circuit & still calls Read() when showPercent is false, but the
                // percentage is computed only when both are true; otherwise percentUsed stays 0.
                if (reader.Read() & showPercent)
                {
                    // Pages times 8 over 1024 gives megabytes, rounded to two decimals, which are
                    // then divided by size*1000, scaled to a percent and rounded. For example,
                    // 640000 pages is 5000 MB, and with size 10 that gives 5000/10000*100 = 50.
                    var sizeTotal = Math.Round(Math.Round(reader["TotalSize"].ToDouble(0d) * 8 / 1024, 2) / (size * 1000) * 100);
                    // Math.Round on a double rounds halves to even, so 12.5 becomes 12 before the
                    // cast.
                    percentUsed = (int)sizeTotal;
                }
            }

            return new DataBaseInfo(percentUsed, editionId, versionText, databaseSize) ;

        }
    }
}
