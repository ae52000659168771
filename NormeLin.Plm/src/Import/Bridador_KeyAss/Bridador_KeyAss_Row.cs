namespace NormeLin.Plm.Import.Bridador_KeyAss
{
}
