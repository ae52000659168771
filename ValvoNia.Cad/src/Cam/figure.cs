/*
 * Holds a string and four tag values, typ, sstyp, debfin and htbas, in public fields. The second
 * constructor takes typ as an int and stores it cast to char, so 65 becomes 'A'.
 */
using System.Diagnostics.CodeAnalysis;
using ValvoNia.Base;


namespace ValvoNia.Cad.Cam

{
    /// <summary>
    /// Représente une figure iso
    /// </summary>
    public class figure
    {
        public string str;
        public char typ;
        public int sstyp;
        public char debfin, htbas;

        public figure()
        {
            str = ""; typ = ' '; sstyp = 0; debfin = ' '; htbas = ' ';
        }

        public figure(string str, int typ, int sstyp, char debfin, char htbas)
        {
            this.str = str; this.typ = (char)typ; this.debfin = debfin;
            this.htbas = htbas; this.sstyp = sstyp;
        }

    }
}
