namespace ElnoRa.Data.Alridex.Employee
{
    /// <summary>
    /// The images of an employee node in the employee tree's image list (053's
    /// ilEmployeeWorkstationCompany: employee, workstation, company, then the interim employee).
    /// No part holds it; the indices are chosen from the list's name.
    /// </summary>
    public enum EmployeeNodeImage
    {
        EMPLOYEE = 0,
        INTERIM = 3
    }
}
