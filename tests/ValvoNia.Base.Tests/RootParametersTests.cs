using System;
using System.Collections.Generic;
using Xunit;

namespace ValvoNia.Base.Tests
{
    [Collection("Variables")]
    public class RootParametersTests : IDisposable
    {
        private readonly Dictionary<string, string> saved = new Dictionary<string, string>();

        private void Set(string name, string value)
        {
            if (!saved.ContainsKey(name)) saved[name] = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
        }

        public void Dispose()
        {
            foreach (var pair in saved) Environment.SetEnvironmentVariable(pair.Key, pair.Value);
            Variables.ClearRootParameters();
        }

        [Fact]
        public void Settings_come_from_the_environment_when_SPARAMS_is_set_and_are_kept_until_cleared()
        {
            Set("SPARAMS", "1");
            Set("SERVERNAME", " srv ");
            Set("DATABASENAME", "plm");
            Set("USERNAME", "sa");
            Set("USERPASSWORD", "pwd");
            Set("SelectDb", "x");
            Set("CRYPTED", null);
            Variables.ClearRootParameters();

            RootParameters p = Variables.RootParameters;
            Assert.Equal("srv\\plm", p.ToDbString());
            Assert.False(p.Crypted);
            Assert.Equal("sa", p.UserName);
            Assert.Equal(0, p.SelectDb);

            Set("DATABASENAME", "other");
            Assert.Same(p, Variables.RootParameters);
            Variables.ClearRootParameters();
            Assert.Equal("srv\\other", Variables.RootParameters.ToDbString());

            Set("CRYPTED", "true");
            Variables.ClearRootParameters();
            Assert.Throws<Exception>(() => Variables.RootParameters.UserName);
        }

        [Fact]
        public void Credentials_from_the_environment_are_not_lost_by_NewDecrypt()
        {
            Set("SPARAMS", "1");
            Set("USERNAME", "sa");
            Set("USERPASSWORD", "pwd");
            Set("CRYPTED", "true");
            Variables.ClearRootParameters();

            RootParameters p = Variables.RootParameters;
            Assert.True(p.NewDecrypt());
            Assert.Equal("sa", p.UserName);
            Assert.Equal("pwd", p.UserPassword);
        }

        [Fact]
        public void Decrypting_a_text_that_is_no_cipher_fails_and_leaves_it()
        {
            string value = "plain login";
            Assert.False(ValvoNia.Single.Tools.Decrypt(ValvoNia.Single.InputKind.Username, ref value));
            Assert.Equal("plain login", value);
        }
    }
}
