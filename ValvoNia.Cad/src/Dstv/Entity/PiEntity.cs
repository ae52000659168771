/*
 * Holds one list entry: path, file name, com, dwg, ass, pce, quantity, rotation and length, plus a
 * line ending. Read fills them from one semicolon-separated line, and WriteTo writes them back in
 * the same order, with semicolons between them and the line ending at the end.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ValvoNia.Cad.Dstv.Entity
{
    public class PiEntity
    {
        private string path;
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        private string filename;
        public string FileName
        {
            get { return filename; }
            set { filename = value; }
        }

        private string com;
        public string Com
        {
            get { return com; }
            set { com = value; }
        }

        private string dwg;
        public string Dwg
        {
            get { return dwg; }
            set { dwg = value; }
        }

        private string ass;
        public string Ass
        {
            get { return ass; }
            set { ass = value; }
        }

        private string pce;
        public string Pce
        {
            get { return pce; }
            set { pce = value; }
        }

        private int qty;
        public int Qty
        {
            get { return qty; }
            set { qty = value; }
        }

        private string rotation;
        public string Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        private double length;
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        private string eof;
        public string EndOfLine
        {
            get { return eof; }
            set { eof = value; }
        }

        public PiEntity()
        {
            this.path = string.Empty;
            this.filename = string.Empty;
            this.com = string.Empty;
            this.dwg = string.Empty;
            this.ass = string.Empty;
            this.pce = string.Empty;
            this.qty = 0;
            // The default is the enum member's name as written, whereas Read stores the rotation
            // text in lower case.
            this.rotation = DstvRotation.Profile.ToString();
            this.length = 0;
            this.eof = DstvRN.EOFpi3d;
        }


        /// <summary>
        /// Split does not trim, so spaces around a field stay in it. A line with fewer than nine
        /// fields leaves every property unchanged, and fields after the ninth are ignored.
        /// </summary>
        public void Read(string buffer)
        {
            string[] value = buffer.Split(';');
            if (value.Length >= 9)
            {
                this.path = value[0];
                this.filename = value[1];
                this.com = value[2];
                this.dwg = value[3];
                this.ass = value[4];
                this.pce = value[5];
                // Qty and Length are parsed with the current culture and become 0 when their text
                // does not parse.
                int.TryParse(value[6], out this.qty);
                this.rotation = value[7].ToLower();
                double.TryParse(value[8], out this.length);
                // EndOfLine is reset to its default and not taken from the line.
                this.eof = DstvRN.EOFpi3d;
            }
        }
        /// <summary>
        /// Only Item2 of each pair is appended, so the format strings are not applied. Qty and
        /// Length go through ToString in the current culture, the same culture Read parses them
        /// with.
        /// </summary>
        public void WriteTo(StreamWriter writer)
        {
            List<Tuple<string, object>> ll = new List<Tuple<string, object>>();

            // Two spaces come before Path. Read would keep these spaces in Path if the line were
            // read back.
            ll.Add(new Tuple<string, object>(" ", new string(' ', 2)));

            ll.Add(new Tuple<string, object>(" ", this.path));
            ll.Add(new Tuple<string, object>(" ", new string(';', 1)));
            ll.Add(new Tuple<string, object>(" ", this.filename));
            ll.Add(new Tuple<string, object>(" ", new string(';', 1)));
            ll.Add(new Tuple<string, object>(" ", this.com));
            ll.Add(new Tuple<string, object>(" ", new string(';', 1)));
            ll.Add(new Tuple<string, object>(" ", this.dwg));
            ll.Add(new Tuple<string, object>(" ", new string(';', 1)));
            ll.Add(new Tuple<string, object>(" ", this.ass));
            ll.Add(new Tuple<string, object>(" ", new string(';', 1)));
            ll.Add(new Tuple<string, object>(" ", this.pce));
            ll.Add(new Tuple<string, object>(" ", new string(';', 1)));
            ll.Add(new Tuple<string, object>(" ", this.qty));
            ll.Add(new Tuple<string, object>(" ", new string(';', 1)));
            ll.Add(new Tuple<string, object>(" ", this.rotation));
            ll.Add(new Tuple<string, object>(" ", new string(';', 1)));
            ll.Add(new Tuple<string, object>(" ", this.length));
            // No semicolon comes before EndOfLine, so it follows the length directly, and
            // WriteLine then adds the newline.
            ll.Add(new Tuple<string, object>(" ", this.EndOfLine));

            StringBuilder sb = new StringBuilder();
            foreach (var item in ll)
                sb.Append(item.Item2);

            writer.WriteLine(sb.ToString());
        }
    }
}
