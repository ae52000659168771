using Microsoft.AspNetCore.Mvc;

namespace GarteVia.Data.API;


/// <summary>
/// The class is empty and declares no entry method here.
/// </summary>
public class Program
{
}
