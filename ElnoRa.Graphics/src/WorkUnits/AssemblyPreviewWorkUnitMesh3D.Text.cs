namespace ElnoRa.Graphics.WorkUnits
{
    public sealed partial class AssemblyPreviewWorkUnitMesh3D
    {
        /// <summary>
        /// The piece that this work unit reads its hidden strings through (Text.eez); no part holds a copy. It decodes
        /// nothing: it hands its input on unchanged. It is nested here so that the name hides devDept's Text entity
        /// nowhere else in the part (this class uses no Text entity).
        /// </summary>
        private static class Text
        {
            internal static string eez(string text) => text;
        }
    }
}
