/*
 * Static helpers for production feedback forms. They map an action barcode to a
 * ProdFbkBarcodeAction, pass stock prompts on to a context that implements
 * IStockValidationContext, and round quantities down to multiples of 200.
 */
using System;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WA.Extensions;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;

namespace Jalvavel.Forms.Base.WA {
	public static class WaHelper {
		public delegate TrackingIdValidationResult TrackingIdValidationRequiredEventHandler(
			string trackingId,
			View_Feedback_Man_Row viewFeedbackManRow
		);

		public const int TextBoxHeight = 27;

		/// <summary>
		/// Matches the barcode's inner value against each member's description, ignoring case.
		/// Returns the enum default when the barcode is not an action type or no description
		/// matches.
		/// </summary>
		public static ProdFbkBarcodeAction GetBarcodeAction(string barCode) {
			var action = default(ProdFbkBarcodeAction);
			if(ValvoNia.Base.WA.WaHelper.GetBarcodeType(barCode) == BarcodeType.Action) {
				var enumValue = Enum
					.GetValues(typeof(ProdFbkBarcodeAction))
					.Cast<ProdFbkBarcodeAction>()
					.Where(pfa =>
						barCode.InnerValue().ToUpperInvariant() == pfa.GetDescription().ToUpperInvariant()
					)
					.Select(pfa => pfa)
					.FirstOrDefault();
				action = enumValue;
			}
			return action;
		}

		public static void ShowNotFoundWarning(IContext context, string trackingId, View_Feedback_Man_Row vfmr) {
			// Throws when the context is null or does not implement IStockValidationContext.
			if(context != null && context is IStockValidationContext) {
				(context as IStockValidationContext).ShowNotFoundWarning(trackingId, vfmr);
			} else {
				throw new ArgumentOutOfRangeException("context");
			}
		}

		public static System.Windows.Forms.DialogResult ShowValidationError(
			IContext context,
			string trackingId,
			View_Feedback_Man_Row vfmr,
			StockInfo badStockInfo,
			ValidationError validationError
		) {
			// Returns the dialog result produced by the context, and throws under the same
			// conditions as ShowNotFoundWarning.
			if(context != null && context is IStockValidationContext) {
				return (context as IStockValidationContext).ShowValidationError(trackingId, vfmr, badStockInfo, validationError);
			} else {
				throw new ArgumentNullException("context");
			}
		}

		public static int Round200(double dValue) {
			// The cast truncates toward zero, so 450.7 gives 2 × 200 = 400, and -300 gives -200,
			// which the next line clamps to 0.
			var ret = (int)(dValue / 200) * 200;
			return ret <= 0 ? 0 : ret;
		}
	}
}
