/// <summary>
/// The hidden-string piece the Processing_Cnc rows and the Processing_Fabdet table read their column
/// names through; no part holds a copy. It decodes nothing: each member hands the id its name carries
/// on to the ResourceStrings runtime linked into this project, as lm does.
/// </summary>
internal static class CST
{
  public static string G_solrozo145 => ResourceStrings.Get(145);
  public static string G_solrozo146 => ResourceStrings.Get(146);
  public static string G_solrozo147 => ResourceStrings.Get(147);
  public static string G_solrozo148 => ResourceStrings.Get(148);
  public static string G_solrozo153 => ResourceStrings.Get(153);
  public static string G_solrozo155 => ResourceStrings.Get(155);
  public static string G_solrozo164 => ResourceStrings.Get(164);
  public static string G_solrozo169 => ResourceStrings.Get(169);
  public static string G_solrozo177 => ResourceStrings.Get(177);
  public static string G_solrozo178 => ResourceStrings.Get(178);
  public static string G_solrozo199 => ResourceStrings.Get(199);
  public static string G_solrozo200 => ResourceStrings.Get(200);
  public static string G_solrozo201 => ResourceStrings.Get(201);
  public static string G_solrozo202 => ResourceStrings.Get(202);
  public static string G_solrozo203 => ResourceStrings.Get(203);
  public static string G_solrozo204 => ResourceStrings.Get(204);
  public static string G_solrozo1619 => ResourceStrings.Get(1619);
  public static string G_solrozo1627 => ResourceStrings.Get(1627);
  public static string G_solrozo1631 => ResourceStrings.Get(1631);
  public static string G_solrozo2333 => ResourceStrings.Get(2333);
  public static string G_solrozo2395 => ResourceStrings.Get(2395);
  public static string G_solrozo2402 => ResourceStrings.Get(2402);
  public static string G_solrozo2411 => ResourceStrings.Get(2411);
  public static string G_solrozo2471 => ResourceStrings.Get(2471);
  public static string G_solrozo2473 => ResourceStrings.Get(2473);
  public static string G_solrozo2474 => ResourceStrings.Get(2474);
  public static string G_solrozo2509 => ResourceStrings.Get(2509);
  public static string G_solrozo2515 => ResourceStrings.Get(2515);
  public static string G_solrozo2839 => ResourceStrings.Get(2839);
  public static string G_solrozo2840 => ResourceStrings.Get(2840);
  public static string G_solrozo2844 => ResourceStrings.Get(2844);
  public static string G_solrozo2849 => ResourceStrings.Get(2849);
  public static string G_solrozo2850 => ResourceStrings.Get(2850);
  public static string G_solrozo2855 => ResourceStrings.Get(2855);
  public static string G_solrozo2856 => ResourceStrings.Get(2856);
  public static string G_solrozo2866 => ResourceStrings.Get(2866);
  public static string G_solrozo2878 => ResourceStrings.Get(2878);
  public static string G_solrozo2881 => ResourceStrings.Get(2881);
  public static string G_solrozo2889 => ResourceStrings.Get(2889);
  public static string G_solrozo2893 => ResourceStrings.Get(2893);
  public static string G_solrozo2896 => ResourceStrings.Get(2896);
  public static string G_solrozo2897 => ResourceStrings.Get(2897);
  public static string G_solrozo2901 => ResourceStrings.Get(2901);
  public static string G_solrozo2907 => ResourceStrings.Get(2907);
  public static string G_solrozo2908 => ResourceStrings.Get(2908);
  public static string G_solrozo2909 => ResourceStrings.Get(2909);
  public static string G_solrozo2910 => ResourceStrings.Get(2910);
  public static string G_solrozo2913 => ResourceStrings.Get(2913);
  public static string G_solrozo2914 => ResourceStrings.Get(2914);
}
