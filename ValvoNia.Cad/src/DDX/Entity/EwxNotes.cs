/*
 * Holds named values for a record and renders them as a single text block. AddProfileDims fills it
 * with profile dimensions rounded to two places, choosing the dimensions by profile kind, and
 * ToString writes each usable entry with separators and delimiters.
 */
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Extensions;

namespace ValvoNia.Cad.DDX.Entity
{
    class EwxNotes : Dictionary<string, object>
    {
        public override string ToString()
        {
            // An empty collection gives an empty string with no enclosing text.
            if (Keys.Count == 0)
                return "";

            var s = jm.fwd(3483);
            bool first = true;
            foreach (var kvp in this)
            {
                // Entries with an empty key or a null value are skipped and leave no trace in the
                // output.
                if (string.IsNullOrEmpty(kvp.Key))
                    continue;

                if (kvp.Value == null)
                    continue;

                // first is cleared only after an entry is written, so skipped entries never cause
                // a leading separator.
                if (!first)
                    s += jm.fwd(3478);
                var q = jm.fwd(3496);
                string div = "";
                // One-character keys take a different delimiter; string values are wrapped too,
                // with their own one-character case, while other values get no wrapping.
                if (kvp.Key.Length == 1)
                    q = jm.fwd(3498);
                if (kvp.Value.GetType() == typeof(string))
                {
                    div = jm.fwd(3496);
                    if (((string)kvp.Value).Length == 1)
                        div = jm.fwd(3498);
                }

                s += string.Format(jm.fwd(3500), q, kvp.Key, div, kvp.Value);
                first = false;
            }
            s += jm.fwd(3504);

            return s;
        }

        /// <summary>
        /// A null profile adds nothing. Because Add throws on existing keys, this should run on a
        /// collection that does not yet hold these keys. BF_Profile values use C and B under the
        /// same keys that other profiles fill with flange thickness and width.
        /// </summary>
        public void AddProfileDims(Profile profile)
        {
            if (profile != null)
            {
                this.Add(jm.fwd(3548), profile.GetWebThickness().Round(2));
                this.Add(jm.fwd(3539), profile.GetHeight().Round(2));

                var p = profile as BF_Profile;

                if (p != null)
                {
                    this.Add(jm.fwd(3553), p.C.Round(2));
                    this.Add(jm.fwd(3580), p.B.Round(2));
                }
                else
                {
                    // Without a top flange only web thickness, height and web radius are added.
                    if (profile.HasFace(PartPlane.TopFlange))
                    {
                        this.Add(jm.fwd(3553), profile.GetFlangeThickness().Round(2));
                        this.Add(jm.fwd(3580), profile.GetWidth().Round(2));
                    }

                    this.Add(jm.fwd(3329), profile.GetWebRadius().Round(2));
                }
            }
        }
    }
}
