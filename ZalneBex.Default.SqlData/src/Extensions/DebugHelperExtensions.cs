/*
 * Builds a readable copy of a SQL command by putting each parameter's value in place of its name,
 * for logging or debugging. The whole query is uppercased first and names are matched uppercased,
 * so matching ignores case, but the returned text comes back uppercased, literals included, while
 * substituted values keep their own case. Both arguments are checked for null, and the query for
 * empty, before any replacement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.SqlData.Configuration.MapProfiles;

namespace ZalneBex.Default.SqlData.Extensions;

public static class DebugHelperExtensions
{
    public static string GetDebugQuery(this List<DbParameter> bradavanDbParameter, string query)
    {
        if (bradavanDbParameter is not null)
        {
            if (string.IsNullOrEmpty(query))
                throw new ArgumentNullException(nameof(query));
            query = query.ToUpper();
        }
        else
            throw new ArgumentNullException(nameof(bradavanDbParameter));
        // Longest names go first so a short name cannot eat the prefix of a longer one: with @ID
        // and @IDUSER, @IDUSER is replaced before @ID.
        foreach (var parameter in bradavanDbParameter.OrderByDescending(p => p.ParameterName.Trim().Length))
        {
            // Parameters whose value is null are skipped, so their placeholder stays in the
            // output.
            if (parameter.Value is not null)
            {
                var replaceFrom = true;
                // reemplazar valores en la consulta
                var replaceTo = parameter.Value?.ToString() ?? string.Empty;

                // Dates, numbers with decimals, GUIDs, XML and strings are wrapped in single
                // quotes; integers and booleans are inserted bare.
                if (parameter.DbType == DbType.Currency || parameter.DbType == DbType.Date ||
                    parameter.DbType == DbType.DateTime || parameter.DbType == DbType.DateTime2 ||
                    parameter.DbType == DbType.DateTimeOffset || parameter.DbType == DbType.Decimal ||
                    parameter.DbType == DbType.Double || parameter.DbType == DbType.Guid ||
                    parameter.DbType == DbType.Single || parameter.DbType == DbType.Time || parameter.DbType == DbType.Xml ||
                    parameter.DbType == DbType.String || parameter.DbType == DbType.AnsiString || parameter.DbType == DbType.AnsiStringFixedLength ||
                    parameter.DbType == DbType.StringFixedLength)
                {
                    // DateTime values use the shared SpMapProfile format; other values use plain
                    // ToString.
                    if (parameter.DbType == DbType.DateTime || parameter.DbType == DbType.DateTime2)
                        if (parameter.Value is not null and DateTime dateTime)
                            replaceTo = dateTime.ToString(SpMapProfile.DateTimeFormat);
                    replaceTo = "'" + replaceTo + "'";
                }
                if (replaceFrom)
                    query = query.Replace(parameter.ParameterName.ToUpper(), replaceTo);
            }
        }
        return Environment.NewLine + query + Environment.NewLine + Environment.NewLine;
    }
}
