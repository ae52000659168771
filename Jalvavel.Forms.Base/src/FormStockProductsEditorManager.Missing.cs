// Missing piece of FormStockProductsEditorManager: the texts table of another version (Sentence) that it reads its lock
// name and its loading message from; nothing shows their text (chosen: the names themselves).
namespace Jalvavel.Forms.Base
{
    internal static class Sentence
    {
        internal const string lock_Edit_PackProduct = "lock_Edit_PackProduct";
        internal const string AfterOpenAndNew = "AfterOpenAndNew";
    }
}
