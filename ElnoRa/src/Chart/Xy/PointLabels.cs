/*
 * Stores a series name, a data label and a value as strings, and joins them into one
 * comma-separated label that leaves out a blank name or data part.
 */
namespace ElnoRa.Chart.Xy
{
    public class PointLabels
    {
        public string SerieName { get; private set; }
        public string Data { get; private set; }
        public string Value { get; private set; }
        public PointLabels(string serieName, string data, string value)
        {
            SerieName = serieName;
            Data = data;
            Value = value;
        }
        public override string ToString()
        {
            string str = "";
            if (!string.IsNullOrWhiteSpace(SerieName))
                str = SerieName + ", ";      
            // Data equal to "empty" counts as blank, so ("S1", "empty", "5") gives "S1, 5".
            if (!string.IsNullOrWhiteSpace(Data) && Data != "empty")
                return str + Data + ", " + Value;
            return str + Value;
        }
    }
}
