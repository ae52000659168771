/// <summary>
/// The piece that the hidden strings of the messaging folder (RabbitMQ) are read through. It decodes
/// nothing: it hands the id on to the ResourceStrings runtime linked into this project, as aps does.
/// </summary>
internal static class Tsl
{
  public static string aicm(int id) => ResourceStrings.Get(id);
}
