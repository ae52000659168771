using System.Text;
using Jalvavel.Forms.Plm.Nesting;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ControlMefTests
    {
        // The job check's log as 126's FormControlMef opens it from its log button: the lines logged so far, read-only.
        [Fact]
        public void The_job_check_log_shows_the_lines_logged_so_far()
        {
            var log = new StringBuilder();
            log.AppendLine("Start time= 1");
            log.AppendLine("End time= 2");
            using (var manager = new FormLogControlMefManager(log))
            {
                manager.Load();
                manager.Form.Show();
                Assert.Equal(log.ToString(), manager.Form.rtbCompteRendu.Text);
            }
        }
    }
}
