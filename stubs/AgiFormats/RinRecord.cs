// Stand-in for AgiFormats.RinRecord, the 3.8 CAM program's job-file session (no registry serves it); only the members the
// project calls. It keeps what it is given and answers from it: a saved session is kept by path (in this process) and
// loaded again from there; it computes no nesting.
using System.Collections.Generic;

namespace AgiFormats
{
    public class RinRecord
    {
        private static readonly Dictionary<string, RinRecord> Saved = new Dictionary<string, RinRecord>();

        public string FileName { get; private set; }

        public List<AgiPartSet> PartSets { get; private set; } = new List<AgiPartSet>();

        public List<AgiNesting> Nestings { get; private set; } = new List<AgiNesting>();

        public List<AgiFormat> Formats { get; private set; } = new List<AgiFormat>();

        // Formats by key.
        public Dictionary<string, AgiFormat> FullFormats { get; private set; } = new Dictionary<string, AgiFormat>();

        // The session's name as the job file shows it: workshop, thickness and material.
        private string SimpleOutName { get; set; }

        public string actPlanNoSpecified { get; set; }

        private double[] DefaultDPRSettings { get; set; }

        public void setSimpleOutName(string wsName, double thickness, string materialCode)
        {
            SimpleOutName = wsName + "_" + thickness + "_" + materialCode;
        }

        public void SetDefaultDPRSettings(double standardGap, double commonCutGap, double skeletonGap, double other)
        {
            DefaultDPRSettings = new[] { standardGap, commonCutGap, skeletonGap, other };
        }

        // 0 when the file was saved before (its content is taken over), 1 when there is nothing at that path.
        public int Load(string filePath, bool readOnlyShared, string key)
        {
            FileName = filePath;
            if (!Saved.TryGetValue(filePath, out RinRecord saved))
                return 1;
            PartSets = new List<AgiPartSet>(saved.PartSets);
            Nestings = new List<AgiNesting>(saved.Nestings);
            Formats = saved.Formats.ConvertAll(Copy);
            FullFormats = new Dictionary<string, AgiFormat>(saved.FullFormats);
            SimpleOutName = saved.SimpleOutName;
            actPlanNoSpecified = saved.actPlanNoSpecified;
            DefaultDPRSettings = saved.DefaultDPRSettings;
            return 0;
        }

        public void ReleaseSetEnvironment()
        {
        }

        public void ResetEnvironment()
        {
        }

        // The session is kept as it stands at the save (its sheet formats copied), so later changes count only once saved.
        public void Save(bool overwrite, string filePath)
        {
            FileName = filePath;
            Saved[filePath] = new RinRecord
            {
                FileName = filePath,
                PartSets = new List<AgiPartSet>(PartSets),
                Nestings = new List<AgiNesting>(Nestings),
                Formats = Formats.ConvertAll(Copy),
                FullFormats = new Dictionary<string, AgiFormat>(FullFormats),
                SimpleOutName = SimpleOutName,
                actPlanNoSpecified = actPlanNoSpecified,
                DefaultDPRSettings = DefaultDPRSettings
            };
            if (!System.IO.File.Exists(filePath))
                System.IO.File.WriteAllText(filePath, SimpleOutName ?? string.Empty);
        }

        // The arrangements confirmed per nesting: (old nesting id, new nesting id, arrangement).
        private List<System.Tuple<int, int, object>> ConfirmedNestings { get; } = new List<System.Tuple<int, int, object>>();

        public void ConfirmNesting(int nestingId, int newNestingId, object arrangement)
        {
            ConfirmedNestings.Add(System.Tuple.Create(nestingId, newNestingId, arrangement));
        }

        private static AgiFormat Copy(AgiFormat format)
        {
            return new AgiFormat { Key = format.Key, Identifier = format.Identifier, QtyInit = format.QtyInit, QtyUsed = format.QtyUsed };
        }

        public void Close()
        {
        }
    }
}
