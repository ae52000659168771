namespace ValvoNia.Base.TradCombos
{
    using System;

	public class StockTypeCollection : TradComboList<StockType>
	{
		/// <summary>
		/// Indexer accessor using the stock type enum. If you invoke the indexer directly with an integer, do not forget to cast in Enums.StockType enum.
		/// </summary>
		/// <param name="stockType"></param>
		/// <returns>stock</returns>
		public StockType this[ValvoNia.Base.Enums.StockType stockType]
		{
			get { return base[(int)stockType]; }
		}

		/// <summary>
		/// retourne une collection de type de stock contenant le stock de chute sur option
		/// </summary>
		public static StockTypeCollection GetChuteOption()
		{
			return new StockTypeCollection
			{
				new StockType
				{
					Index = (int)ValvoNia.Base.Enums.StockType.Chute_Option,
					Text = Traduction.ForStockTypeCollection_ChuteOption,
					Priority = 3,
					Icon16x16 = StockTypeImage.Stock8StockNotManage16x16,
					Icon16x16Composed = StockTypeImage.Stock8StockNotManage16x16,
					Icon32x32 = StockTypeImage.Stock8StockNotManage32x32,
					Icon32x32Composed = StockTypeImage.Stock8StockNotManage32x32,
					Color = System.Drawing.Color.Violet
				}
			};
		}

		/// <summary>
		/// Add a stock type to a stock type collection. Add stock type "Not managed in stock"
		/// </summary>
		public static void AddStockNonGere(StockTypeCollection collection)
		{
			collection.Add(new StockType
			{
				Index = (int)ValvoNia.Base.Enums.StockType.Stock_Non_Gere,
				Text = Traduction.ForStockTypeCollection_NotManagedInStock,
				Priority = 3,
				Icon16x16 = StockTypeImage.Stock8StockNotManage16x16,
				Icon16x16Composed = StockTypeImage.Stock8StockNotManage16x16,
				Icon32x32 = StockTypeImage.Stock8StockNotManage32x32,
				Icon32x32Composed = StockTypeImage.Stock8StockNotManage32x32,
				Color = System.Drawing.Color.Purple
			});
		}

		/// <summary>
		/// Add a stock type to a stock type collection - add stock type "Not managed in stock approvisionner"
		/// </summary>
		public static void AddStockApproNonGere(StockTypeCollection collection)
		{
			collection.Add(new StockType
			{
				Index = (int)ValvoNia.Base.Enums.StockType.Approvisionnement_Non_Gere,
				Text = Traduction.ForStockTypeCollection_NotManagedInStockSupplier,
				Priority = 3,
				Icon16x16 = StockTypeImage.Stock13ApprovisionnementNonGere16x16,
				Icon16x16Composed = StockTypeImage.Stock13ApprovisionnementNonGereRab16x16,
				Icon32x32 = StockTypeImage.Stock13ApprovisionnementNonGere32x32,
				Icon32x32Composed = StockTypeImage.Stock13ApprovisionnementNonGereRab32x32,
				Color = System.Drawing.Color.Orange
			});
		}

		/// <summary>
		/// Add a stock type to a stock type collection - add stock type "Option Scrap Stock"
		/// </summary>
		public static void AddStockChuteOption(StockTypeCollection collection)
		{
			collection.Add(new StockType
			{
				Index = (int)ValvoNia.Base.Enums.StockType.Chute_Option,
				Text = Traduction.ForStockTypeCollection_ChuteOption,
				Priority = 3,
				Icon16x16 = StockTypeImage.Stock8StockNotManage16x16,
				Icon16x16Composed = StockTypeImage.Stock8StockNotManage16x16,
				Icon32x32 = StockTypeImage.Stock8StockNotManage32x32,
				Icon32x32Composed = StockTypeImage.Stock8StockNotManage32x32,
				Color = System.Drawing.Color.Violet
			});
		}

		/// <summary>
		/// Retourne une collection contenant tous les types de stock
		/// étant gérés dans le traitement des liaisons (Article/Stock)
		/// </summary>
		/// <returns>Une collection de types de stock</returns>
		public static StockTypeCollection GetForLiaisonStock()
		{
			var obj = new StockTypeCollection()
			{
				new StockType
				{
					Index = (int)ValvoNia.Base.Enums.StockType.Approvisionnement,
					Text = Traduction.ForStockTypeCollection_Supply,
					Priority = 3,
					Icon16x16 = StockTypeImage.Stock0Approvisionnement16x16,
					Icon16x16Composed = StockTypeImage.Stock0ApprovisionnementRab16x16,
					Icon32x32 = StockTypeImage.Stock0Approvisionnement32x32,
					Icon32x32Composed = StockTypeImage.Stock0ApprovisionnementRab32x32,
					Color = System.Drawing.Color.Blue
				}
			};

			TradCombos.StockTypeCollection.AddStockApproNonGere(obj);

			TradCombos.StockTypeCollection.AddStockNonGere(obj);

			return obj;
		}

		/// <summary>
		/// Retourne une collection contenant tous les types de stock
		/// étant gérés dans le traitement de l'imbrication
		/// </summary>
		/// <returns>Une collection de types de stock</returns>
		public static StockTypeCollection GetForImbrication()
		{
			StockTypeCollection collection = new StockTypeCollection();
			
			collection.Add(new StockType
			{
				Index = (int)ValvoNia.Base.Enums.StockType.Approvisionnement,
				Text = Traduction.ForStockTypeCollection_Supply,
				Priority = 3,
				Icon16x16 = StockTypeImage.Stock0Approvisionnement16x16,
				Icon16x16Composed = StockTypeImage.Stock0ApprovisionnementRab16x16,
				Icon32x32 = StockTypeImage.Stock0Approvisionnement32x32,
				Icon32x32Composed = StockTypeImage.Stock0ApprovisionnementRab32x32,
				Color = System.Drawing.Color.Blue
			});

			collection.Add(new StockType
			{
				Index = (int)ValvoNia.Base.Enums.StockType.Commande,
				Text = Traduction.ForStockTypeCollection_Ordered,
				Priority = 2,
				Icon16x16 = StockTypeImage.Stock1Commande16x16,
				Icon16x16Composed = StockTypeImage.Stock1CommandeRab16x16,
				Icon32x32 = StockTypeImage.Stock1Commande32x32,
				Icon32x32Composed = StockTypeImage.Stock1CommandeRab32x32,
				Color = System.Drawing.Color.Red
			});
			collection.Add(new StockType
			{
				Index = (int)ValvoNia.Base.Enums.StockType.Stock,
				Text = Traduction.ForStockTypeCollection_SupplyToolingLinked,
				Priority = 2,
				Icon16x16 = StockTypeImage.Stock2Stock16x16,
				Icon16x16Composed = StockTypeImage.Stock2StockRab16x16,
				Icon32x32 = StockTypeImage.Stock2Stock32x32,
				Icon32x32Composed = StockTypeImage.Stock2StockRab32x32,
				Color = System.Drawing.Color.LightGray
			});
			collection.Add(new StockType
			{
				Index = (int)ValvoNia.Base.Enums.StockType.Chute_stock,
				Text = Traduction.ForStockTypeCollection_Scrap,
				Priority = 2,
				Icon16x16 = StockTypeImage.Stock3StockChute16x16,
				Icon16x16Composed = StockTypeImage.Stock3StockChuteRab16x16,
				Icon32x32 = StockTypeImage.Stock3StockChute32x32,
				Icon32x32Composed = StockTypeImage.Stock3StockChuteRab32x32,
				Color = System.Drawing.Color.Gray
			});

			collection.Add(new StockType
			{
				Index = (int)ValvoNia.Base.Enums.StockType.Commande_affaire,
				Text = Traduction.ForStockTypeCollection_OrderPiece,
				Priority = 1,
				Icon16x16 = StockTypeImage.Stock4CommandeAffaire16x16,
				Icon16x16Composed = StockTypeImage.Stock4CommandeAffaireRab16x16,
				Icon32x32 = StockTypeImage.Stock4CommandeAffaire32x32,
				Icon32x32Composed = StockTypeImage.Stock4CommandeAffaireRab32x32,
				Color = System.Drawing.Color.DarkRed
			});

			collection.Add(new StockType
			{
				Index = (int)ValvoNia.Base.Enums.StockType.Stock_reserve_affaire,
				Text = Traduction.ForStockTypeCollection_StockPiece,
				Priority = 1,
				Icon16x16 = StockTypeImage.Stock5StockAffaire16x16,
				Icon16x16Composed = StockTypeImage.Stock5StockAffaireRab16x16,
				Icon32x32 = StockTypeImage.Stock5StockAffaire32x32,
				Icon32x32Composed = StockTypeImage.Stock5StockAffaireRab32x32,
				Color = System.Drawing.Color.DimGray

			});

			collection.Add(new StockType
			{
				Index = (int)ValvoNia.Base.Enums.StockType.Stock_chute_affaire,
				Text = Traduction.ForStockTypeCollection_ScrapPiece,
				Priority = 1,
				Icon16x16 = StockTypeImage.Stock6StockChuteAffaire16x16,
				Icon16x16Composed = StockTypeImage.Stock6StockChuteAffaireRab16x16,
				Icon32x32 = StockTypeImage.Stock6StockChuteAffaire32x32,
				Icon32x32Composed = StockTypeImage.Stock6StockChuteAffaireRab32x32,
				Color = System.Drawing.Color.DarkSlateGray

			});

			if (ValvoNia.Base.Param.DrawingReservation)
			{
				collection.Add(
					new StockType
					{
						Index = (int)ValvoNia.Base.Enums.StockType.Commande_Plan,
						Text = Traduction.ForStockTypeCollection_OrderPieceDrawingReservation,
						Priority = 1,
						Icon16x16 = StockTypeImage.Stock4CommandeAffaire16x16,
						Icon16x16Composed = StockTypeImage.Stock4CommandeAffaireRab16x16,
						Icon32x32 = StockTypeImage.Stock4CommandeAffaire32x32,
						Icon32x32Composed = StockTypeImage.Stock4CommandeAffaireRab32x32,
						Color = System.Drawing.Color.DarkRed
					});
				collection.Add(
					new StockType
					{
						Index = (int)ValvoNia.Base.Enums.StockType.Stock_reserve_Plan,
						Text = Traduction.ForStockTypeCollection_StockPieceDrawingReservation,
						Priority = 1,
						Icon16x16 = StockTypeImage.Stock5StockAffaire16x16,
						Icon16x16Composed = StockTypeImage.Stock5StockAffaireRab16x16,
						Icon32x32 = StockTypeImage.Stock5StockAffaire32x32,
						Icon32x32Composed = StockTypeImage.Stock5StockAffaireRab32x32,
						Color = System.Drawing.Color.DimGray
					});
				collection.Add(
					new StockType
					{
						Index = (int)ValvoNia.Base.Enums.StockType.Stock_chute_plan,
						Text = Traduction.ForStockTypeCollection_ScrapPieceDrawingReservation,
						Priority = 1,
						Icon16x16 = StockTypeImage.Stock6StockChuteAffaire16x16,
						Icon16x16Composed = StockTypeImage.Stock6StockChuteAffaireRab16x16,
						Icon32x32 = StockTypeImage.Stock6StockChuteAffaire32x32,
						Icon32x32Composed = StockTypeImage.Stock6StockChuteAffaireRab32x32,
						Color = System.Drawing.Color.DarkSlateGray
					});
			}
			return collection;
		}

		/// <summary>
		/// Returns the whole collection
		/// </summary>
		/// <returns>A collection of stock types</returns>
		public static StockTypeCollection GetAll()
		{
			StockTypeCollection collection = GetForImbrication();

			collection.Add(new StockType
			{
				Index = (int)ValvoNia.Base.Enums.StockType.Stock_Sortie_Mise_en_barre,
				Text = Traduction.ForStockTypeCollection_StockWorkstationExit,
				Priority = -1,
				Icon16x16 = StockTypeImage.Stock7SortieMeb16x16,
				Icon16x16Composed = StockTypeImage.Stock7SortieMeb16x16,
				Icon32x32 = StockTypeImage.Stock7SortieMeb32x32,
				Icon32x32Composed = StockTypeImage.Stock7SortieMeb32x32,
				Color = System.Drawing.Color.Green
			});

			AddStockNonGere(collection);

			AddStockChuteOption(collection);

			AddStockApproNonGere(collection);

			return collection;
		}
	}

	/// <summary>
	/// Stock type image implementation
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	internal class StockTypeImage
	{
		/// <summary>
		/// Stock type image
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;

		/// <summary>
		/// Stock type image
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;

		/// <summary>
		/// Stock type image
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal StockTypeImage()
		{
		}
		#region Usefuf properties

		/// <summary>
		/// Stock type image
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Core.Base.TradCombos.StockTypeImage", typeof(StockTypeImage).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		#endregion Usefuf properties

		#region Usefuf methods

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock0Approvisionnement16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock0Approvisionnement16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock0Approvisionnement32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock0Approvisionnement32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock0ApprovisionnementRab16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock0ApprovisionnementRab16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock0ApprovisionnementRab32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock0ApprovisionnementRab32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock13ApprovisionnementNonGere16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock13ApprovisionnementNonGere16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock13ApprovisionnementNonGere32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock13ApprovisionnementNonGere32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock13ApprovisionnementNonGereRab16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock13ApprovisionnementNonGereRab16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock13ApprovisionnementNonGereRab32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock13ApprovisionnementNonGereRab32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock1Commande16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock1Commande16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock1Commande32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock1Commande32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock1CommandeRab16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock1CommandeRab16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock1CommandeRab32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock1CommandeRab32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock2Stock16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock2Stock16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock2Stock32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock2Stock32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock2StockRab16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock2StockRab16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock2StockRab32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock2StockRab32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock3StockChute16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock3StockChute16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock3StockChute32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock3StockChute32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock3StockChuteRab16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock3StockChuteRab16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock3StockChuteRab32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock3StockChuteRab32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock4CommandeAffaire16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock4CommandeAffaire16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock4CommandeAffaire32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock4CommandeAffaire32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock4CommandeAffaireRab16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock4CommandeAffaireRab16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock4CommandeAffaireRab32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock4CommandeAffaireRab32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock5StockAffaire16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock5StockAffaire16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock5StockAffaire32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock5StockAffaire32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock5StockAffaireRab16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock5StockAffaireRab16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock5StockAffaireRab32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock5StockAffaireRab32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock6StockChuteAffaire16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock6StockChuteAffaire16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock6StockChuteAffaire32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock6StockChuteAffaire32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock6StockChuteAffaireRab16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock6StockChuteAffaireRab16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock6StockChuteAffaireRab32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock6StockChuteAffaireRab32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock7SortieMeb16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock7SortieMeb16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock7SortieMeb32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock7SortieMeb32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock8StockNotManage16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock8StockNotManage16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Stock type image
		/// </summary>
		internal static global::System.Drawing.Icon Stock8StockNotManage32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Stock8StockNotManage32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		#endregion Usefuf methods
	}

	public class SvcStartMode : TradComboListItem { }

	public class SvcStartModeCollection : TradComboList<SvcStartMode>
	{
        public static SvcStartModeCollection GetAll()
		{
			SvcStartModeCollection lSvcStartModeCollection = new SvcStartModeCollection();

			lSvcStartModeCollection.AddNewItem((int)System.ServiceProcess.ServiceStartMode.Automatic, Traduction.ForServiceCollection_ServiceStartMode_Automatic);
			lSvcStartModeCollection.AddNewItem((int)System.ServiceProcess.ServiceStartMode.Manual, Traduction.ForServiceCollection_ServiceStartMode_Manual);
			lSvcStartModeCollection.AddNewItem((int)System.ServiceProcess.ServiceStartMode.Disabled, Traduction.ForServiceCollection_ServiceStartMode_Disable);

			return lSvcStartModeCollection;
		}
	}

	public class ToolingTypeProperty : TradComboListItem
	{
		public override string ToString()
		{
			return this.TradText;
		}
	}

	public class ToolingTypeCollection : TradComboList<ToolingTypeProperty>
	{
		/// <summary>
		/// Return an a ToolingTypeCollection populated with all the ToolingTypeProperty
		/// </summary>
		public static ToolingTypeCollection GetAll()
		{
			var coll = new ToolingTypeCollection();

			coll.AddNewItem((int)ValvoNia.Base.Enums.ToolingType.BasicTooling, Traduction.ForToolingTypeCollection_BasicTooling);
			coll.AddNewItem((int)ValvoNia.Base.Enums.ToolingType.AssembledTooling, Traduction.ForToolingTypeCollection_AssembledTooling);

			return coll;
		}
	}

	public class ToolProperty : TradComboListItem
	{
	}

	public class ToolPropertyCollection : TradComboList<ToolProperty>
	{
		public static ToolPropertyCollection GetAll()
		{
			ToolPropertyCollection collection = new ToolPropertyCollection();
			foreach (ValvoNia.Base.Enums.ToolProperty value in Enum.GetValues(typeof(ValvoNia.Base.Enums.ToolProperty)))
			{
				collection.AddNewItem((int)value, Traduction.GetTradEnumKeyWord(value));
			}
			return collection;
		}
	}

	/// <summary>
	/// Tool part subcontracting
	/// </summary>
	public class ToolStdSubContractPartItem : TradComboListItem
	{ }

	public class ToolStdSubContractPartCollection : TradComboList<ToolStdSubContractPartItem>
	{
		public static ToolStdSubContractPartCollection GetAll()
		{
			ToolStdSubContractPartCollection lColl = new ToolStdSubContractPartCollection();

			lColl.AddNewItem(0, Traduction.ForTool_SubContract_Normal);
			lColl.AddNewItem(1, Traduction.ForTool_SubContract_Hyperstatic);
			lColl.AddNewItem(2, Traduction.ForTool_SubContract_HyperstaticWithoutMaterial);
			return lColl;
		}
	}

	public class TouchKeyBoardLayout : TradComboListItem { }

	public class TouchKeyBoardLayoutCollection : TradComboList<TouchKeyBoardLayout>
	{
		public static TouchKeyBoardLayoutCollection GetAll()
		{
			TouchKeyBoardLayoutCollection lTouchKeybCollection = new TouchKeyBoardLayoutCollection();

			lTouchKeybCollection.AddNewItem(0, Traduction.ForTouchKebLayoutCollection_QWERTY);
			lTouchKeybCollection.AddNewItem(1, Traduction.ForTouchKebLayoutCollection_AZERTY);
			return lTouchKeybCollection;
		}
	}

	public class TypeAppro : TradComboListItem
	{ }

	public class TypeApproCollection : TradComboList<TypeAppro>
	{
		public static TypeApproCollection GetAll()
		{
			TypeApproCollection lBarLinkCollection = new TypeApproCollection();

			lBarLinkCollection.AddNewItem((int)ValvoNia.Base.Enums.TypeAppro.Pull, Traduction.ForTypeApproCollection_TypAppro_Pull);
			lBarLinkCollection.AddNewItem((int)ValvoNia.Base.Enums.TypeAppro.PushProduction, Traduction.ForTypeApproCollection_TypAppro_Push_Production);
			lBarLinkCollection.AddNewItem((int)ValvoNia.Base.Enums.TypeAppro.PushLogisinic, Traduction.ForTypeApproCollection_TypAppro_Push_Logistics);

			return lBarLinkCollection;
		}
	}

	public class VehicleType : TradComboListItem
	{}

	public class VehicleTypeCollection : TradComboList<VehicleType>
	{
		public static VehicleTypeCollection GetAll()
		{
			VehicleTypeCollection lVehicleTypecollection = new VehicleTypeCollection();

			lVehicleTypecollection.AddNewItem((int)ValvoNia.Base.Enums.VehicleType.Manutention, Traduction.ForVehicleTypeCollection_Vehicle_Handling);
			lVehicleTypecollection.AddNewItem((int)ValvoNia.Base.Enums.VehicleType.Monorail, Traduction.ForVehicleTypeCollection_Vehicle_Monorail);

			return lVehicleTypecollection;
		}
	}

	public class WorkstationBenchType : TradComboListItem
	{ }

	public class WsBenchTypeCollection : TradComboList<WorkstationBenchType>
	{ 
        public static WsBenchTypeCollection GetAll()
        {
            WsBenchTypeCollection lWsBenchTypeCollection = new WsBenchTypeCollection();

            lWsBenchTypeCollection.AddNewItem((int)ValvoNia.Base.Enums.WorkstationBenchType.SortingBench, Traduction.ForWsBenchCollection_SortingBench);
            lWsBenchTypeCollection.AddNewItem((int)ValvoNia.Base.Enums.WorkstationBenchType.Bench, Traduction.ForWsBenchCollection_Bench);
            lWsBenchTypeCollection.AddNewItem((int)ValvoNia.Base.Enums.WorkstationBenchType.NonBench, Traduction.ForWsBenchCollection_NonBench);
            lWsBenchTypeCollection.AddNewItem((int)ValvoNia.Base.Enums.WorkstationBenchType.Area, Traduction.ForWsBenchCollection_Area);

            return lWsBenchTypeCollection;
        }
	}

	/// <summary>
	/// WorkstationType image implementation
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	internal class WorkstationTypeResource
	{
		/// <summary>
		/// WorkstationType image
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;

		/// <summary>
		/// WorkstationType image
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;

		/// <summary>
		/// WorkstationType image
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal WorkstationTypeResource()
		{
		}
		#region Usefuf properties

		/// <summary>
		/// WorkstationType image
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Core.Base.TradCombos.WorkstationTypeResource", typeof(WorkstationTypeResource).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// WorkstationType image
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		#endregion Usefuf properties

		#region Usefuf methods

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon Convoying_Node16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Convoying_Node16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon Convoying_Node32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Convoying_Node32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon DEPARTservice16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("DEPARTservice16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon DEPARTservice32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("DEPARTservice32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon EndPointIco16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("EndPointIco16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon EndPointIco32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("EndPointIco32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon Entrepot16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("Entrepot16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon Entrepot32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("Entrepot32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon site16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("site16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon site32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("site32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon StartPointIco16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPointIco16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon StartPointIco32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("StartPointIco32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Drill_Icon_16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Drill_Icon_16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Drill_Icon_32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Drill_Icon_32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Drill_Icon_Telsazo
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Drill_Icon_Telsazo", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Manual_Icon_16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Manual_Icon_16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Manual_Icon_32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Manual_Icon_32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Manual_Icon_Telsazo
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Manual_Icon_Telsazo", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Notch_Icon_16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Notch_Icon_16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Notch_Icon_32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Notch_Icon_32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Notch_Icon_Telsazo
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Notch_Icon_Telsazo", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_PaintBooth_Icon_16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_PaintBooth_Icon_16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_PaintBooth_Icon_32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_PaintBooth_Icon_32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_PaintBooth_Icon_Telsazo
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_PaintBooth_Icon_Telsazo", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Plate_Icon_16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Plate_Icon_16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Plate_Icon_32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Plate_Icon_32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Plate_Icon_Telsazo
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Plate_Icon_Telsazo", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_RobotCoping_Icon_16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_RobotCoping_Icon_16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_RobotCoping_Icon_32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_RobotCoping_Icon_32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_RobotCoping_Icon_Telsazo
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_RobotCoping_Icon_Telsazo", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_RobotPlateNesting16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_RobotPlateNesting16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_RobotPlateNesting32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_RobotPlateNesting32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_RobotWelding_Icon_16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_RobotWelding_Icon_16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_RobotWelding_Icon_32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_RobotWelding_Icon_32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_RobotWelding_Icon_Telsazo
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_RobotWelding_Icon_Telsazo", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Saw_Icon_16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Saw_Icon_16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Saw_Icon_32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Saw_Icon_32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Saw_Icon_Telsazo
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Saw_Icon_Telsazo", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Shear_Icon_16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Shear_Icon_16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Shear_Icon_32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Shear_Icon_32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_Shear_Icon_Telsazo
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_Shear_Icon_Telsazo", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_ShotBlasting_Icon_16x16
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_ShotBlasting_Icon_16x16", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_ShotBlasting_Icon_32x32
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_ShotBlasting_Icon_32x32", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		/// <summary>
		/// Icône recherchée du type {System.Drawing.Icon}.
		/// </summary>
		internal static global::System.Drawing.Icon WorkstationType_ShotBlasting_Icon_Telsazo
		{
			get
			{
				object obj = ResourceManager.GetObject("WorkstationType_ShotBlasting_Icon_Telsazo", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}

		#endregion Usefuf methods
	}
}
