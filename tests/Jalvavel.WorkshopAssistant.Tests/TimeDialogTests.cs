using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Jalvavel.WorkshopAssistant.Forms;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The time question the feedback screen asks: it opens on the time it is given, Return confirms that time and
    /// Escape cancels, whichever control has the focus. Its Load stops at 038's numeric pad (the pad's key captions are
    /// hidden strings), so the manager's events are wired as Load wires them after the pad.
    /// </summary>
    [Collection("Local settings")]
    public class TimeDialogTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "wa-" + Guid.NewGuid().ToString("N"));

        public TimeDialogTests()
        {
            // As the start does: the local settings (the dialog reads the touch-screen option there).
            Directory.CreateDirectory(folder);
            ValvoNia.Base.Configuration.LocalSettingsHelper.Initialize(folder);
            ValvoNia.Base.Configuration.LocalSettingsHelper.LoadFile();
        }

        public void Dispose()
        {
            ValvoNia.Base.Variables.LocalSettings = null;
            Directory.Delete(folder, true);
        }

        private static DialogResult Press(Keys key)
        {
            var manager = new FormTimeManager(TimeSpan.FromMinutes(90));
            typeof(FormTimeManager).GetMethod("HandleEvents", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, null);
            Assert.Equal(TimeSpan.FromMinutes(90), manager.Time);

            var e = new KeyEventArgs(key);
            typeof(FormTimeManager).GetMethod("FormTimeManager_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(manager, new object[] { null, e });
            Assert.True(e.SuppressKeyPress);
            return manager.Form.DialogResult;
        }

        [Fact]
        public void Return_confirms_the_time_and_escape_cancels()
        {
            Assert.Equal(DialogResult.OK, Press(Keys.Return));
            Assert.Equal(DialogResult.Cancel, Press(Keys.Escape));
        }

        [Fact]
        public void A_scanned_cancel_code_cancels_and_an_unknown_code_is_refused()
        {
            var manager = new FormTimeManager(TimeSpan.FromMinutes(90));
            typeof(FormTimeManager).GetMethod("HandleEvents", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, null);
            MethodInfo scan = typeof(FormTimeManager).GetMethod("CloseScanLine", BindingFlags.NonPublic | BindingFlags.Instance);

            // False makes the key handler show the invalid-code alert.
            Assert.False((bool)scan.Invoke(manager, new object[] { "XYZ" }));
            Assert.True((bool)scan.Invoke(manager, new object[] { "ACTCANCEL" }));
            Assert.Equal(DialogResult.Cancel, manager.Form.DialogResult);
        }
    }
}
