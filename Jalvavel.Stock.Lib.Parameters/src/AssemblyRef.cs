namespace Jalvavel.Stock.Lib;
/// <summary>
/// This class exists only to provide an access point for reflection that's convenient to any assembly 
/// </summary>
public class AssemblyRef { }
