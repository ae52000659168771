using System;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    /// <summary>
    /// Class that contains part data of macros.
    /// </summary>
    public class MhtaBlock : PartBlockBase, IPartMacroBlock
    {
        /// <summary>
        /// Gets and sets the macro.
        /// </summary>
        public string Mac { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the side from which the macro acts.
        /// </summary>
        public FncFace Side { get; set; }

        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Gets or sets the width of the macro.
        /// </summary>
        public double Px { get; set; }

        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Gets or sets the height of the macro.
        /// </summary>
        public double Ph { get; set; }

        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Gets or sets the length of the macro.
        /// </summary>
        public double Pl { get; set; }

        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Gets or sets the diameter of the macro.
        /// </summary>
        public double Dn { get; set; }

        /// <summary>
        /// Initializes object to default values.
        /// </summary>
        public MhtaBlock()
        {
        }

        /// <summary>
        /// Initializes object to values of another block.
        /// </summary>
        /// <param name="block"></param>
        public MhtaBlock(MhtaBlock block)
        {
            if(block == null)
                throw new ArgumentNullException("block");

            Mac = block.Mac;
            Ph = block.Ph;
            Px = block.Px;
            Pl = block.Pl;
            Side = block.Side;
            TS = block.TS;
            Dn = block.Dn;
            COD = block.COD;
        }

        #region public void Read(string buffer)
        /// <summary>
        /// Reads a string and extracts data from it.
        /// </summary>
        /// <param name="buffer">The string to read.</param>
        public void Read(string buffer)
        {
            // Tokens are matched by prefix. Each token sets at most one value, and a later token
            // of the same kind overwrites an earlier one.
            string[] buffers = buffer.Split(' ');
            for (var i = 0; i < buffers.Length; i++)
            {
                var line = buffers[i];

                if (line.Length >= 5 && line.Substring(0, 4) == "SMAC")
                {
                    Mac = line.Substring(4);
                    continue;
                }

                // Any token whose first two characters map to a face sets Side. This test runs
                // before the PX, PH and PL checks, so a prefix that is also a face code is read as
                // a face.
                if (line.Length >= 2 && FncHelper.ToFncFace(line.Substring(0, 2)) != FncFace.Unknow)
                {
                    Side = FncHelper.ToFncFace(line.Substring(0, 2));
                    continue;
                }

                if (line.Length >= 3 && line.Substring(0, 2) == "PX")
                {
                    // A size that fails to parse becomes 0 instead of keeping its earlier value.
                    // double.TryParse uses the current culture, so the decimal separator follows
                    // the machine settings.
                    if (!double.TryParse(line.Substring(2), out var px))
                        Px = 0.0;
                    else
                        Px = px;
                }
                else if (line.Length >= 3 && line.Substring(0, 2) == "PH")
                {
                    if (!double.TryParse(line.Substring(2), out var ph))
                        Ph = 0.0;
                    else
                        Ph = ph;
                }
                else if (line.Length >= 3 && line.Substring(0, 2) == "PL")
                {
                    if (!double.TryParse(line.Substring(2), out var pl))
                        Pl = 0.0;
                    else
                        Pl = pl;
                }
                else if (line.Length >= 2 && line.Substring(0, 2) == "TS")
                    TS = line.Substring(2);
                else if(line.Length >= 3 && line.Substring(0, 2) == "DN")
                {
                    if (!double.TryParse(line.Substring(2), out var dn))
                        Dn = 0.0;
                    else
                        Dn = dn;
                }
                else if (line.Length >= 4 && line.Substring(0, 4) == "MAC=")
                {
                    COD = line.Substring(4);
                }
            }
        }
        #endregion
        
        
        #region public void Write(StringBuilder sb)
        /// <summary>
        /// Writes object data into actual string.
        /// </summary>
        /// <param name="sb">The StringBuilder object.</param>
        public void Write(StringBuilder sb, FncUnit unit)
        {
            // Uses the defaults head, newLine and location, all true.
            Write(sb, true, true, unit);
        }
        #endregion
        #region public void Write(StringBuilder sb, bool head, bool newLine, FncUnit unit)
        /// <summary>
        /// Writes the object data into string.
        /// </summary>
        /// <param name="sb">The StringBuilder object.</param>
        /// <param name="head">true to add header line.</param>
        /// <param name="newLine">true to add new line.</param>
        /// <param name="unit">The unit.</param>
        public void Write(StringBuilder sb, bool head, bool newLine, FncUnit unit)
        {
            Write(sb, head, newLine, true, unit);
        }
        #endregion

        #region public void Write(StringBuilder sb, bool head, bool newLine, bool location, FncUnit unit)
        /// <summary>
        /// Writes the object data into string.
        /// </summary>
        /// <param name="sb">The StringBuilder object.</param>
        /// <param name="head">true to add header line.</param>
        /// <param name="newLine">true to add new line.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="location">if set to <c>true</c> [location].</param>
        public void Write(StringBuilder sb, bool head, bool newLine, bool location, FncUnit unit)
        {
            // The "MHTA" header line is always written first, and the values follow on the next
            // line.
            sb.AppendFormat(" MHTA\r\n");
            // XZ is written only when a face is set, so a block read without a face token omits
            // it.
            if (Side != FncFace.Unknow)
                sb.AppendFormat(" XZ={0}", FncHelper.ToFaceString(Side));
            
            // TS starts empty and is set only from parsed text, so its length can be tested
            // directly.
            if(TS.Length > 0)
                sb.AppendFormat(" TS={0}", TS);

            // DN is written only when positive. A zero or negative diameter, including one that
            // failed to parse, is left out.
            if(Dn > 0)
                sb.AppendFormat(" DN={0}", FncHelper.ToUnit(Dn, unit));

            if (COD.Length > 0)
                sb.AppendFormat(" MAC={0}", COD);

            // These three sizes are always written, even when zero, and each value passes through
            // FncHelper.ToUnit for the chosen unit.
            sb.AppendFormat(" PH={0} PW={1} PL={2}",
                FncHelper.ToUnit(Ph, unit),
                FncHelper.ToUnit(Px, unit),
                FncHelper.ToUnit(Pl, unit)
                );

            // Ends the value line. The header uses a fixed "\r\n", while this line uses the
            // platform newline.
            sb.Append(Environment.NewLine);
        }
        #endregion

        #region public MhtaBlock Copy()
        /// <summary>
        /// Duplicates the calling object.
        /// </summary>
        /// <returns></returns>
        public MhtaBlock Copy()
        {
            // Copies through the copy constructor, so the copy holds exactly the fields that
            // constructor sets.
            return new MhtaBlock(this);
        }
        #endregion
    }
}
