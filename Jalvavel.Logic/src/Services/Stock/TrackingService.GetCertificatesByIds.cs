
/*
 * Reads certificates and trackings through the tracking repository, maps them to DTOs with
 * TrackingMapper and, where expand modes are given, enriches them through ExpandCertificates or
 * ExpandTrackings. The available-tracking queries first replace an article profile id with its
 * equality profile id. GenerateTrackingLabels loads the requested trackings, builds one label
 * record per info with copies, encodes identifiers into each label's text and hands the batch to
 * the report service under one shared guid. ValidateTracking compares a nestbar's quantity,
 * length, profile and material with a stored tracking and accumulates error flags. CreateTrackings
 * maps DTOs to POCOs, prepares and stores them, then maps them back.
 */
namespace Jalvavel.Logic.Services.Stock
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using ValvoNia.Base.Extensions;
	using ValvoNia.Base.Tools;
	using Jalvavel.Logic.Mappers.Stock;
	using Jalvavel.Logic.Objects.Base;
	using Jalvavel.Logic.Objects.Stock;
	using Jalvavel.Logic.Repositories.Stock;
	using Jalvavel.Logic.Services.Base;
	using ZalneBex.Enums.Stock;
	using ZalneBex.Stock;

	/// <summary>
	/// TrackingService class.
	/// Every service may throw exceptions. Repositories ones are wrapped in RepositoryException, other ones are general Exception.
	/// </summary>
	internal partial class TrackingService : ServiceBase, ITrackingService
	{
		#region Public Methods

		public List<ICertificateDto> GetCertificatesByIds(HashSet<int> crtIds, CertificateExpandMode certificateExpandMode = CertificateExpandMode.None, TrackingExpandMode trackingExpandMode = TrackingExpandMode.None, DeliveryExpandMode deliveryExpandMode = DeliveryExpandMode.None, DeliveryDetailExpandMode deliveryDetailExpandMode = DeliveryDetailExpandMode.None, int? cpyId = null)
		{
			// The company id is not used by the repository query here; it is only passed on to the
			// expansion step.
			var certificateDtoList = TrackingMapper.ToDto.CertificateList(this.trackingRepository.GetCertificatesByIds(crtIds));
			ExpandCertificates(certificateDtoList, certificateExpandMode, trackingExpandMode, deliveryExpandMode, deliveryDetailExpandMode, cpyId);

			return certificateDtoList;
		}

		public List<ITrackingDto> GetNotCertifiedTrackings(int ordId)
		{
			var trackingDtos = TrackingMapper.ToDto.TrackingList(this.trackingRepository.GetNotCertifiedTrackings(ordId));

			// The null-conditional keeps a null mapper result as null rather than turning it into
			// an empty list.
			return trackingDtos?.ToList<ITrackingDto>();
		}

		/// <summary>
		/// Gets the trackings.
		/// </summary>
		/// <param name="trackingListFilterDto">The tracking filters.</param>
		/// <returns>The list of the trackings mathing the filters.</returns>
		public List<ITrackingDto> GetTrackings(ITrackingListFilterDto trackingListFilterDto)
		{
			var trackingListFilter = TrackingMapper.ToPoco.TrackingListFilterDto(trackingListFilterDto);
			var trackingDtos = TrackingMapper.ToDto.TrackingList(this.trackingRepository.GetTrackings(trackingListFilter))?.
							ToList<ITrackingDto>();

			// Expansion uses the modes carried by the filter itself, with delivery details never
			// expanded.
			ExpandTrackings(trackingDtos, trackingListFilterDto.ExpandMode, trackingListFilterDto.CertificateExpandMode, trackingListFilterDto.DeliveryExpandMode, DeliveryDetailExpandMode.None);

			return trackingDtos;
		}

		public ITrackingDto GetTrackingByName(int cpyId, string name, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, DeliveryExpandMode deliveryExpandMode, DeliveryDetailExpandMode deliveryDetailExpandMode)
		{
			var tracking = TrackingMapper.ToDto.Tracking(this.trackingRepository.GetTrackingByName(cpyId, name));

			// Expansion is skipped when no tracking has that number, so the caller gets null.
			if (tracking != null)
				ExpandTrackings(new List<ITrackingDto>() { tracking }, trackingExpandMode, certificateExpandMode, deliveryExpandMode, deliveryDetailExpandMode, StockArticleExpandMode.None);

			return tracking;
		}

		/// <summary>
		/// Provide the trackings available for the order info of the specified profile id
		/// Warning : It's the profile id of article and not the equality profile id
		/// </summary>
		/// <param name="trackingListFilterDto"></param>
		/// <returns></returns>
		public List<ITrackingDto> GetAvailableTrackings(ITrackingListFilterDto trackingListFilterDto)
		{
			var trackingListFilter = TrackingMapper.ToPoco.TrackingListFilterDto(trackingListFilterDto);

			// Only a positive profile id is converted; zero or a negative value is passed to the
			// repository unchanged.
			if (trackingListFilter.ProfileId > 0)
				trackingListFilter.ProfileId = baseInfoService.Value.GetEqualityProfileIdForStock(trackingListFilter.ProfileId);

			var trackingDtos = TrackingMapper.ToDto.TrackingList(this.trackingRepository.GetAvailableTrackings(trackingListFilter))?.
							ToList<ITrackingDto>();
			ExpandTrackings(trackingDtos, trackingListFilterDto.ExpandMode);

			return trackingDtos;
		}

		public List<ITrackingDto> GetAvailableTrackingsForManualBar(ITrackingListFilterDto trackingListFilterDto)
		{
			var trackingListFilter = TrackingMapper.ToPoco.TrackingListFilterDto(trackingListFilterDto);

			if (trackingListFilter.ProfileId > 0)
				trackingListFilter.ProfileId = baseInfoService.Value.GetEqualityProfileIdForStock(trackingListFilter.ProfileId);

			var trackingDtos = TrackingMapper.ToDto.TrackingList(this.trackingRepository.GetAvailableTrackingsForManualBar(trackingListFilter))?.
							ToList<ITrackingDto>();
			ExpandTrackings(trackingDtos, trackingListFilterDto.ExpandMode);

			return trackingDtos;
		}

		public ITrackingLabelsGenerationResultDto GenerateTrackingLabels(GenerateTrackingLabelsArgsDto args)
		{
			if (args == null) throw new ArgumentNullException("args");

			ITrackingLabelsGenerationResultDto trackingLabelsGenerationResult = null;
			// The set removes duplicate tracking ids for the lookup, but the loop below walks
			// every info, so two infos for one tracking still give two labels.
			var trackingIds = new HashSet<int>(args.LabelsInfos.Select(info => info.TrackingId));
			var trackings = TrackingMapper.ToPoco.TrackingDtoList(this.GetTrackingsWithLocationAndMovement(trackingIds));
			var calculatedTrackingToPrint = new List<ITracking>();

			if (trackings != null)
			{
				if (trackings.Any())
				{
					foreach (var info in args.LabelsInfos)
					{
						// Infos asking for zero or fewer copies produce no label at all.
						if (info.Copies > 0)
						{
							var tracking = trackings.FirstOrDefault(t => t.Id == info.TrackingId);
							if (tracking != null)
							{
								var clonedTrackingToPrint = new Tracking
								{
									Id = tracking.Id,
									Number = tracking.Number,
									Length = tracking.Length,
									Width = tracking.Width,
									LocationId = tracking.LocationId,
									StockArticleId = tracking.StockArticleId,
									StockArticle = tracking.StockArticle,
									StockMovementId = tracking.StockMovementId,
									Quantity = info.Copies
								};

								// A positive value in the info overrides the loaded one; for
								// example an info length of 0 keeps a stored length of 3000.
								if (info.Length > 0.0) clonedTrackingToPrint.Length = info.Length;
								if (info.Width > 0.0) clonedTrackingToPrint.Width = info.Width;
								if (info.LocationId != null && info.LocationId > 0) clonedTrackingToPrint.LocationId = info.LocationId;
								if (info.PlateOffcutId != null && info.PlateOffcutId > 0) clonedTrackingToPrint.PlateOffcutId = info.PlateOffcutId;

								calculatedTrackingToPrint.Add(clonedTrackingToPrint);
							}
							else
							{
								// When the tracking is not among those loaded, only the Barcode
								// type can still build a label from the info values alone; any
								// other type throws.
								if (args.BarcodeType == TrackingLabelBarcodeType.Barcode)
								{
									var trackingToPrint = trackings.FirstOrDefault(t => t.Id == info.TrackingId);
									var labelTracking = new Tracking();
									labelTracking.Id = info.TrackingId;
									labelTracking.Number = trackingToPrint?.Number;
									labelTracking.Length = info.Length;
									labelTracking.Width = info.Width;
									labelTracking.LocationId = info.LocationId;
									labelTracking.Quantity = info.Copies;
									labelTracking.PlateOffcutId = info.PlateOffcutId;

									calculatedTrackingToPrint.Add(labelTracking);
								}
								else
								{
									throw new ArgumentNullException(ok.clk(21649));
								}
							}
						}
					}
				}
			}

			if (calculatedTrackingToPrint != null && calculatedTrackingToPrint.Count > 0)
			{
				// Reporting infos.
				var labelsInfos = args.Guid;
				if (string.IsNullOrWhiteSpace(labelsInfos))
				{
					labelsInfos = Guid.NewGuid().ToString();
				}

				var statisticInfos = new List<IReportStockLabel>();

				foreach (var tracking in calculatedTrackingToPrint)
				{
					// A null or non-positive quantity becomes 0, which skips the label below.
					var quantity = tracking.Quantity != null && tracking.Quantity > 0 ? tracking.Quantity.Value : 0;

					if (quantity > 0)
					{
						if (tracking.StockArticle != null)
						{
							// Weight is computed for a single piece with the label's length and
							// width, and only when the stock article is loaded; labels built from
							// info values alone have none.
							tracking.Weight = this.stockManagementService.Value.GetStockArticleWeight((double)1, tracking.StockArticle.ProfileId, tracking.StockArticle.MaterialId, tracking.StockArticle.ProductId, tracking.StockArticle.PceId, (double)tracking.Length, (double)tracking.Width);
						}

						var si = new ReportStockLabel
						{
							Key = tracking.Id,
							Type = (BarcodeType.StockLabel).GetDescription(),
							Guid = labelsInfos
						};

						var hexadecimalTrackingId = tracking.Id.ToInt64().ToBase36();
						var hexadecimalLength = ok.clk(21636);
						// The int cast drops any fraction before encoding, so a length of 1234.7
						// is encoded as 1234.
						if (tracking.Length > 0) hexadecimalLength = ((long)(int)tracking.Length).ToBase36();
						var hexadecimalWidth = ok.clk(21636);
						if (tracking.Width > 0) hexadecimalWidth = ((long)(int)tracking.Width).ToBase36();
						var hexadecimalLocationId = ok.clk(21636);
						if (tracking.LocationId != null && tracking.LocationId > 0) hexadecimalLocationId = ((long)tracking.LocationId).ToBase36();
						var hexadecimalPlateOffcutId = ok.clk(21636);
						if (tracking.PlateOffcutId != null && tracking.PlateOffcutId > 0) hexadecimalPlateOffcutId = ((long)tracking.PlateOffcutId).ToBase36();
						var hexadecimalStockMovementId = ok.clk(21636);
						if (tracking.StockMovementId != null && tracking.StockMovementId > 0) hexadecimalStockMovementId = ((long)tracking.StockMovementId).ToBase36();

						if (args.BarcodeType == TrackingLabelBarcodeType.QRCode)
						{
							// QR labels are keyed by the stock movement id, or -1 when there is
							// none, and use the movement label type instead of the stock label
							// type.
							si.Key = (tracking.StockMovementId != null && tracking.StockMovementId > 0) ? (int)tracking.StockMovementId : -1;
							si.Text = hexadecimalStockMovementId + ok.clk(21634) + tracking.Number;
							si.Type = (BarcodeType.StockArticleMovementLabel).GetDescription();
						}
						else
						{
							// Barcode text joins the encoded tracking id, length, width, location
							// and plate offcut id with the same separator; a missing or
							// non-positive value is replaced by the same fixed placeholder, so
							// every field keeps its position.
							si.Text = hexadecimalTrackingId + ok.clk(21757) + hexadecimalLength + ok.clk(21757) +
								hexadecimalWidth + ok.clk(21757) + hexadecimalLocationId + ok.clk(21757) + hexadecimalPlateOffcutId;
						}
						si.Name = tracking.Number;
						si.Quantity = quantity;
						si.StockarticleId = tracking.StockArticleId > 0 ? tracking.StockArticleId : (int?)null;
						si.LocationId = tracking.LocationId;
						// Like the encoded text, the stored length and width lose their fraction,
						// for example 1234.7 becomes 1234.0.
						si.Length = (double)(int)tracking.Length;
						si.Width = (double)(int)tracking.Width;
						si.Weight = tracking.Weight;
						si.PlateOffcutId = tracking.PlateOffcutId;

						statisticInfos.Add(si);
					}
				}

				if (statisticInfos != null && statisticInfos.Count > 0)
				{
					// The configured QR setting is passed with the labels to the report service,
					// which receives them as one batch.
					var showQRCode = SpConfiguration.Value.GeneralConfiguration.QRCodeEnabled;
					this.reportService.Value.CreateReportStockLabels(statisticInfos, showQRCode);

					trackingLabelsGenerationResult = new TrackingLabelsGenerationResultDto
					{
						Guid = labelsInfos
					};
				}
			}

			// The result stays null when no label was produced, for example when every info asked
			// for zero copies.
			return trackingLabelsGenerationResult;
		}

		/// <summary>
		/// Validates the tracking.
		/// </summary>
		/// <param name="validationInfo">The validation information.</param>
		/// <returns>The tracking validation result.</returns>
		public ITrackingValidationResultDto ValidateTracking(ITrackingValidationInfoDto validationInfo)
		{
			if (validationInfo == null) throw new ArgumentNullException("validationInfo");
			// A blank tracking number is rejected with the same exception type as a missing
			// argument.
			if (string.IsNullOrWhiteSpace(validationInfo.TrackingNumber)) throw new ArgumentNullException("validationInfo.TrackingNumber");

			// The result starts as NOT_FOUND and keeps that value only when no tracking matches
			// the number in the company.
			var trackingValidationResult = new TrackingValidationResultDto
			{
				ValidationError = ValidationError.NOT_FOUND,
				ValidationInfo = validationInfo as TrackingValidationInfoDto,
			};

			var tracking = TrackingMapper.ToPoco.TrackingDto(this.GetTrackingByName(validationInfo.CompanyId, validationInfo.TrackingNumber, TrackingExpandMode.OrdersAndFilePathsAndSupplierDelId, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None));

			if (tracking != null)
			{
				trackingValidationResult.TrackingFound = TrackingMapper.ToDto.Tracking(tracking);

				var inputQuantity = validationInfo.InputQuantity;
				// A stored quantity of 3 against an input of 5 gives WRONG_FORMAT; 5 against 5
				// gives OK.
				trackingValidationResult.ValidationError = (tracking.Quantity >= inputQuantity ? ValidationError.OK : ValidationError.WRONG_FORMAT);

				var inputLength = validationInfo.NestbarLength;
				var trackingLength = tracking.Length;

				if (inputLength > trackingLength)
				{
					tracking.Quantity = (int)inputQuantity;

					// Later checks combine their flag with the current value using bitwise OR, so
					// several mismatches can be reported at once.
					trackingValidationResult.ValidationError |= ValidationError.REMNANT_TOO_LONG;
				}

				// The stock article is read without a null check, so this line requires the
				// tracking lookup to load it.
				if (validationInfo.NestbarProfileId != tracking.StockArticle.ProfileId)
					trackingValidationResult.ValidationError |= ValidationError.PROFILE_NOT_MATCH;

				if (validationInfo.NestbarMaterialId != tracking.StockArticle.MaterialId)
					trackingValidationResult.ValidationError |= ValidationError.MATERIAL_NOT_MATCH;

				// Goes negative when the nestbar is longer than the tracking, for example 4000
				// minus 4500 is -500.
				var remnantLength = trackingLength - inputLength;
				// With a tracking of 6000, a nestbar of 4500 and a nestbar remnant of 20, the
				// ceiling of 20 + 1500 gives 1520, which is wrapped as a millimeter Measurement
				// and cast to double.
				trackingValidationResult.ExpectedRemnantLength = (double)new Measurement(ValvoNia.Base.Enums.UOM.MILLIMETER, System.Math.Ceiling(validationInfo.NestbarRemnant + remnantLength), true);
			}

			return trackingValidationResult;
		}

		public ISupplierDto GetOrderSupplierFromTrackingId(int trackingId)
		{
			var supplier = this.trackingRepository.GetOrderSupplierFromTrackingId(trackingId);

			return SupplierMapper.ToDto(supplier);
		}

		public List<ITrackingDto> CreateTrackings(int companyId, List<ITrackingDto> trackingsDto, TrackingExpandMode trackingExpandMode = TrackingExpandMode.None, StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None)
		{
			// A null or empty input list returns null, not an empty list.
			List<ITrackingDto> trackingDtoResults = null;
			if (trackingsDto != null)
			{
				if (trackingsDto.Any())
				{
					var tracking = TrackingMapper.ToPoco.TrackingDtoList(trackingsDto);
					this.CreateTrackingsPOCO(companyId, tracking);
					// The POCOs are mapped back after creation, so the returned DTOs show the
					// objects as they stand after preparation and the repository call.
					trackingDtoResults = TrackingMapper.ToDto.TrackingList(tracking).ToList<ITrackingDto>();
					ExpandTrackings(trackingDtoResults, trackingExpandMode, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, stockArticleExpandMode);
				}
			}

			return trackingDtoResults;
		}

		public void CreateTrackingsPOCO(int companyId, List<ITracking> trackings)
		{
			// Preparation with the company id runs before the repository insert, so the repository
			// receives the prepared objects.
			this.PrepareTracking(companyId, trackings, true, false);

			this.trackingRepository.CreateTrackings(trackings);
		}

		#endregion Public Methods
	}
}
