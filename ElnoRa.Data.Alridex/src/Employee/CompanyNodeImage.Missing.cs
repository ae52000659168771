namespace ElnoRa.Data.Alridex.Employee
{
    /// <summary>
    /// The image of a company node in the employee tree's image list (053's
    /// ilEmployeeWorkstationCompany: employee, workstation, company, ...). No part holds it; the
    /// index is chosen from the list's name.
    /// </summary>
    public enum CompanyNodeImage
    {
        COMPANY = 2
    }
}
