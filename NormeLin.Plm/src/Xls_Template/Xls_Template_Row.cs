/*
 * Holds one template record: a read-only XLS_ID, a name, TOL_COR, a description and the file bytes
 * in XLS_FILE, with helpers that turn those bytes into a stream and back.
 */
namespace NormeLin.Plm.Xls_Template
{
    public class Xls_Template_Row : NormeLin.Row
    {
        public object XLS_ID
        {
            get { return this["XLS_ID"]; }
        }

        public object XLS_NAM
        {
            get { return this["XLS_NAM"]; }
            set { this["XLS_NAM"] = value; }
        }

        public object TOL_COR
        { 
            get { return this["TOL_COR"]; }
            set { this["TOL_COR"] = value; } 
        }

        public object XLS_DES
        { 
            get { return this["XLS_DES"]; } 
            set { this["XLS_DES"] = value; } 
        }

        public object XLS_FILE 
        { 
            get { return this["XLS_FILE"]; } 
            set { this["XLS_FILE"] = value; } 
        }

        public Xls_Template_Row(System.Data.DataRow dtRow):base(dtRow)
		{
		}

        public Xls_Template_Row(System.Data.DataTable dt)
            : base(dt)
		{
		}

        public System.IO.Stream GetFileStream()
        {
            // The cast needs XLS_FILE to hold a byte array; a DBNull value throws
            // InvalidCastException.
            return new System.IO.MemoryStream((byte[])this.XLS_FILE);
        }

        public void SetFileStream(System.IO.Stream stream)
        {
            // Only a MemoryStream is accepted, and ToArray copies its whole content whatever the
            // current position.
            byte[] buffer = ((System.IO.MemoryStream)stream).ToArray();
            this.XLS_FILE = buffer;
        }


        /// <summary>
        /// The empty body replaces the base version, so no defaults are set here.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
