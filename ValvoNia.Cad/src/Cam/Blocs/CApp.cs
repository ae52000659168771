/// <summary>
/// The piece that CamInputArcProperties reads its hidden default text through (a key such as
/// "L,131"). No part holds it; it decodes nothing and hands its input on unchanged.
/// </summary>
internal static class CApp
{
  public static string fwd(string key) => key;
}
