using System;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// CAM header keys of another version that NormeLin.Plm's Part_Row.UpdateDrilling reads the analysis with; nothing
    /// in the tree shows them.
    /// </summary>
    public static class CamStep
    {
        public static string Analyse
        {
            get { throw new NotSupportedException("CamStep.Analyse: its body did not come with the commit"); }
        }
    }
}
