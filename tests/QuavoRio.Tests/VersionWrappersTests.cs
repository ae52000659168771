using System.Collections.Generic;
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;
using TeklaVersion = ValvoNia.Cad.Tekla.TeklaVersion;

namespace QuavoRio.Tests
{
    /// <summary>What the older versions' wrappers hand on to the model, over the stand-in.</summary>
    public class VersionWrappersTests : TeklaModel
    {
        private static IApi Connect(TeklaVersion version)
        {
            IApi api = TeklaHelper.GetApiManager(null, version, true);
            api.ConnectToCurrentModel();
            Assert.True(api.Connected);
            return api;
        }

        [Fact]
        public void LoadGroupName_IsSavedWithTheGroupAndReadBackFromTheModel()
        {
            IApi api = Connect(TeklaVersion.Tekla2020);
            ILoadGroup group = (ILoadGroup)api.CreateNewInstance(typeof(ILoadGroup));
            group.GroupName = "Snow";
            group.Compatible = 2;
            Assert.True(group.Insert());

            IModelObjectEnumerator all = api.CurrentModel.GetModelObjectSelector().GetAllObjects();
            Assert.True(all.MoveNext());
            ILoadGroup read = (ILoadGroup)api.CreateInstanceFrom(all.Current);
            Assert.Equal("Snow", read.GroupName);
            Assert.Equal(2, read.Compatible);
        }

        [Fact]
        public void NewFitting_TakesItsPlaneAndInserts()
        {
            IApi api = Connect(TeklaVersion.Tekla2020);
            IFitting fitting = (IFitting)api.CreateNewInstance(typeof(IFitting));
            IPlane plane = (IPlane)api.CreateInstanceFrom(new global::Tekla.Structures.Model.Plane { Origin = new Point(500, 0, 0) });
            fitting.Plane = plane;

            Assert.Equal(500, fitting.Plane.Origin.X);
            Assert.True(fitting.Insert());
        }

        [Fact]
        public void FilterCollection_CopiesItsItemsIntoANewList()
        {
            IApi api = Connect(TeklaVersion.Tekla2019);
            IBinaryFilterExpressionCollection collection = (IBinaryFilterExpressionCollection)api.CreateNewInstance(typeof(IBinaryFilterExpressionCollection));
            IBinaryFilterExpressionItem item = (IBinaryFilterExpressionItem)api.CreateNewInstance(typeof(IBinaryFilterExpressionItem),
                api.CreateNewInstance(typeof(IBinaryFilterExpressionCollection)));
            collection.Add(item);

            // The list's constructor copies through CopyTo into an array it has just made.
            List<IBinaryFilterExpressionItem> items = new List<IBinaryFilterExpressionItem>(collection);
            Assert.Single(items);
            Assert.Same(item.Obj, items[0].Obj);
        }

        [Fact]
        public void BoundingBoxOfPlainPoints_FindsThePartInIt()
        {
            Beam beam = new Beam(new Point(0, 0, 0), new Point(1000, 0, 0));
            Assert.True(beam.Insert());
            IApi api = Connect(TeklaVersion.Tekla2020);
            IPoint min = (IPoint)api.CreateInstanceFrom(new Point(-100, -100, -100));
            IPoint max = (IPoint)api.CreateInstanceFrom(new Point(1100, 100, 100));

            IModelObjectEnumerator found = api.CurrentModel.GetModelObjectSelector().GetObjectsByBoundingBox(min, max);
            Assert.True(found.MoveNext());
            Assert.Equal(beam.Identifier.ID, ((ModelObject)found.Current).Identifier.ID);
        }
    }
}
