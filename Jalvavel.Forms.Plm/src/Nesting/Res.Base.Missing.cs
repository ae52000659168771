// NormeLin.Base.Res: the message table the base nesting manager's evtLoadReport (.evtSplitPartButtonSplitClick) reads the failure message of each
// table link from; in no part, written from that caller. Its texts did not come with the commit: each its own name in
// words (chosen), naming the link it is given to.

namespace NormeLin.Base
{
    internal static class Res
    {
        internal static string Error_TranslatedID003 => "The nesting details' link to their nesting failed";
        internal static string Error_TranslatedID004 => "The bar notching problems' link to their bar failed";
        internal static string Error_TranslatedID005 => "The bar tracking problems' link to their bar failed";
        internal static string Error_TranslatedID006 => "The nesting workstation parts' link to their nesting failed";
        internal static string Error_TranslatedID007 => "The nesting bars' link to their nesting failed";
        internal static string Error_TranslatedID008 => "The nesting stock bars' link to their nesting failed";
        internal static string Error_TranslatedID009 => "The nesting bars' link to their stock bar failed";
        internal static string Error_TranslatedID010 => "The nesting items' link to their bar failed";
        internal static string Error_TranslatedID011 => "The nesting items' link to their nesting detail failed";
        internal static string Error_TranslatedID012 => "The fabrication details' link to their fabrication job failed";
        internal static string Error_TranslatedID013 => "The stock bar offcuts' link to their stock bar failed";
        internal static string Error_TranslatedID014 => "The nesting detail files' link to their nesting detail failed";
    }
}
