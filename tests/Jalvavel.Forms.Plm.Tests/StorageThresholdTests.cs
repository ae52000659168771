using System;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ValvoNia.Base.Enums;
using ZalneBex.Base;
using ZalneBex.Stock;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StorageThresholdTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void Set(object manager, string field, object value)
        {
            typeof(FormStockArtElementManager).GetField(field, Private).SetValue(manager, value);
        }

        // The stock article screen (FormStockArtElementManager, which the thresholds screen opens) is a
        // FormStandardForApi, which Mono cannot create (user32 GetActiveWindow): its threshold grid's New button is run
        // on the manager alone. A new threshold belongs to the article and takes its profile's category; an article
        // without a profile (a product article) gets the blank category.
        [Fact]
        public void A_new_threshold_takes_the_profile_category_or_the_blank_one()
        {
            var manager = (FormStockArtElementManager)FormatterServices.GetUninitializedObject(typeof(FormStockArtElementManager));
            var thresholds = new StorageThresholdViewModelList(null);
            Set(manager, "storageThresholdViewModelList", thresholds);
            Set(manager, "stockArticleContext", new StockArticleContext());
            MethodInfo clickNew = typeof(FormStockArtElementManager).GetMethod("dgvThresholds_ClickBtnNew", Private);

            var profile = new ProfileDto { Id = 1, Name = "HEA 200", Category = Profile_Category.H };
            Set(manager, "stockArticleViewModel", new StockArticleViewModel(new StockArticleDto { Id = 5, Profile = profile, ProfileId = 1 }));
            clickNew.Invoke(manager, new object[] { null, EventArgs.Empty });
            Set(manager, "stockArticleViewModel", new StockArticleViewModel(new StockArticleDto { Id = 6, Product = new ProductDto { Id = 3 }, ProductId = 3 }));
            clickNew.Invoke(manager, new object[] { null, EventArgs.Empty });

            Assert.Equal(2, thresholds.Count);
            Assert.Equal(new[] { 5, 6 }, new[] { thresholds[0].ModelObject.StockArticleId, thresholds[1].ModelObject.StockArticleId });
            Assert.Equal(Profile_Category.H, thresholds[0].ModelObject.ProfileCategory);
            Assert.Equal(Profile_Category.Null, thresholds[1].ModelObject.ProfileCategory);
        }
    }
}
