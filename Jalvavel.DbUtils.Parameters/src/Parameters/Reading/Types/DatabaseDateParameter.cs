/*
 * Database value holding a nullable date, so a missing date is stored as null; it is tagged Date.
 */
namespace Jalvavel.DbUtils.Parameters.Reading.Types;

using System;

public class DatabaseDateParameter : DatabaseParameter<DateTime?>, IDatabaseDateParameter
{
    public override DataBaseParameterType Type
    {
        get { return DataBaseParameterType.Date; }
    }

    public DatabaseDateParameter(DateTime? value) : base(value)
    {
    }
}
