using System;
using Jalvavel.DiagnosticInfo.Checking;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DiagnosticInfoTests
{
    public class CheckingTests
    {
        [Fact]
        public void ResultIsOkOnReturn_StateOfCheckingException_ElseErrorWithMessage()
        {
            string message;
            Assert.Equal(CheckingState.OK, CheckingControl.Run(new CheckingItem("a", () => { }), out message));
            Assert.Equal(CheckingState.Error, CheckingControl.Run(new CheckingItem("b", () => throw new CheckingException()), out message));
            Assert.Equal("", message);
            Assert.Equal(CheckingState.Warning, CheckingControl.Run(new CheckingItem("c", () => throw new CheckingException(CheckingState.Warning, "w")), out message));
            Assert.Equal("w", message);
            Assert.Equal(CheckingState.Error, CheckingControl.Run(new CheckingItem("d", () => throw new InvalidOperationException("x")), out message));
            Assert.Equal("x", message);
            Assert.Throws<ArgumentOutOfRangeException>(() => new CheckingException(CheckingState.OK, "ok"));
        }

        [Fact]
        public void FixRunsOnlyAfterAFailedCheck()
        {
            bool fail = true;
            int fixes = 0;
            var item = new CheckingItem("port", () => { if (fail) throw new CheckingException(); }, () => fixes++);

            Assert.Throws<InvalidOperationException>(() => item.Fix());
            Assert.Throws<CheckingException>(() => item.Check());
            item.Fix();
            fail = false;
            item.Check();
            Assert.Throws<InvalidOperationException>(() => item.Fix());
            Assert.Equal(1, fixes);
        }
    }
}
