/*
 * Wraps one raw text line unchanged: Scanf stores it in Data, Printf hands it back, and ToString
 * returns it through Printf.
 */
namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamIso : CamBase
    {
        private string _data;
        public string Data { get => _data; set => _data = value; }

        public CamIso()
        {
        }
        /// <summary>
        /// Builds the instance straight from a line by passing it to Scanf.
        /// </summary>
        public CamIso(string buffer)
        {
            Scanf(buffer);
        }

        public override void Scanf(string buffer)
        {
            Data = buffer;
        }
        public override void Printf(ref string buffer)
        {
            buffer = Data;
        }

        public override string ToString()
        {
            string buffer = null;
            Printf(ref buffer);
            return buffer;
        }
    }
}
