/*
 * Holds a material record with a material string, a numeric WS value and a material code, read
 * from and written to a space-separated token line. Read only overwrites the fields whose tokens
 * it finds. Write emits "$MAT", the M token and, when positive, the WS token; CM is read but not
 * written. ToString reuses Write, so its text ends in a line break.
 */
using System;
using System.Text;
using ValvoNia.Base;
using Jalvavel.Fnc.Enums;

namespace Jalvavel.Fnc.Entity
{
    public class MatEntity
    {
        #region # Properties

        public string M
        {
            get { return _mat; }
            set { _mat = value; }
        }

        public double WS
        {
            get { return _ws; }
            set { _ws = value; }
        }

        public FncMaterialCode CM
        {
            get { return _cm; }
            set { _cm = value; }
        }
        #endregion

        #region # Variables

        private string _mat;
        private double _ws;
        private FncMaterialCode _cm;

        #endregion

        #region # Constructor

        public MatEntity()
        {
            // _cm is not set here and starts at the enum's zero value.
            _mat = "";
            _ws = 0.0;
        }
        #endregion

        /// <summary>
        /// Splits on single spaces and reads the tokens by their prefix (M, WS, CM). Tokens shorter
        /// than three characters are skipped, and fields not found keep their current values.
        /// </summary>
        public void Read(string buffer)
        {
            var d = buffer.Split(new[] { ' ' });
            var i = 0;
            string dummy = null;
            do
            {
                // Consecutive spaces yield empty tokens, and tokens under three characters such as
                // "M1" are skipped by the checks below.
                dummy = d[i];
                if (dummy.Length >= 3)
                {
                    if (dummy.Substring(0,1) == "M")
                    {
                        // The prefix is dropped and the rest upper-cased, e.g. "Mabc" becomes
                        // "ABC".
                        _mat = dummy.Substring(1).ToUpper();
                    }
                }

                if (dummy.Length >= 3)
                {
                    if (dummy.Substring(0, 2) == "WS")
                    {
                        // Unparseable text such as "WSx" resets WS to 0, which Write then omits.
                        if (!double.TryParse(dummy.Substring(2), out _ws))
                        {
                            _ws = 0.0;
                        }
                    }
                }

                if (dummy.Length >= 3)
                {
                    if (dummy.Substring(0, 2) == "CM")
                    {
                        int temp = 0;
                        if (!int.TryParse(dummy.Substring(2), out temp))
                        {
                            _cm = FncMaterialCode.Undefined;
                        }else
                        {
                            // The parsed integer is cast directly, e.g. "CM7" stores
                            // (FncMaterialCode)7; non-numeric text gives Undefined instead.
                            _cm = (FncMaterialCode)temp;
                        }
                    }
                }

                i++;

            } while (i < d.Length);
        }

        public void Write(StringBuilder sb)
        {
            sb.Append("$MAT ");
            sb.AppendFormat(Variables.Culture, "M{0} ", _mat);

            // Zero or negative WS produces no token, so reading the output back leaves WS at
            // whatever value the reader already held.
            if (_ws > 0)
            {
                sb.AppendFormat(Variables.Culture, "WS{0} ", _ws);
            }
            sb.AppendLine("");
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            this.Write(sb);
            return sb.ToString();
        }
    }
}
