// Stand-in for Nester.Document of the CAM program's automation API (no registry serves it); only the members the project calls.
using System.Collections.Generic;
using Ani;

namespace Nester
{
    // The nester's document over one nesting file. The stand-in keeps each saved file's nestings by path (Files), so a
    // later open of that path answers them; it computes no nesting and draws nothing.
    public class Document
    {
        public static Dictionary<string, List<INesting>> Files { get; } = new Dictionary<string, List<INesting>>();

        public string FilePath { get; private set; }

        public List<INesting> Nestings { get; private set; } = new List<INesting>();

        public INesting CurrentNesting { get; set; }

        public List<ZoneTemplate> ZoneTemplates { get; } = new List<ZoneTemplate>();

        public View View { get; } = new View();

        public Application Application { get; } = new Application();

        public void FileOpen(string filePath)
        {
            OpenWithNestings(filePath);
        }

        public void OpenWithNestings(string filePath)
        {
            List<INesting> nestings;
            FilePath = filePath;
            Nestings = Files.TryGetValue(filePath, out nestings) ? new List<INesting>(nestings) : new List<INesting>();
            CurrentNesting = Nestings.Count > 0 ? Nestings[0] : null;
        }

        public void OpenWithoutNestings(string filePath)
        {
            FilePath = filePath;
            Nestings = new List<INesting>();
            CurrentNesting = null;
        }

        public void Optimize(int maxTime, int option)
        {
        }

        public void UpdateGraphic()
        {
        }

        public void FileSave()
        {
            if (FilePath != null)
                Files[FilePath] = new List<INesting>(Nestings);
        }

        public void FileClose()
        {
            FilePath = null;
            Nestings = new List<INesting>();
            CurrentNesting = null;
        }

        public clampTemplate AddClampTemplate(string filePath)
        {
            return new clampTemplate(filePath);
        }

        public ZoneTemplate AddZoneTemplate(double length, double width, bool redraw)
        {
            var zoneTemplate = new ZoneTemplate(length, width);
            ZoneTemplates.Add(zoneTemplate);
            return zoneTemplate;
        }
    }
}
