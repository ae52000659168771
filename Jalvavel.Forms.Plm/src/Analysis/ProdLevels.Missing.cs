// The production levels whose colours the project analysis screen gives its progress views (FormProjectAnalysisManager.UpdateState),
// written from that caller: only the level it names; no piece shows the levels' colours, so GetColor throws.
using System;
using System.Drawing;

namespace Jalvavel.Forms.Plm.Analysis
{
    internal enum ProdLevels
    {
        Project,
    }

    internal static class ProdLevelsExtensions
    {
        internal static Color GetColor(this ProdLevels level) => throw new NotImplementedException("ProdLevels.GetColor: no piece shows the levels' colours");
    }
}
