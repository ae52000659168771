/*
 * Models one candidate path through workstations for a piece, identified by fabjob, bundle, bar
 * and piece ids, with transforms attached. Paths can be merged so that several bars share one
 * path: Merge gathers the bar ids into BarIds, and then UpdateTimes sums operation times into
 * workstations matched by name. Clone and the copy constructor deep-copy the workstations through
 * WsHandling.Clone. The == operator compares the bundle, the piece and the ordered workstation
 * list, and Equals relies on it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;

using Jalvavel.Interfaces.WA.Handling.PathSelector;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
    [DebuggerDisplay("{this.DebuggerDisplay,nq}")]
    internal class WsHandlingPath : WorkstationPath, IEquatable<WsHandlingPath>, ICloneable
    {
        #region Constructors

        public WsHandlingPath()
        {
            this.Transforms = new Transforms();
        }

        /// <summary>
        /// Each entry is cast to WsHandling before cloning, so a path holding any other workstation
        /// type throws here. The transforms are copied into a new Transforms instance.
        /// </summary>
        public WsHandlingPath(WsHandlingPath source)
            : this()
        {
            this.FabjobId = source.FabjobId;
            this.BundleId = source.BundleId;
            this.BarId = source.BarId;
            this.PcsId = source.PcsId;
            this.Transforms = new Transforms(source.Transforms);
            foreach (var wsEntry in source)
            {
                var ws = ((WsHandling) wsEntry).Clone() as WsHandling;
                Debug.Assert(ws != null);
                this.Add(ws);
            }
        }

        #endregion Constructors

        #region Properties

        internal string DebuggerDisplay =>
            $"{this.FabjobId} {this.BundleId} {this.BarId} {this.PcsId} {this.Count} {this.Selected}";

        public int FabjobId { get; set; }

        public int BundleId { get; set; }

        public int BarId { get; set; }

        public HashSet<int> BarIds { get; set; }
        
        public int PcsId { get; set; }

        public Transforms Transforms { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Folds another path into this one. Both bar ids go into BarIds, and this path's own BarId
        /// is set to -1 so that a later merge does not add it twice. For example, BarId 5 merged
        /// with 7 gives BarIds {5, 7} and BarId -1, and merging 9 next gives {5, 7, 9}. Ids of zero
        /// or below are skipped.
        /// </summary>
        public void Merge(WsHandlingPath other)
        {
            if (BarIds == null)
            {
                BarIds = new HashSet<int>();
            }
            if (BarId > 0)
            {
                BarIds.Add(BarId);
                BarId = -1;
            }
            if (other.BarId > 0)
            {
                BarIds.Add(other.BarId);
            }
            
            // The other path's transforms are appended, and then its operation times are added
            // into this path.
            Transforms.AddRange(other.Transforms);
            UpdateTimes(other);
        }
        
        /// <summary>
        /// Update the times
        /// </summary>
        /// 
        public void UpdateTimes(WsHandlingPath other)
        {
            if (other != null)
            {
                foreach (var otherWorkstation in other)
                {
                    var otherWs = (WsHandling) otherWorkstation;
                    // Workstations are paired by name, and a workstation in the other path with no
                    // match here is ignored.
                    var ws = Find(workstation => workstation.Name == otherWs.Name) as WsHandling;
                    if (ws != null)
                    {
                        foreach (var otherOp in otherWs)
                        {
                            var op = ws.Find(operation => operation.Name == otherOp.Name);
                            if (op != null)
                            {
                                // Matching operations accumulate time, so Cut at 10 plus Cut at 4
                                // becomes 14. An operation with no match is added to this
                                // workstation.
                                op.Time += otherOp.Time;
                            }
                            else
                            {
                                ws.Add(otherOp);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the Last Rank
        /// </summary>
        /// 
        public int GetLastRank()
        {
            // Returns -1 both for an empty path and when the last entry is not a WsHandling.
            return Count > 0 && this.Last() is WsHandling
                ? ((WsHandling) this.Last()).Rank
                : -1;
        }

        /// <summary>
        /// Get the Workstation by name
        /// </summary>
        /// 
        /// <param name="wsName"> The name of the workstation</param>
        /// 
        public WsHandling GetByName(string wsName)
        {
            return Find(wks => wks.Name == wsName) as WsHandling;
        }

        /// <summary>
        /// Get the Infos: id and image
        /// </summary>
        /// 
        /// <param name="wsName"> The name of the workstation</param>
        /// 
        public int GetInfos(string wsName, out Image wsImage)
        {
            // Returns -1 and a null image when no workstation has that name.
            var ws = GetByName(wsName);
            if (ws != null)
            {
                wsImage = ws.Image;
                return ws.WsId;
            }
            else
            {
                wsImage = null;
                return -1;
            }
        }
        #endregion Methods

        #region IEquatable implementation

        public bool Equals(WsHandlingPath other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is WsHandlingPath && this == (WsHandlingPath) other;
        }

        /// <summary>
        /// The hash is constant, which keeps equal paths hashing alike while the compared
        /// properties stay mutable.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public static bool operator ==(WsHandlingPath left, WsHandlingPath right)
        {
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
            {
                return true;
            }
            if (ReferenceEquals(left, null))
            {
                return false;
            }
            if (ReferenceEquals(right, null))
            {
                return false;
            }
            // FabjobId, BarId, BarIds and Transforms do not take part in equality.
            if (left.BundleId != right.BundleId)
            {
                return false;
            }
            if (left.PcsId != right.PcsId)
            {
                return false;
            }
            if (left.Count != right.Count)
            {
                return false;
            }
            // Workstations are compared in order with the WsHandling ==, so the same stations in a
            // different order make the paths unequal.
            for (var i = 0; i < left.Count; i++)
            {
                var leftWs = left[i] as WsHandling;
                var rightWs = right[i] as WsHandling;
                if (leftWs != rightWs)
                {
                    return false;
                }
            }

            return true;
        }

        public static bool operator !=(WsHandlingPath left, WsHandlingPath right)
        {
            return !(left == right);
        }

        #endregion IEquatable implementation

        #region ICloneable implementation

        public object Clone()
        {
            return new WsHandlingPath(this);
        }

        #endregion ICloneable implementation
    }
}
