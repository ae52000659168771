namespace Jalvavel.Interfaces.Plm.Zalmeto.Export
{
}
