// NormeLin.Base.Res: the message table the base nesting manager's evtLoadReport (.24) reads the failure message of each
// table link from; in no part, written from that caller. Its texts did not come with the commit, so each read throws.
using System;

namespace NormeLin.Base
{
    internal static class Res
    {
        internal static string Error_TranslatedID003 => throw new NotImplementedException("Res.Error_TranslatedID003: the text did not come with the commit");
        internal static string Error_TranslatedID004 => throw new NotImplementedException("Res.Error_TranslatedID004: the text did not come with the commit");
        internal static string Error_TranslatedID005 => throw new NotImplementedException("Res.Error_TranslatedID005: the text did not come with the commit");
        internal static string Error_TranslatedID006 => throw new NotImplementedException("Res.Error_TranslatedID006: the text did not come with the commit");
        internal static string Error_TranslatedID007 => throw new NotImplementedException("Res.Error_TranslatedID007: the text did not come with the commit");
        internal static string Error_TranslatedID008 => throw new NotImplementedException("Res.Error_TranslatedID008: the text did not come with the commit");
        internal static string Error_TranslatedID009 => throw new NotImplementedException("Res.Error_TranslatedID009: the text did not come with the commit");
        internal static string Error_TranslatedID010 => throw new NotImplementedException("Res.Error_TranslatedID010: the text did not come with the commit");
        internal static string Error_TranslatedID011 => throw new NotImplementedException("Res.Error_TranslatedID011: the text did not come with the commit");
        internal static string Error_TranslatedID012 => throw new NotImplementedException("Res.Error_TranslatedID012: the text did not come with the commit");
        internal static string Error_TranslatedID013 => throw new NotImplementedException("Res.Error_TranslatedID013: the text did not come with the commit");
        internal static string Error_TranslatedID014 => throw new NotImplementedException("Res.Error_TranslatedID014: the text did not come with the commit");
    }
}
