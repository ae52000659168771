/// <summary>
/// The piece that the hidden strings of this assembly are read through. It decodes nothing: it
/// hands the id on to the ResourceStrings runtime linked into this project. Some tables pass the
/// text shown beside the id as a second argument; the lookup still goes by the id alone.
/// </summary>
internal static partial class lm
{
  public static string iwe(int id) => ResourceStrings.Get(id);

  public static string iwe(int id, string shown) => ResourceStrings.Get(id);

  public static string Comp(string name) => name;

  public static string Comment(string text) => text;

  public static string Txt(string id) => ResourceStrings.Get(int.Parse(id));

  public static class Comuns { public static class lm { public static string iwecl(int id) => ResourceStrings.Get(id); } }
  // Names by which Drawing_Row reads its hidden strings; the argument is the id handed on.
  public static string a1piri4i6c(int id) => ResourceStrings.Get(id);
  public static string a1piri4i6o(int id) => ResourceStrings.Get(id);
  public static string a1piri4i76(int id) => ResourceStrings.Get(id);
  public static string a1piri4i77(int id) => ResourceStrings.Get(id);
  public static string a1piri4i7a(int id) => ResourceStrings.Get(id);
  public static string a1piri4i8b(int id) => ResourceStrings.Get(id);
  public static string a1piri4i8k(int id) => ResourceStrings.Get(id);
  public static string a1piri4i98(int id) => ResourceStrings.Get(id);
  public static string a1piri4i9c(int id) => ResourceStrings.Get(id);
  public static string a1piri4i9m(int id) => ResourceStrings.Get(id);
  public static string a1piri4i9u(int id) => ResourceStrings.Get(id);
  public static string a1piri4ic6(int id) => ResourceStrings.Get(id);
  public static string a1piri4icg(int id) => ResourceStrings.Get(id);
  public static string a1piri4ick(int id) => ResourceStrings.Get(id);
  public static string a1piri4icn(int id) => ResourceStrings.Get(id);
  public static string a1piri4ida(int id) => ResourceStrings.Get(id);
  public static string a1piri4idd(int id) => ResourceStrings.Get(id);
  public static string a1piri4iea(int id) => ResourceStrings.Get(id);
  public static string a1piri4iec(int id) => ResourceStrings.Get(id);
  public static string a1piri4ied(int id) => ResourceStrings.Get(id);
  public static string a1piri4ief(int id) => ResourceStrings.Get(id);
  public static string a1piri4iei(int id) => ResourceStrings.Get(id);
  public static string a1piri4ieq(int id) => ResourceStrings.Get(id);
  public static string a1piri4ifj(int id) => ResourceStrings.Get(id);
  public static string a1piri4ifs(int id) => ResourceStrings.Get(id);
  public static string a1piri4igb(int id) => ResourceStrings.Get(id);
  public static string a1piri4igg(int id) => ResourceStrings.Get(id);
  public static string a1piri4igj(int id) => ResourceStrings.Get(id);
  public static string a1piri4ign(int id) => ResourceStrings.Get(id);
  public static string a1piri4igt(int id) => ResourceStrings.Get(id);
  public static string a1piri4ihc(int id) => ResourceStrings.Get(id);
  public static string a1piri4ihe(int id) => ResourceStrings.Get(id);
  public static string a1piri4ihj(int id) => ResourceStrings.Get(id);
  public static string a1piri4ihk(int id) => ResourceStrings.Get(id);
  public static string a1piri4ihn(int id) => ResourceStrings.Get(id);
  public static string a1piri4ihr(int id) => ResourceStrings.Get(id);
  public static string a1piri4ihs(int id) => ResourceStrings.Get(id);
  public static string a1piri4ihu(int id) => ResourceStrings.Get(id);
  public static string a1piri4ii1(int id) => ResourceStrings.Get(id);
  public static string a1piri4iia(int id) => ResourceStrings.Get(id);
  public static string a1piri4iig(int id) => ResourceStrings.Get(id);
  public static string a1piri4iih(int id) => ResourceStrings.Get(id);
  public static string a1piri4ij6(int id) => ResourceStrings.Get(id);
  public static string a1piri4ijd(int id) => ResourceStrings.Get(id);
  public static string a1piri4ije(int id) => ResourceStrings.Get(id);
  public static string a1piri4iju(int id) => ResourceStrings.Get(id);
  public static string a1piri4k3d(int id) => ResourceStrings.Get(id);
  public static string a1piri4k3n(int id) => ResourceStrings.Get(id);
  public static string a1piri4k4d(int id) => ResourceStrings.Get(id);
  public static string a1piri4k6v(int id) => ResourceStrings.Get(id);
  public static string a1piri4k76(int id) => ResourceStrings.Get(id);
  public static string a1piri4k7o(int id) => ResourceStrings.Get(id);
  public static string a1piri4k9d(int id) => ResourceStrings.Get(id);
  public static string a1piri4kdc(int id) => ResourceStrings.Get(id);
  public static string a1piri4kkq(int id) => ResourceStrings.Get(id);
  public static string a1piri4ktm(int id) => ResourceStrings.Get(id);
  public static string a1pirigc6(int id) => ResourceStrings.Get(id);
  public static string a1pirigc7(int id) => ResourceStrings.Get(id);
  public static string a1pirigce(int id) => ResourceStrings.Get(id);
  public static string a1pirigcf(int id) => ResourceStrings.Get(id);
  public static string a1pirigch(int id) => ResourceStrings.Get(id);
  public static string a1pirigci(int id) => ResourceStrings.Get(id);
  public static string a1pirigcj(int id) => ResourceStrings.Get(id);
  public static string a1pirigct(int id) => ResourceStrings.Get(id);
  public static string a1pirigd2(int id) => ResourceStrings.Get(id);
  public static string a1pirigd7(int id) => ResourceStrings.Get(id);
  public static string a1pirigdf(int id) => ResourceStrings.Get(id);
  public static string a1pirigdi(int id) => ResourceStrings.Get(id);
  public static string a1pirigdm(int id) => ResourceStrings.Get(id);
  public static string a1pirl3pn3(int id) => ResourceStrings.Get(id);
  public static string a1pirl3pn5(int id) => ResourceStrings.Get(id);
  public static string a1pirl3pne(int id) => ResourceStrings.Get(id);
  public static string a1pirl3pw7(int id) => ResourceStrings.Get(id);
  public static string a1pirl3pwq(int id) => ResourceStrings.Get(id);
  public static string a1pirlm8r1(int id) => ResourceStrings.Get(id);
  public static string a1pirlye9q(int id) => ResourceStrings.Get(id);
  public static string a1pirml6of(int id) => ResourceStrings.Get(id);
  public static string a1pirml6ow(int id) => ResourceStrings.Get(id);
  public static string a1pirml6pd(int id) => ResourceStrings.Get(id);
  // Column names by which KeyDwg_Table (another version) reads the drawing-assembly keys: ComNbWps is the
  // quantity it compares with KEYD_QTY, ComNbRev the revision column KeyDwg_Row reads; nothing shows the
  // others, so each is named after itself (chosen).
  public const string ComNbWps = "KEYD_QTY";
  public const string ComNbRev = "com_nb_rev";
  public const string OF_SD = "OF_SD";
  public const string AS_ID = "AS_ID";
  public const string What_Wps = "What_Wps";
  public const string KEYD_DWG = "KEYD_DWG";
  public const string KEYD_DEB = "KEYD_DEB";
  public const string KEYD_REV = "KEYD_REV";
  public static string Message(int id) => ResourceStrings.Get(id);
  // Message texts that the NormeLin.Plm providers (another version) read as lm.Comum.X and lm.Erp.Data.Production.X;
  // no part holds them, so each is named after itself (chosen).
  public static class Comum
  {
    public const string lmErrDataProvider = "lmErrDataProvider";
  }
  public static class Erp
  {
    public static class Data
    {
      public static class Production
      {
        public const string lmErr_OrderNotFoundForUpdate = "lmErr_OrderNotFoundForUpdate";
        public const string lmErr_OrderDetailNotFoundForUpdate = "lmErr_OrderDetailNotFoundForUpdate";
        public const string lmErr_PriceEndquiryNotFoundForUpdate = "lmErr_PriceEndquiryNotFoundForUpdate";
        public const string lmErr_PriceEndquiryDetailNotFoundForUpdate = "lmErr_PriceEndquiryDetailNotFoundForUpdate";
        public const string lmErr_PurchaseRequestNotFoundForUpdate = "lmErr_PurchaseRequestNotFoundForUpdate";
        public const string lmErr_PurchaseRequestDetailNotFoundForUpdate = "lmErr_PurchaseRequestDetailNotFoundForUpdate";
      }
    }
  }
}
