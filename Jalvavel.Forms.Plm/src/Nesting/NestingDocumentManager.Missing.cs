// The nesting documents' manager of another version, written from its caller (the plate nesting manager's print):
// only the layout file path of a layout document; where the files are kept is in no piece, so it throws.
using System;
using NormeLin.Plm.OptimizeCuttingView;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class NestingDocumentManager
    {
        public static string GetNestLayoutFilePath(NES_LAYOUT_DOC_Row[] layoutDocs) => throw new NotImplementedException("NestingDocumentManager.GetNestLayoutFilePath: where the layout files are kept is in no piece");
    }
}
