using System;
using ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Cam.Blocs
{
    /// <summary>
    /// Définition bloc JOB: one line of the [JOB] block, kept as read so that it is written back unchanged.
    /// </summary>
    public class CamJob : CamBase
    {
        private string m_lig = "";
        /// <summary>
        /// La ligne du bloc.
        /// </summary>
        public string lig { get { return m_lig; } set { m_lig = value; } }

        // Job fields that NormeLin.Plm's CamBuilder (another version) sets: project, assembly, part, drawing, quantity and comment.
        // Nothing in the tree shows the line they form, so Printf still writes lig.
        public string aff { get; set; }
        public string ass { get; set; }
        public string pce { get; set; }
        public string dwg { get; set; }
        public int qte { get; set; }
        public string cmt { get; set; }

        public CamJob()
        {
        }

        public CamJob(Encoder encoder, string buffer)
        {
            this.encoder = encoder;
            Scanf(buffer);
        }

        public override void Scanf(string buffer)
        {
            lig = buffer ?? "";
        }

        public override void Printf(ref string buffer)
        {
            buffer = lig;
        }

        public override string ToString()
        {
            return lig;
        }
    }
}
