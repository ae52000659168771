/*
 * Models a magnetic bench as a list of rails built from a checked configuration. The constructor
 * rejects a null configuration and runs IsValid, which throws InvalidOperationException naming
 * every broken rule. It then creates two Rail objects per section, giving each the configuration
 * and its index. Reset marks every rail uncovered, deactivates both of its magnets and sets their
 * Y to 0.
 */
using devDept.Graphics;
using Newtonsoft.Json;
using ValvoNia.Services.Cad.AutoMark;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Services.Cad.Plate
{
    public class BenchWithMagnets
    {
        public BenchWithMagnetsConfiguration configuration;
        /// <summary>
        /// IsValid either returns true or throws, so a bench whose constructor finishes always has
        /// this list.
        /// </summary>
        public List<Rail> Rails;

        public BenchWithMagnets(BenchWithMagnetsConfiguration configuration)
        {
            if (configuration == null)
                throw new ArgumentNullException(nameof(configuration));
            this.configuration = configuration;
            if (this.configuration.IsValid())
            {
                Rails = new List<Rail>();
                // There are two rails per section, so a NumberOfSection of 3 gives rails with
                // indexes 0 through 5.
                for (int i = 0; i < 2 * this.configuration.NumberOfSection; i++)
                {
                    this.Rails.Add(new Rail(this.configuration, i));
                }
            }
        }

        public void Reset()
        {
            // Reset does nothing on a bench without rails.
            if (Rails != null && Rails.Count > 0)
            {
                foreach (var rail in Rails)
                {
                    rail.IsCovered = false;
                    rail.TopMagnet.IsActivated = false;
                    rail.TopMagnet.Y = 0;
                    rail.BottomMagnet.IsActivated = false;
                    rail.BottomMagnet.Y = 0;
                }
            }
        }
    }

    public class BenchWithMagnetsConfiguration
    {
        
        public double FirstRail { get; set; }

        public double RailHeight { get; set; }

        public double RailWidth { get; set; }

        public double RailsDistance { get; set; }

        public double SectionDistance { get; set; }

        public double MagnetHeight { get; set; }

        public double MagnetDistance { get; set; }

        public double MagnetWidth { get; set; }

        public double MagnetOffset { get; set; }

        public int NumberOfSection { get; set; }

        public BenchWorkArea MagnetPriority { get; set; } = BenchWorkArea.Top;
        
        public bool IsValid()
        {
            // Every failed rule is collected before throwing, so the message lists them all, one
            // per line.
            var errors = new List<string>();
            // Only these eight values must be positive; FirstRail and MagnetDistance are not
            // checked here.
            if (NumberOfSection <= 0 || RailWidth <= 0 || RailHeight <= 0 || RailsDistance <= 0 || SectionDistance <= 0 || MagnetOffset <= 0 || MagnetHeight <= 0 || MagnetWidth <= 0)
                errors.Add("Values zero/negative");

            // These comparisons are strict, except that MagnetWidth may equal MagnetHeight or
            // RailWidth. For example, MagnetWidth 5 with RailWidth 5 passes, but RailWidth 5 with
            // RailHeight 5 fails.
            if (RailWidth >= RailHeight)
                errors.Add("RailHeight<RailWidth");
            if (RailsDistance >= SectionDistance)
                errors.Add("SectionDistance<RailDistance");
            if (MagnetWidth > MagnetHeight)
                errors.Add("MagnetHeight<MagnetWidth");
            if (MagnetHeight >= RailHeight)
                errors.Add($"{nameof(RailHeight)}<{nameof(MagnetHeight)}");
            if (MagnetWidth > RailWidth)
                errors.Add($"{nameof(RailWidth)}<{nameof(MagnetWidth)}");

            if (errors.Count > 0)
                throw new InvalidOperationException(string.Join(Environment.NewLine, errors));

            return true;
        }
    }
}
