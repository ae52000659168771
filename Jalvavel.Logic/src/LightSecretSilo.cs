namespace ObvaTec.Framework.Lab.Secrets
{
  /// <summary>
  /// The piece that ShipmentService reads its hidden strings through (LightSecretSilo.kBafiwowhMUpNeXQwZZ(id)); no
  /// part holds a copy. It decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
  /// </summary>
  internal static class LightSecretSilo
  {
    public static string kBafiwowhMUpNeXQwZZ(int id) => ResourceStrings.Get(id);
  }
}
