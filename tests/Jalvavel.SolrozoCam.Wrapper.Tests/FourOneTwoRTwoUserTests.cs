using System;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>The user check of a 4.1.2 R2 engine (102) as the PLM reaches it through 048's user front.</summary>
    public class FourOneTwoRTwoUserTests
    {
        /// <summary>
        /// A user of a 4.1.2 R2 engine is found by its exact name; a blank name answers false at once and leaves the user
        /// found before in place.
        /// </summary>
        [Fact]
        public void AUserOfAFourOneTwoRTwoEngineIsFoundAndABlankNameKeepsIt()
        {
            EngineVersionTests.RegisterEngine("4.1.2.4000");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var entity = engine.EntityManager.CreateEntity("_USER");
                entity.SetFieldValue("name", "jdoe");
                entity.Save();

                var user = new SolrozoCamUser();
                var context = new SolrozoCamContext(model);
                Assert.True(user.FindUser(context, "jdoe"));
                Assert.Equal("jdoe", user.UserName);

                Assert.False(user.FindUser(context, "  "));
                Assert.Equal("jdoe", user.UserName);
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
