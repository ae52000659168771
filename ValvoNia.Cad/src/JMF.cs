/// <summary>
/// The prefix that the hidden messages of Cam3DIndex start with. It decodes nothing and holds no
/// text (the texts did not come with the commit): the message is the code after it.
/// </summary>
internal static class JMF
{
  public const string Ms = "";
}
