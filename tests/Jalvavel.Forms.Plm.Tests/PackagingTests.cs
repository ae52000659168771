using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Ship;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PackagingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The main packaging screen (the shipping screens and the shipping planning open it by its function's type; its
        // standard form cannot be made under Mono, so the manager stands uninitialized).
        private static FormMainPackagingManager Screen()
        {
            return (FormMainPackagingManager)FormatterServices.GetUninitializedObject(typeof(FormMainPackagingManager));
        }

        // Deleting in the package grid (its UserDeletingRow handler): a row bound to no package, such as the grid's new
        // row, is never deleted; the delete is refused before any lock is asked for.
        [Fact]
        public void Deleting_a_row_bound_to_no_package_is_refused()
        {
            var manager = Screen();
            var e = new DataGridViewRowCancelEventArgs(new DataGridViewRow());

            typeof(FormMainPackagingManager).GetMethod("dgvPackages_UserDeletingRow", Private).Invoke(manager, new object[] { null, e });

            Assert.True(e.Cancel);
        }

        // The status restart's warning suffix (StatusBtnTraduction): Ready leads on to Started, Started to Closed, and a
        // status outside the restart steps is refused with an error (the suffix comes back through the translation, upper-cased).
        [Fact]
        public void Status_restart_names_the_next_step_and_refuses_other_statuses()
        {
            var manager = Screen();
            MethodInfo suffix = typeof(FormMainPackagingManager).GetMethod("StatusBtnTraduction", Private);

            Assert.Contains("Started", (string)suffix.Invoke(manager, new object[] { PackageStatus.Ready }), StringComparison.OrdinalIgnoreCase);
            Assert.Contains("Closed", (string)suffix.Invoke(manager, new object[] { PackageStatus.Started }), StringComparison.OrdinalIgnoreCase);
            var error = Assert.Throws<TargetInvocationException>(() => suffix.Invoke(manager, new object[] { PackageStatus.Sent }));
            Assert.Contains("not supported", error.InnerException.Message);
        }
    }
}
