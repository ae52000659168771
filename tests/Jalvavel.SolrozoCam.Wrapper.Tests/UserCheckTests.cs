using System;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>The user check of a 4.1.1 engine (040) as the PLM reaches it through 048's user front.</summary>
    public class UserCheckTests
    {
        [Fact]
        public void AUserOfAFourOneOneEngineIsFoundByNameWithItsEngineId()
        {
            EngineVersionTests.RegisterEngine("4.1.1.2500");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                foreach (var name in new[] { "jdoe", "asmith" })
                {
                    var entity = engine.EntityManager.CreateEntity("_USER");
                    entity.SetFieldValue("name", name);
                    entity.Save();
                }

                var user = new SolrozoCamUser();
                var context = new SolrozoCamContext(model);
                Assert.True(user.FindUser(context, "asmith"));
                Assert.Equal("asmith", user.UserName);
                Assert.NotEqual(-1, user.Id);

                // A name the engine does not hold: no user, id -1.
                Assert.False(user.FindUser(context, "nobody"));
                Assert.Equal(-1, user.Id);
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }
    }
}
