namespace ValvoNia.Cad.Elrarel.Sections
{
    using System;
    using System.IO;

    public class ElrarelNibbling
    {
        public ElrarelNibbling()
        {
        }

        public void WriteTo(StreamWriter writer)
        {
            string _str = string.Empty;
            try
            {
                if (this != null)
                {
                    _str += jm.fwd(36847);
                    _str += jm.fwd(36616);
                    _str += jm.fwd(36854);
                    writer.Write(_str);
                }
            }
            catch (Exception ex)
            {
                // Console logging then rethrow, so the caller still receives the original
                // exception.
                Console.WriteLine(ex.ToString());
                throw;
            }
        }
    }
}
