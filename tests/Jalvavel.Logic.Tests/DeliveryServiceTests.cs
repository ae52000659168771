using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Documents;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Documents;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Documents;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Documents;
using ZalneBex.Enums.Documents;
using ZalneBex.Enums.Stock;
using Xunit;

namespace Jalvavel.Logic.Tests
{
    public class DeliveryServiceTests
    {
        // A delivery read through the service and its repository (over an in-memory provider: 137's run on SQL Server
        // only) with its documents: they are asked for by the delivery origin and id, and only the delivery's own come back.
        [Fact]
        public void A_delivery_is_read_with_the_documents_stored_under_its_delivery_origin()
        {
            List<IDocLink> asked = null;
            var provider = InterfaceFake<IDeliveryProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetDeliveryByIds", args => new List<IDelivery> { new Delivery { Id = 7, Number = "BL-7", CompanyId = 1 } } }
            });
            var documents = InterfaceFake<IDocumentRepository>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetDocumentsByOrigins", args =>
                    {
                        asked = (List<IDocLink>)args[1];
                        return new List<IDocument>
                        {
                            new Document { Id = 1, Name = "own", Origin = DocumentOrigins.Delivery, OriginKey1 = 7 },
                            new Document { Id = 2, Name = "certificate", Origin = DocumentOrigins.Certificate, OriginKey1 = 7 },
                            new Document { Id = 3, Name = "other delivery", Origin = DocumentOrigins.Delivery, OriginKey1 = 8 }
                        };
                    }
                }
            });
            var service = new DeliveryService(new DeliveryRepository(provider, null, null), null, null, null, null, null, null, null, null,
                new Lazy<IDocumentService>(() => new DocumentService(documents)), null, null);

            var read = service.GetDeliveryByIds(new HashSet<int> { 7 }, DeliveryExpandMode.ExpandDocuments, DeliveryDetailExpandMode.None,
                TrackingExpandMode.None, CertificateExpandMode.None, OrderExpandMode.None, OrderDetailExpandMode.None, StockArticleExpandMode.None, 1);

            Assert.Equal("BL-7", read.Single().Number);
            Assert.Equal(new[] { "own" }, read.Single().Documents.Select(d => d.Name).ToArray());
            Assert.Equal(7, asked.Single().Key1);
            Assert.Equal(DocumentOrigins.Delivery, asked.Single().Origin);
        }
    }
}
