/// <summary>
/// Hidden-string accessors of this assembly that the CNC message-command processes (CncGetPlateFilesProcess, CncGetRobotFilesProcess, CncSetPPCParamsProcess)
/// read and that no piece holds. They take no id that could be handed on to the ResourceStrings runtime, so each throws:
/// no text is written in their place.
/// </summary>
internal static partial class abc
{
  public static string n18() => throw Hidden(nameof(n18));
  public static string n19() => throw Hidden(nameof(n19));
  public static string n60() => throw Hidden(nameof(n60));
  public static string n84() => throw Hidden(nameof(n84));
  public static string n120() => throw Hidden(nameof(n120));
  public static string n121() => throw Hidden(nameof(n121));
  public static string n132() => throw Hidden(nameof(n132));
  public static string n134() => throw Hidden(nameof(n134));
  public static string n142() => throw Hidden(nameof(n142));
  public static string n143() => throw Hidden(nameof(n143));
  public static string n144() => throw Hidden(nameof(n144));
  public static string n145() => throw Hidden(nameof(n145));
  public static string n146() => throw Hidden(nameof(n146));
  public static string n147() => throw Hidden(nameof(n147));
  public static string n148() => throw Hidden(nameof(n148));
  public static string n149() => throw Hidden(nameof(n149));
  public static string n150() => throw Hidden(nameof(n150));
  public static string n151() => throw Hidden(nameof(n151));
  public static string n152() => throw Hidden(nameof(n152));
  public static string n153() => throw Hidden(nameof(n153));
  public static string n122() => throw Hidden(nameof(n122));
  public static string n137() => throw Hidden(nameof(n137));
  public static string n163() => throw Hidden(nameof(n163));
  public static string n164() => throw Hidden(nameof(n164));
  public static string n165() => throw Hidden(nameof(n165));
  public static string n166() => throw Hidden(nameof(n166));
  public static string n167() => throw Hidden(nameof(n167));
  public static string o299() => throw Hidden(nameof(o299));

  private static System.NotSupportedException Hidden(string name) => new System.NotSupportedException("abc." + name + ": a hidden string with no id to hand on");
}
