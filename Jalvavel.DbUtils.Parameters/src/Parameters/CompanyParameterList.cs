/*
 * A parameter list tied to one company; the constructor rejects ids of zero or below with
 * ArgumentOutOfRangeException, so every instance has a positive CompanyId.
 */
namespace Jalvavel.DbUtils.Parameters;

using System;

public class CompanyParameterList: ParameterList
{
    public int CompanyId { get; private set; }
    public String CompanyName { get; private set; }

    public CompanyParameterList(Int32 companyId, string companyName)
    {
        if (companyId <= 0)
            throw new ArgumentOutOfRangeException("companyId", "Company must be bigger than 0");

        CompanyId = companyId;
        CompanyName = companyName;
    }
}
