namespace ElnoRa.Data
{
    /// <summary>
    /// Designer properties of another version that 141's part copy dialog (FrmPartCopie) sets on its search boxes (the key 0, empty
    /// minimum and maximum columns) and that nothing reads: each holds its value.
    /// </summary>
    public partial class DBSearchTextBox
    {
        public int Cle { get; set; }

        public string ColonneMaximum { get; set; }

        public string ColonneMinimum { get; set; }
    }
}

namespace ElnoRa.Data
{
    /// <summary>A search box is one of the edit controls a screen's tab maps to (053's manual feedback screen).</summary>
    public partial class DBSearchTextBox : IEditControl
    {
    }
}
