using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Tools;
using Xunit;

namespace ElnoRa.Graphics.Tests
{
    public class BindingEntityListTests
    {
        [Fact]
        public void Removing_an_entity_that_is_not_in_the_list_raises_no_deletion()
        {
            var kept = new Line(new Point3D(0, 0, 0), new Point3D(10, 0, 0));
            var list = new BindingEntityList { kept };
            var events = new List<BindingEntityListSelectionChangedEventArgs>();
            list.ListChanging += (s, e) => events.Add(e);
            list.ListChanged += (s, e) => events.Add(e);

            list.Remove(new Line(new Point3D(0, 0, 0), new Point3D(0, 10, 0)));

            Assert.Empty(events);
            Assert.Single(list);
        }
    }
}
