using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Helpers {

    /// <summary>
    /// Compares 2 instances of <see cref="GenericToolList"/> to genernate the <see cref="Equalities"/> and <see cref="Differences"/>.
    /// They are computed by <see cref="Compare(bool)"/>
    /// </summary>
    public class GenericToolListComparer {

        GenericToolList toolList1;
        GenericToolList toolList2;

        List<GenericTool> differences;  
        /// <summary>
        /// Gets the differences. They are computed by <see cref="Compare(bool)"/>
        /// </summary>
        /// <value>
        /// The differences.
        /// </value>
        public List<GenericTool> Differences {
            get { return differences; }
        }

        List<GenericTool> equalities;
        /// <summary>
        /// Gets the equalities. They are computed by <see cref="Compare(bool)"/>
        /// </summary>
        /// <value>
        /// The equalities.
        /// </value>
        public List<GenericTool> Equalities {
            get { return equalities; }
        }

        public GenericToolList ToolList1 {
            get { return toolList1; }
        }

        public GenericToolList ToolList2 {
            get { return toolList2; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericToolListComparer"/> class.
        /// </summary>
        /// <param name="toolList1">The first tool list.</param>
        /// <param name="toolList2">The second tool list.</param>
        public GenericToolListComparer(GenericToolList toolList1, GenericToolList toolList2) {
            this.toolList1 = toolList1;
            this.toolList2 = toolList2;
        }

        /// <summary>
        /// compares the two passed instances of <see cref="GenericToolList"/> in the ctor.Uses 
        /// <see cref="GenericTool"/> <seealso cref="GenericTool.GetHashCode"/>and <seealso cref="GenericTool.Equals(object)"/> 
        /// := <see cref="GenericTool.Diameter"/> and <see cref="GenericTool.Type"/>; the <see cref="GenericTool.Description"/> is not taken into account.
        /// </summary>
        /// <param name="insertDummies">
        /// if true a missing element from ToolList2 is added to ToolList1 (and vice versa) with <see cref="ItemState.Dummy"/>.
        /// Therefore <see cref="GenericToolList"/> can be compared visually. The Dummy entries are not included in <see cref="Differences"/>!
        /// </param>
        public void Compare(bool insertDummies = false) {
            // Except is deferred and yields distinct tools, so tools that are equal by Diameter
            // and Type collapse to one entry.
            var exceptL1 = toolList1.Except(this.toolList2);  // Differences from first compared to seond list
            var exceptL2 = toolList2.Except(this.toolList1);
            // ToList fixes Differences now, before any dummies are added, so dummies never appear
            // in it.
            differences = exceptL1.Concat(exceptL2).ToList();
            // Equalities takes its elements from toolList2 and is also fixed here, before dummies
            // are added.
            equalities = toolList2.Intersect(this.toolList1).ToList();
            if (insertDummies) {
                // Enumerating exceptL1 here reads the lists as they are at this moment, not as
                // they were when Compare was called.
                foreach (var gT in exceptL1) {
                    // Each dummy copies the fields of a tool missing from the other list and marks
                    // it Dummy, so both lists line up.
                    toolList2.Add(new GenericTool(ToolCompareType.ActCut) {
                        Type = gT.Type, Diameter = gT.Diameter, Code = gT.Code, State = ItemState.Dummy, 
                        DrillType = gT.DrillType, Properties = gT.Properties,
                        Height = gT.Height, Width=gT.Width, ListeAngles=gT.ListeAngles, ScrewThread = gT.ScrewThread,
                        Description = gT.Description, ToolCompareType = gT.ToolCompareType
                    });              // add dummy (e.g. for viewing)
                }
                // exceptL2 is only evaluated now, after dummies were added to toolList2. Those
                // dummies equal their toolList1 originals, so they drop out here.
                foreach (var gT in exceptL2) {
                    // The constructor argument is always ActCut, but the initializer then sets
                    // ToolCompareType from the source tool.
                    toolList1.Add(new GenericTool(ToolCompareType.ActCut) {
                        Type = gT.Type,
                        Diameter = gT.Diameter,
                        Code = gT.Code,
                        State = ItemState.Dummy,
                        DrillType = gT.DrillType,
                        Properties = gT.Properties,
                        Height = gT.Height,
                        Width = gT.Width,
                        ListeAngles = gT.ListeAngles,
                        ScrewThread = gT.ScrewThread,
                        Description = gT.Description,
                        ToolCompareType = gT.ToolCompareType
                    });              // add dummy (e.g. for viewing)
                }
                
            }
        }

        /// <summary>
        /// Sorts the <see cref="GenericTool"/> in both lists using <see cref="GenericTool.CompareTo(GenericTool)"/> conforming to <see cref="GenericToolList.Sort()"/>
        /// </summary>
        public void Sort() {
            // Each list is sorted on its own, so a tool and its dummy end up side by side only if
            // CompareTo orders them alike.
            this.toolList1.Sort();
            this.toolList2.Sort();
        }

        /// <summary>Saves the compared list (053's workstation screen calls it after a successful compare; another version's member, whose work no part shows).</summary>
        public void Save()
        {
            throw new NotImplementedException("GenericToolListComparer.Save: the saving of a compared tool list is in no part.");
        }
    }
}
