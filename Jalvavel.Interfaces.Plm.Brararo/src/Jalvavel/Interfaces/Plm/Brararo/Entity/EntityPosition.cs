/*
 * Parses one position line into a tool number, a one-word description and X/Y coordinates. The
 * coordinates come from the last two tokens, so lines of differing length still work.
 */
using System;

namespace Jalvavel.Interfaces.Plm.Brararo.Entity
{
    public class EntityPosition
    {
        int tool;
        string description;
        double x;
        double y;

        public int Tool
        {
            get { return tool; }
            set { tool = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public double X
        {
            get { return x; }
            set { x = value; }
        }
        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        #region Constructor
        public EntityPosition()
        {
            // -1 marks a position whose tool was never read. If a line is read but its tool token
            // is not numeric, the tool becomes 0, because TryParse writes 0 on failure.
            tool = -1;
            x = 0;
            y = 0;
            description = string.Empty;
        }
        #endregion
        #region Public method
        public void Read(string Buffer)
        {
            string[] str_out = Buffer.Split(' ');
            string[] str_out2 = str_out;
            int k = 0;

            foreach (string str in str_out)
            {
                if (str.Length > 0)
                {
                    str_out2[k] = str;
                    k++;
                }
            }
            // At least five tokens are needed: for "P 3 DRILL a 10.5 20" the tool is 3, the
            // description "DRILL", X 10.5 and Y 20. Tokens between the description and X are
            // dropped.
            if (k >= 5)
            {
                int.TryParse(str_out2[1], out tool);
                double.TryParse(str_out2[k - 2], out x);
                double.TryParse(str_out2[k - 1], out y);
                description = str_out2[2];
            }
        }
        #endregion
    }
}
