/*
 * Converts stock certificates, trackings, heats, tracking origins and tracking list filters
 * between DTOs and in-memory objects. ToPoco builds objects from DTOs and ToDto builds DTOs from
 * objects. Each single-item method returns null for null input; each list or dictionary method
 * returns null for a null list but an empty collection for an empty one. Certificate and tracking
 * mappings call each other through their nested Certificate and Trackings members, and supplier,
 * stock article, document, delivery and location values go to their own mappers.
 * UpdateCertificateProperties copies a subset of certificate fields onto an existing object.
 */
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Documents;
using ZalneBex;
using ZalneBex.Documents;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Mappers.Stock
{
	internal static class TrackingMapper
	{
		#region Internal Static Methods

		/// <summary>
		/// Copies only control and shipping times, country, certificate type, supplier and company
		/// from source onto target; Id, Number, documents and flags on target stay as they were.
		/// Source must not be null, since every copy reads from it directly.
		/// </summary>
		internal static void UpdateCertificateProperties(ICertificate source, ICertificate target, IEnumerable<ITracking> targetTrackings = null)
		{
			if (target == null)
			{
				target = new Certificate();
			}

			target.ControlDateTime = source.ControlDateTime;
			target.CountryId = source.CountryId;
			target.CertificateType = source.CertificateType;
			target.ShippingDateTime = source.ShippingDateTime;
			target.Supplier = source.Supplier;
			target.CompanyId = source.CompanyId;

			// A null or empty targetTrackings leaves target.Trackings exactly as it was, so
			// passing an empty sequence cannot clear it; a non-empty one replaces the whole list.
			if (targetTrackings != null && targetTrackings.Any())
			{
				// The items are copied into a new list, so target holds its own list rather than
				// the caller's sequence.
				target.Trackings = new List<ITracking>();
				target.Trackings.AddRange(targetTrackings);
			}
		}

		#endregion

		#region Nested Types

		/// <summary>
		/// Builds in-memory objects from DTOs; nested values are built by calling back into these
		/// methods or into the other mappers' ToPoco members.
		/// </summary>
		internal static class ToPoco
		{
			#region Internal Static Methods

			/// <summary>
			/// Certificate type, supplier and documents are converted by their own mappers, and the
			/// trackings are built again through TrackingDtoList.
			/// </summary>
			internal static ICertificate CertificateDto(ICertificateDto certificateDto)
			{
				ICertificate certificate = null;

				if (certificateDto != null)
				{
					certificate = new Certificate();
					certificate.Id = certificateDto.Id;
					certificate.Number = certificateDto.Number;
					certificate.DocumentFlag = certificateDto.DocumentFlag;
					certificate.CompanyId = certificateDto.CompanyId;
					certificate.ShippingDateTime = certificateDto.ShippingDateTime;
					certificate.ControlDateTime = certificateDto.ControlDateTime;
					certificate.Supplier = SupplierMapper.ToPoco(certificateDto.Supplier);
					// The null-conditional keeps a null DTO collection null, so TrackingDtoList
					// returns null rather than an empty list; a non-null collection is copied into
					// a List first, because TrackingDtoList takes a List.
					certificate.Trackings = TrackingDtoList(certificateDto.Trackings?.ToList<ITrackingDto>());
					certificate.Documents = Jalvavel.Logic.Mappers.Documents.DocumentMapper.ToPoco.DocumentListDto(certificateDto.Documents?.ToList<IDocumentDto>());
					certificate.OnlyAddDocuments = certificateDto.OnlyAddDocuments;
					certificate.CertificateType = EnumValueMapper.ToPoco.EnumValueDto(certificateDto.CertificateType);
					certificate.CountryId = certificateDto.CountryId;
				}

				return certificate;
			}

			/// <summary>
			/// The nested certificate goes through CertificateDto, which maps that certificate's
			/// trackings through this method again, so the depth of the result follows the depth of
			/// the DTO graph.
			/// </summary>
			internal static ITracking TrackingDto(ITrackingDto trackingDto)
			{
				ITracking tracking = null;

				if (trackingDto != null)
				{
					tracking = new Tracking();
					tracking.Id = trackingDto.Id;
					tracking.Number = trackingDto.Number;
					tracking.Length = trackingDto.Length;
					// The stock article mapper's result is cast to IStockArticle; a null result
					// passes through, while an object that doesn't implement the interface throws
					// InvalidCastException.
					tracking.StockArticle = (IStockArticle)StockArticleMapper.ToPoco.StockArticleDto(trackingDto.StockArticle);
					tracking.StockArticleId = trackingDto.StockArticleId;
					tracking.DeliveryDetailId = trackingDto.DeliveryDetailId;
					tracking.CompanyId = trackingDto.CompanyId;
					tracking.PlateOffcutId = trackingDto.PlateOffcutId;
					tracking.BatchPrice = trackingDto.BatchPrice;
					tracking.Certificate = CertificateDto(trackingDto.Certificate);
					tracking.Comment = trackingDto.Comment;
					tracking.Heats = HeatDtoList(trackingDto.Heats);
					tracking.LocationId = trackingDto.LocationId;
					tracking.Weight = trackingDto.Weight;
					tracking.Width = trackingDto.Width;
					tracking.Quantity = trackingDto.Quantity;
					tracking.Status = trackingDto.Status;
					tracking.CertificateId = trackingDto.CertificateId;
					tracking.PlateOffcutName = trackingDto.PlateOffcutName;
					tracking.StockMovementId = trackingDto.StockMovementId;
					tracking.RollingNumber = trackingDto.RollingNumber;
				}

				return tracking;
			}

			/// <summary>
			/// Order is kept and null entries map to null entries, because TrackingDto returns null
			/// for null; for example [dtoA, null] becomes [trackingA, null].
			/// </summary>
			internal static List<ITracking> TrackingDtoList(List<ITrackingDto> trackingDtoList)
			{
				List<ITracking> trackingList = null;

				if (trackingDtoList != null)
				{
					trackingList = new List<ITracking>();
					if (trackingDtoList.Count > 0)
					{
						foreach (ITrackingDto trackingDto in trackingDtoList)
						{
							trackingList.Add(TrackingDto(trackingDto));
						}
					}
				}

				return trackingList;
			}

			/// <summary>
			/// Every filter field is copied one to one, with no defaults filled in, so a field left
			/// unset on the DTO stays unset on the filter.
			/// </summary>
			internal static TrackingListFilter TrackingListFilterDto(ITrackingListFilterDto trackingListFilterDto)
			{
				TrackingListFilter trackingListFilter = null;

				if (trackingListFilterDto != null)
				{
					trackingListFilter = new TrackingListFilter();

					trackingListFilter.CompanyId = trackingListFilterDto.CompanyId;
					trackingListFilter.DateTime = trackingListFilterDto.DateTime;
					trackingListFilter.LocationId = trackingListFilterDto.LocationId;
					trackingListFilter.StockArticleId = trackingListFilterDto.StockArticleId;
					trackingListFilter.ExpandMode = trackingListFilterDto.ExpandMode;
					trackingListFilter.Length = trackingListFilterDto.Length;
					trackingListFilter.Width = trackingListFilterDto.Width;
					trackingListFilter.ProductId = trackingListFilterDto.ProductId;
					trackingListFilter.ProfileId = trackingListFilterDto.ProfileId;
					trackingListFilter.MaterialId = trackingListFilterDto.MaterialId;
					trackingListFilter.WithPlateOffcutDetail = trackingListFilterDto.WithPlateOffcutDetail;
					trackingListFilter.StorageId = trackingListFilterDto.StorageId;
					trackingListFilter.TrackingId = trackingListFilterDto.TrackingId;
					trackingListFilter.PlateOffcutId = trackingListFilterDto.PlateOffcutId;
					trackingListFilter.TreatmentId = trackingListFilterDto.TreatmentId;
					trackingListFilter.DimensionComparison = trackingListFilterDto.DimensionComparison;
				}

				return trackingListFilter;
			}

			internal static IHeat HeatDto(HeatDto heatDto)
			{
				IHeat heat = null;

				if (heatDto != null)
				{
					heat = new Heat();
					heat.Number = heatDto.Number;
					heat.Id = heatDto.Id;
					heat.TrackingId = heatDto.TrackingId;
					heat.CheckNumber = heatDto.CheckNumber;
				}

				return heat;
			}

			/// <summary>
			/// Heats are mapped one by one through HeatDto in list order; a null entry becomes a
			/// null entry.
			/// </summary>
			internal static List<IHeat> HeatDtoList(HeatDtoList heatListDto)
			{
				List<IHeat> heatList = null;

				if (heatListDto != null)
				{
					heatList = new List<IHeat>();
					if (heatListDto.Count > 0)
					{
						foreach (HeatDto heatDto in heatListDto)
						{
							heatList.Add(HeatDto(heatDto));
						}
					}
				}

				return heatList;
			}

			#endregion
		}

		/// <summary>
		/// Builds DTOs from in-memory objects; nested values are built by calling back into these
		/// methods or into the other mappers' ToDto members.
		/// </summary>
		internal static class ToDto
		{
			#region Internal Static Methods

			internal static List<ICertificateDto> CertificateList(List<ICertificate> certificateList)
			{
				List<ICertificateDto> certificateDtoList = null;

				if (certificateList != null)
				{
					certificateDtoList = new List<ICertificateDto>();
					if (certificateList.Count > 0)
					{
						foreach (ICertificate certificate in certificateList)
						{
							certificateDtoList.Add(Certificate(certificate));
						}
					}
				}

				return certificateDtoList;
			}

			/// <summary>
			/// Trackings become an empty list when the certificate has an empty list, but documents
			/// stay null when empty, so the two collections behave differently for empty input.
			/// </summary>
			internal static CertificateDto Certificate(ICertificate certificate)
			{
				CertificateDto certificateDto = null;

				if (certificate != null)
				{
					certificateDto = new CertificateDto();
					certificateDto.Id = certificate.Id;
					certificateDto.Number = certificate.Number;
					certificateDto.DocumentFlag = certificate.DocumentFlag;
					certificateDto.CompanyId = certificate.CompanyId;
					certificateDto.ShippingDateTime = certificate.ShippingDateTime;
					certificateDto.ControlDateTime = certificate.ControlDateTime;
					certificateDto.Supplier = SupplierMapper.ToDto(certificate.Supplier);
					certificateDto.Trackings = TrackingList(certificate.Trackings);
					if (certificate.Documents != null && certificate.Documents.Count > 0)
					{
						// OfType keeps only items whose runtime type is DocumentDto, so nulls and
						// other IDocumentDto implementations returned by the document mapper are
						// left out.
						certificateDto.Documents = new List<DocumentDto>(DocumentMapper.ToDto.DocumentList(certificate.Documents).OfType<DocumentDto>());
					}
					certificateDto.CertificateType = EnumValueMapper.ToDto.EnumValue(certificate.CertificateType);
					certificateDto.CountryId = certificate.CountryId;
				}

				return certificateDto;
			}

			internal static List<TrackingDto> TrackingList(List<ITracking> trackingList)
			{
				List<TrackingDto> trackingDtoList = null;

				if (trackingList != null)
				{
					trackingDtoList = new List<TrackingDto>();
					if (trackingList.Count > 0)
					{
						foreach (ITracking tracking in trackingList)
						{
							trackingDtoList.Add(Tracking(tracking));
						}
					}
				}

				return trackingDtoList;
			}

			/// <summary>
			/// Keys each DTO by its tracking's Id. Dictionary.Add throws ArgumentException when two
			/// trackings share an Id, and a null entry throws when its Id is read.
			/// </summary>
			internal static Dictionary<int, ITrackingDto> TrackingDictionary(List<ITracking> trackingList)
			{
				Dictionary<int, ITrackingDto> trackingDictionary = null;

				if (trackingList != null)
				{
					trackingDictionary = new Dictionary<int, ITrackingDto>();
					if (trackingList.Count > 0)
					{
						foreach (ITracking tracking in trackingList)
						{
							trackingDictionary.Add(tracking.Id, Tracking(tracking));
						}
					}
				}

				return trackingDictionary;
			}

			/// <summary>
			/// Maps more fields than ToPoco.TrackingDto does: delivery, delivery detail, location,
			/// tracking origins, order ids and the NST link flag are written here as well.
			/// </summary>
			internal static TrackingDto Tracking(ITracking tracking)
			{
				TrackingDto trackingDto = null;

				if (tracking != null)
				{
					trackingDto = new TrackingDto();
					trackingDto.Id = tracking.Id;
					trackingDto.Number = tracking.Number;
					trackingDto.Length = tracking.Length;
					trackingDto.Width = tracking.Width;
					trackingDto.StockArticle = StockArticleMapper.ToDto.StockArticle(tracking.StockArticle);
					trackingDto.DeliveryDetailId = tracking.DeliveryDetailId;
					trackingDto.Heats = HeatList(tracking.Heats);
					trackingDto.CompanyId = tracking.CompanyId;
					trackingDto.PlateOffcutId = tracking.PlateOffcutId;
					trackingDto.Quantity = tracking.Quantity;
					trackingDto.Comment = tracking.Comment;
					trackingDto.DeliveryDetail = DeliveryMapper.ToDto.DeliveryDetail(tracking.DeliveryDetail);
					trackingDto.Weight = tracking.Weight;
					// The as cast turns a delivery mapper result of any other IDeliveryDto type
					// into null instead of throwing.
					trackingDto.Delivery = DeliveryMapper.ToDto.Delivery(tracking.Delivery) as DeliveryDto;
					trackingDto.Status = tracking.Status;
					// Recurses into Certificate, which maps that certificate's trackings back
					// through this method.
					trackingDto.Certificate = Certificate(tracking.Certificate);
					trackingDto.CertificateId = tracking.CertificateId;
					trackingDto.PlateOffcutName = tracking.PlateOffcutName;
					trackingDto.BatchPrice = tracking.BatchPrice;
					trackingDto.StockArticleId = tracking.StockArticleId;
					trackingDto.LocationId = tracking.LocationId;
					trackingDto.Location = LocationMapper.ToDto.Location(tracking.Location);
					trackingDto.IsLinkedToNST = tracking.IsLinkedToNST;
					trackingDto.TrackingOrigins = TrackingOriginList(tracking.TrackingOrigins);
					trackingDto.OrderId = tracking.OrderId;
					trackingDto.OrderDetailId = tracking.OrderDetailId;
					trackingDto.StockMovementId = tracking.StockMovementId;
					trackingDto.RollingNumber = tracking.RollingNumber;
				}

				return trackingDto;
			}

			internal static TrackingOriginDto TrackingOrigin(ITrackingOrigin trackingOrigin)
			{
				TrackingOriginDto trackingOriginDto = null;

				if (trackingOrigin != null)
				{
					trackingOriginDto = new TrackingOriginDto();
					trackingOriginDto.TrackingId = trackingOrigin.TrackingId;
					trackingOriginDto.TrackingIdOriginId = trackingOrigin.TrackingIdOriginId;
				}

				return trackingOriginDto;
			}

			/// <summary>
			/// Each origin is converted by TrackingOrigin and appended in order; an empty source
			/// yields an empty TrackingOriginDtoList, not null.
			/// </summary>
			internal static TrackingOriginDtoList TrackingOriginList(ITrackingOriginList trackingOriginList)
			{
				TrackingOriginDtoList trackingOriginDtoList = null;

				if (trackingOriginList != null)
				{
					trackingOriginDtoList = new TrackingOriginDtoList();

					if (trackingOriginList.Count > 0)
					{
						foreach (ITrackingOrigin trackingOrigin in trackingOriginList)
						{
							TrackingOriginDto trackingOriginDto = TrackingOrigin(trackingOrigin);
							trackingOriginDtoList.Add(trackingOriginDto);
						}
					}
				}

				return trackingOriginDtoList;
			}

			internal static HeatDto Heat(IHeat heat)
			{
				HeatDto heatDto = null;

				if (heat != null)
				{
					heatDto = new HeatDto();
					heatDto.Number = heat.Number;
					heatDto.Id = heat.Id;
					heatDto.TrackingId = heat.TrackingId;
					heatDto.CheckNumber = heat.CheckNumber;
				}

				return heatDto;
			}

			/// <summary>
			/// Builds the HeatDtoList in source order; null heats become null entries, since Heat
			/// returns null for null.
			/// </summary>
			internal static HeatDtoList HeatList(List<IHeat> heatList)
			{
				HeatDtoList heatListDto = null;

				if (heatList != null)
				{
					heatListDto = new HeatDtoList();
					if (heatList.Count > 0)
					{
						foreach (IHeat heat in heatList)
						{
							heatListDto.Add(Heat(heat));
						}
					}
				}

				return heatListDto;
			}

			/// <summary>
			/// Groups heat DTOs by TrackingId in input order. For example, heats h1, h2, h3 with
			/// TrackingIds 5, 7, 5 give {5: [h1, h3], 7: [h2]}. A null heat throws when its
			/// TrackingId is read.
			/// </summary>
			internal static Dictionary<int, List<IHeatDto>> HeatTrackingDictionary(List<IHeat> heatList)
			{
				Dictionary<int, List<IHeatDto>> heatDictionary = null;

				if (heatList != null)
				{
					heatDictionary = new Dictionary<int, List<IHeatDto>>();
					if (heatList.Count > 0)
					{
						foreach (IHeat heat in heatList)
						{
							List<IHeatDto> heatListDto;
							// TryGetValue hands back the list already stored under that id, so
							// adding to it updates the dictionary entry without storing it again.
							if (heatDictionary.TryGetValue(heat.TrackingId, out heatListDto))
							{
								heatListDto.Add(Heat(heat));
							}
							else
							{
								heatDictionary.Add(heat.TrackingId, new List<IHeatDto>(){ Heat(heat) });
							}
						}
					}
				}

				return heatDictionary;
			}

			#endregion
		}

		#endregion
	}
}
