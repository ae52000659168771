/*
 * Reads the job section's key/value lines and keeps only the Number and Project values, both as
 * text. Either one stays an empty string when its key is absent, and all other keys are ignored.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.NCX.Sections
{
    /// <summary>
    /// Estrae i dati delle sezione JOB dal file NCX
    /// </summary>
    public class NcxJob
    {
        private string _Number;
        private string _Project;

        public string Project { get => _Project; set => _Project = value; }
        public string Number { get => _Number; set => _Number = value; }

        public NcxJob()
        {
            _Project = string.Empty;
            _Number = string.Empty;
        }

        public void ReadFrom(List<string> jobSection)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach(string line in jobSection)
            {
                if (line.Contains("="))
                {
                    string[] parts = line.Split('=');
                    // Every semicolon is stripped and both sides are trimmed, so "Number = 1234;"
                    // yields "1234". Values stay strings, so no parsing can fail, but a repeated
                    // key makes Dictionary.Add throw.
                    dict.Add(parts[0].Trim(), parts[1].Replace(";","").Trim());
                }
            }
            foreach(string key in dict.Keys)
            {
                if(key == "Number")
                {
                    _Number = dict[key];
                }
                if (key == "Project")
                {
                    _Project = dict[key];
                }
            }
        }
    }
}
