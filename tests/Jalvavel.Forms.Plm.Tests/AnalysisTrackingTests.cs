using System;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Analysis;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisTrackingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The tracking-id screen's document list (its image list needs a resource that did not come, so it is
        // built uninitialized with the controls the rule reads, wired as its designer wires them): simple mode
        // folds the details panel, and the panel's change regroups the tree into a flat list of file names.
        [Fact]
        public void Simple_mode_folds_the_details_and_lists_the_files_flat()
        {
            var list = (DocFileList)FormatterServices.GetUninitializedObject(typeof(DocFileList));
            var tree = new ElnoRa.SpTreeView { GroupingMembers = "FileExtension", DisplayMembers = "Name" };
            var details = new ExpandablePanel();
            typeof(DocFileList).GetField("advTree1", Private).SetValue(list, tree);
            list.epnlDetails = details;
            details.ExpandedChanged += (ExpandChangeEventHandler)Delegate.CreateDelegate(typeof(ExpandChangeEventHandler), list, "Init_Advance");

            list.SimpleMode = true;

            Assert.False(details.Expanded);
            Assert.Equal("", tree.GroupingMembers);
            Assert.Equal("FileName", tree.DisplayMembers);
            Assert.True(list.SimpleMode);
        }
    }
}
