using System;
using NormeLin.Plm.FlatStd;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class FlatStdFactoryTests
    {
        // The PLM connection needs the program's hidden strings, which are not in the commit, so building the command
        // fails before any reader is opened; that first error is the one the caller gets.
        [Fact]
        public void A_failure_before_the_reader_opens_reaches_the_caller()
        {
            Assert.Throws<TypeInitializationException>(() => FlatStd_Factory.GetEpaisseurs(1));
            Assert.Throws<TypeInitializationException>(() => FlatStd_Factory.GetLargeurs(1));
        }
    }
}
