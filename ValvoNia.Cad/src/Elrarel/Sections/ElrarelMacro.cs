namespace ValvoNia.Cad.Elrarel.Sections
{
    using System;
    using System.IO;

    public class ElrarelMacro
    {
        private bool isMacro;

        public bool IsMacro
        {
            get
            {
                return isMacro;
            }
            set
            {
                isMacro = value;
            }
        }

        public ElrarelMacro()
        {
        }

        public void WriteTo(StreamWriter writer)
        {
            string _str = string.Empty;
            try
            {
                if (this != null)
                {
                    _str += jm.fwd(36791);
                    _str += jm.fwd(36796);
                    _str += jm.fwd(36804);
                }
                // The text is built in full before the write, and the writer is left open and
                // unflushed for the caller.
                writer.Write(_str);
            }
            catch (Exception ex)
            {
                // The exception is logged to the console and then rethrown with its original
                // stack.
                Console.WriteLine(ex.ToString());
                throw;
            }
        }
    }
}
