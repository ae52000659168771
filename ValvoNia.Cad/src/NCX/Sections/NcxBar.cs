/*
 * Parses the key/value lines of one bar section into the bar's quantity, numbering, profile, text
 * and dimension fields. ReadFrom first builds a dictionary from every line that contains "=", then
 * copies the recognised keys into properties. Unknown keys are ignored, and absent keys keep the
 * constructor defaults of zero or empty string. The Cuts list starts empty and ReadFrom never
 * fills it, so cuts must be added to it separately.
 */
using System.Runtime;
using System.Collections.Generic;

namespace ValvoNia.Cad.NCX.Sections
{
    /// <summary>
    /// Estrae i dati delle sezione BAR dal file NCX
    /// </summary>
    public class NcxBar
    {
        private int _Quantity;
        private int _ConsecutiveNum;
        private string _ProfileNum;
        private string _Description;
        private string _BSupp;
        private double _Length;
        private double _Height;
        private double _Width;
        /// <summary>
        /// Created empty in the constructor, so callers can add cuts without a null check.
        /// </summary>
        private List<NcxCut> _NcxCuts;

        public int Quantity { get => _Quantity; set => _Quantity = value; }
        public int ConsecutiveNum { get => _ConsecutiveNum; set => _ConsecutiveNum = value; }
        public string ProfileNum { get => _ProfileNum; set => _ProfileNum = value; }
        public string BSupp { get => _BSupp; set => _BSupp = value; }
        public string Description { get => _Description; set => _Description = value; }
        public double Length { get => _Length; set => _Length = value; }
        public double Height { get => _Height; set => _Height = value; }
        public double Width { get => _Width; set => _Width = value; }
        public List<NcxCut> Cuts { get => _NcxCuts; set => _NcxCuts = value; }

        public NcxBar()
        {
            Quantity = 0;
            ConsecutiveNum = 0;
            ProfileNum = string.Empty;
            BSupp = string.Empty;
            Description = string.Empty;
            Length = 0;
            Height = 0;
            Width = 0;
            Cuts = new List<NcxCut>();

        }
        public void ReadFrom(List<string> buffer)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach (string line in buffer)
            {
                if (line.Contains("="))
                {
                    string[] parts = line.Split('=');
                    // Key and value are trimmed and every semicolon is stripped from the value, so
                    // "Length = 6500;" gives key "Length" and value "6500". Only the text between
                    // the first and second "=" is kept, and a repeated key makes Dictionary.Add
                    // throw.
                    dict.Add(parts[0].Trim(), parts[1].Replace(";", "").Trim());
                }
            }
            foreach (string key in dict.Keys)
            {
                if (key == "Quantity")
                {
                    // int.Parse and double.Parse below throw on non-numeric text, and double.Parse
                    // reads the decimal separator according to the current culture.
                    Quantity = int.Parse(dict[key]);
                }
                if (key == "ConsecutiveNum")
                {
                    ConsecutiveNum = int.Parse(dict[key]);
                }
                if (key == "ProfileNum")
                {
                    ProfileNum = dict[key];
                }
                if (key == "BSupp")
                {
                    BSupp = dict[key];
                }
                if (key == "Description")
                {
                    Description = dict[key];
                }
                if (key == "Length")
                {
                    Length = double.Parse(dict[key]);
                }
                if (key == "Height")
                {
                    Height = double.Parse(dict[key]);
                }
                if (key == "Width")
                {
                    Width = double.Parse(dict[key]);
                }
            }
        }

    }
}
