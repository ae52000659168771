/*
 * Holds a company's name and description, both starting as empty strings.
 */
using NormeLin.Lib;

namespace NormeLin.Companies;

public class Company
{
	public string Name { get; set; } = string.Empty;
	public string Description { get; set; } = string.Empty;
}
