// Res: the text table the mismatch screen (FormFixMissmatchManager) reads its titles, formats and questions from; in no part,
// written from its callers. Its texts did not come with the commit, so each read throws.
using System;

namespace Jalvavel.Forms.Plm.Feedback
{
    internal static class Res
    {
        internal static string FixMissmatchEmployee => throw new NotImplementedException("Res.FixMissmatchEmployee: the text did not come with the commit");
        internal static string FixMissmatchTitleBase => throw new NotImplementedException("Res.FixMissmatchTitleBase: the text did not come with the commit");
        internal static string FixMissmatchTitleWorkstation => throw new NotImplementedException("Res.FixMissmatchTitleWorkstation: the text did not come with the commit");
        internal static string FixMissmatchTitleProject => throw new NotImplementedException("Res.FixMissmatchTitleProject: the text did not come with the commit");
        internal static string FixMissmatchTitleAssembly => throw new NotImplementedException("Res.FixMissmatchTitleAssembly: the text did not come with the commit");
        internal static string FixMissmatchTitlePart => throw new NotImplementedException("Res.FixMissmatchTitlePart: the text did not come with the commit");
        internal static string FixMissmatchTitleProfile => throw new NotImplementedException("Res.FixMissmatchTitleProfile: the text did not come with the commit");
        internal static string FixMissmatchTitleTreatment => throw new NotImplementedException("Res.FixMissmatchTitleTreatment: the text did not come with the commit");
        internal static string FixMissmatchTitleStdWork => throw new NotImplementedException("Res.FixMissmatchTitleStdWork: the text did not come with the commit");
        internal static string FixMissmatchTitleMaterial => throw new NotImplementedException("Res.FixMissmatchTitleMaterial: the text did not come with the commit");
        internal static string FixMissmatchTitleDrawing => throw new NotImplementedException("Res.FixMissmatchTitleDrawing: the text did not come with the commit");
        internal static string FixMissmatchTitleBar => throw new NotImplementedException("Res.FixMissmatchTitleBar: the text did not come with the commit");
        internal static string InfoAddMatchAllValues => throw new NotImplementedException("Res.InfoAddMatchAllValues: the text did not come with the commit");
        internal static string InfoAddMatchAllValuesTitle => throw new NotImplementedException("Res.InfoAddMatchAllValuesTitle: the text did not come with the commit");
        internal static string LblSearchAllWsFmt => throw new NotImplementedException("Res.LblSearchAllWsFmt: the text did not come with the commit");
    }
}
