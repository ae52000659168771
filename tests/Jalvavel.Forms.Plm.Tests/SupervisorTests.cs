using System.Collections.Generic;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class SupervisorTests
    {
        // The supervisor's workstation panel asks for a workstation's lock file to be removed only while a lock path is
        // shown: the request carries that path and the workstation's id; a panel cleared of its workstation hides its unlock button.
        // (Its bench tabs, whose menu opens the bench preview, stop where 038's SP_DataGridView takes the tab's context menu:
        // the grid's own menu entries, which it adds to that menu, are made by no piece.)
        [Fact]
        public void Unlock_is_requested_only_for_a_shown_lock_path()
        {
            using (var panel = new SupervisorWsInfoControl())
            {
                var requests = new List<string>();
                panel.FileLockRemoved += (sender, path, wsId) => requests.Add(path + "|" + wsId);

                panel.lbLockBy.Tag = @"\\srv\locks\ws12.lck";
                panel.lbWsName.Tag = 12;
                panel.btnUnlockPanel.PerformClick();

                panel.lbLockBy.Tag = string.Empty;
                panel.btnUnlockPanel.PerformClick();

                panel.Update(null, null);
                Assert.False(panel.btnUnlockPanel.Visible);

                Assert.Equal(new[] { @"\\srv\locks\ws12.lck|12" }, requests);
            }
        }
    }
}
