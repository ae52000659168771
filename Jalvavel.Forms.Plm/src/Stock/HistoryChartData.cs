/*
 * Builds Windows Forms chart line series for a product's stock history and turns stock movement
 * rows into chart points. The dimension-aware constructor creates five line series, each with
 * DateTime X and Int32 Y values: product, alarm, max, min and booking. The product-only
 * constructor creates just the product and booking series. CreateDataPoint converts one movement
 * into a point, shifting its date according to a startPoint code. It updates the caller's running
 * stock, passed by ref, only for the opening point. AddLineToChart draws a flat two-point line
 * into a series already in the chart.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using NormeLin.Base.StockMovement;
using ZalneBex.Enums.Stock;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Product;
using NormeLin.Base.ProductDimension;

using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Stock {
	public class HistoryChartData {
		#region prop
		private Series productSerie = null;
		public Series ProductSerie {
			get { return productSerie; }
			set { this.productSerie = value; }
		}

		private Series minStockSerie = null;
		public Series MinStockSerie {
			get { return minStockSerie; }
			set { this.minStockSerie = value; }
		}

		private Series maxStockSerie = null;
		public Series MaxStockSerie {
			get { return this.maxStockSerie; }
			set { this.maxStockSerie = value; }
		}

		private Series alarmStockSerie = null;
		public Series AlarmStockSerie {
			get { return this.alarmStockSerie; }
			set { this.alarmStockSerie = value; }
		}

		private Series bookingSerie = null;
		public Series BookingSerie {
			get { return this.bookingSerie; }
			set { this.bookingSerie = value; }
		}
		#endregion prop

		#region Constructor / Destructor
		public HistoryChartData(Product_Row productRow, ProductDimension_Row productDimension) {
			this.ProductSerie = new Series(this.GetSerieName(productRow, productDimension)) { ChartType = SeriesChartType.Line, XValueType = ChartValueType.DateTime, YValueType = ChartValueType.Int32, Color = Color.Blue };
			this.AlarmStockSerie = new Series(ValvoNia.Base.Traduction.TradWord("Seuil d'alarme")) { ChartType = SeriesChartType.Line, XValueType = ChartValueType.DateTime, YValueType = ChartValueType.Int32, Color = Color.Orange };
			this.MaxStockSerie = new Series(ValvoNia.Base.Traduction.TradWord("Stock maxi")) { ChartType = SeriesChartType.Line, XValueType = ChartValueType.DateTime, YValueType = ChartValueType.Int32, Color = Color.Red };
			this.MinStockSerie = new Series(ValvoNia.Base.Traduction.TradWord("Stock mini")) { ChartType = SeriesChartType.Line, XValueType = ChartValueType.DateTime, YValueType = ChartValueType.Int32, Color = Color.Red };
			this.BookingSerie = new Series(ValvoNia.Base.Traduction.TradWord("Stock réservé")) { ChartType = SeriesChartType.Line, XValueType = ChartValueType.DateTime, YValueType = ChartValueType.Int32, Color = Color.Magenta };
		}
		/// <summary>
		/// Only the product and booking series are created here, so AlarmStockSerie, MaxStockSerie
		/// and MinStockSerie stay null and callers must check them.
		/// </summary>
		public HistoryChartData(Product_Row productRow) {
			this.ProductSerie = new Series(productRow.PRD_NAME.ToString()) { ChartType = SeriesChartType.Line, XValueType = ChartValueType.DateTime, YValueType = ChartValueType.Int32, Color = Color.Blue };
			this.BookingSerie = new Series(ValvoNia.Base.Traduction.TradWord("Pièces en booking")) { ChartType = SeriesChartType.Line, XValueType = ChartValueType.DateTime, YValueType = ChartValueType.Int32, Color = Color.Gray };
		}

		/// <summary>
		/// The name depends on Param.Unite. In mm the length is rounded to 2 decimals, and when the
		/// family has 2 dimensions the width is appended, so 6000 and 1500 give "6000x1500".
		/// Otherwise both values go through SetPiedPouce instead.
		/// </summary>
		private String GetSerieName(Product_Row row, ProductDimension_Row productDimension) {
			String sName = String.Empty;
			if(Param.Unite == Unite.mm) {
				double length = ValvoNia.Base.Tools.Math.Round(productDimension.PDM_LEN.ToDouble(), 2, false);
				// Longueur
				sName = length.ToString();
				// Cas de tole et tube : 
				if(row.FAM_DIM_COUNT.ToInt32() == 2) {
					double width = ValvoNia.Base.Tools.Math.Round(productDimension.PDM_WDT.ToDouble(), 2, false);
					sName = length.ToString() + "x" + width.ToString();
				}
			} else {
				sName = ConversionFunctions.SetPiedPouce(productDimension.PDM_LEN.ToDouble()).ToString();
				if(row.FAM_DIM_COUNT.ToInt32() == 2) { sName = sName + "x" + ConversionFunctions.SetPiedPouce(productDimension.PDM_WDT.ToDouble()).ToString(); }
			}
			return sName;
		}
		#endregion Constructor / Destructor

		#region public Methods
		/// <summary>
		/// Génération d'un point de courbe
		/// </summary>
		public static DataPoint CreateDataPoint(ref double currentStock, StockMovement_Row row, double barWeight, int startPoint) {
			// For startPoint 1, a non-zero stock moves the date to six months before now, and zero
			// stock moves it one minute before the movement. Code 2 uses tomorrow at midnight, and
			// code 3 uses one second after the movement.
			DateTime movementDate = row.STM_DAT.ToDateTime();

			// Cas des dates limites
			if(startPoint == 1) {
				if(currentStock != 0) {
					movementDate = DateTime.Now.AddMonths(-6);
				} else {
					movementDate = movementDate.AddMinutes(-1);
				}
			}
			if(startPoint == 2) {
				movementDate = DateTime.Now.Date.AddDays(1);
			}
			if(startPoint == 3) {
				movementDate = movementDate.AddSeconds(1);
			}

			// Création du DataPoint
			DataPoint dataPoint = new DataPoint();
			
			// Cas du premier point
			if(startPoint == 0) {
				// Calcul du stock fictif d'ouverture début (négatif si besoin)
				if(row.STM_TYP.ToString() == StockMovementType.Input.GetDescription()) { currentStock = currentStock + (row.STM_QTY.ToInt32() * barWeight); } else { currentStock = currentStock - (row.STM_QTY.ToInt32() * barWeight); }

				dataPoint.LegendText = "Ouverture";
			}

			// Tooltip pour le premier et le dernier point
			if(startPoint == 0 || startPoint == 3) {
				// The tooltip shows the row's own date, not the shifted movementDate.
				dataPoint.ToolTip = String.Format("Date : {0}", row.STM_DAT.ToDateTime()) + Environment.NewLine + row.STM_ORI.ToString().GetEnumValueFromDescription<StockMovementOrigin>() + Environment.NewLine + (row.STM_QTY.ToInt32() * barWeight);
			}

			// Cas du dernier point -> libellé de la date du jour
			if(barWeight == 1) {
				if(startPoint == 3) { dataPoint.Label = "Aujourd'hui"; }
				dataPoint.SetValueXY(movementDate, currentStock);
			} else {
				dataPoint.SetValueXY(movementDate, System.Math.Round(currentStock, 2));
			}

			return dataPoint;
		}

		public static void AddLineToChart(Chart chart, Series serie, int qty, DateTime dateMin, DateTime dateMax) {
			// Both points carry the same qty, one at dateMin and one at dateMax, so the series
			// draws a horizontal line across that range.
			DataPoint dataPoint = new DataPoint();
			DataPoint dataPoint2 = new DataPoint();

			dataPoint2.ToolTip = "Stock controlé en continu";
			dataPoint2.SetValueXY(dateMax, qty);

			dataPoint.ToolTip = "Stock controlé en continu";
			dataPoint.SetValueXY(dateMin, qty);

			// The series is looked up by its name in the chart, so it must already have been added
			// to chart.Series under that name.
			chart.Series[serie.Name].Points.Add(dataPoint);
			chart.Series[serie.Name].Points.Add(dataPoint2);
		}
		#endregion public Methods
	}
}
