/*
 * Reads a text file into a list of feedback lines, skipping lines that fail to parse. It also
 * gives the distinct MefNum values those lines use, so callers can load related data for all of
 * them in one call.
 */
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Interfaces.Brinolor.FeedbackImport.File
{
    public class FeedbackFile : List<FeedbackLine>
    {
        private FeedbackFile() { }

        public HashSet<int> GetMefNumList()
        {
            var mefNumList = new HashSet<int>();

            foreach (FeedbackLine line in this)
            {
                if (!mefNumList.Contains(line.MefNum))
                    mefNumList.Add(line.MefNum);
            }

            return mefNumList;
        }

        public static FeedbackFile Read(string filePath)
        {
            FeedbackFile file = new FeedbackFile();

            // A missing path is not an error: Read then returns an empty collection, never null,
            // and callers see no lines.
            if (System.IO.File.Exists(filePath))
            {
                var lines = System.IO.File.ReadAllLines(filePath);

                for (int i = 0; i < lines.Length; i++)
                {
                    var line = lines[i];

                    if (FeedbackLine.TryParse(line, out FeedbackLine feedbackLine))
                        file.Add(feedbackLine);
                }
            }

            return file;
        }
    }
}
