using System.IO;
using System.Runtime.Serialization;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Part = Jalvavel.Rest.FeedbackMobile.Model.Feedback.Part;
using Xunit;

namespace Jalvavel.Rest.FeedbackMobile.Tests
{
    // The service's data contracts go through the data contract serializer (the XML answers).
    public class ContractsTests
    {
        [Fact]
        public void AShipmentAndAPartRoundTripThroughTheDataContractSerializer()
        {
            var shipment = new Shipment { CarriageId = 7 };
            var part = new Part { MefError = "late" };

            Shipment shipmentRead = RoundTrip(shipment);
            Part partRead = RoundTrip(part);

            Assert.Equal("7", shipmentRead.CarriageIdStr);
            Assert.True(partRead.HasError);
        }

        private static T RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
