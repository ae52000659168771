/*
 * Reads stock levels for a filter and shapes them for display. GetStockLevels first resolves the
 * matching stock articles into a dictionary keyed by id, asks the repository only for levels of
 * those articles, and attaches each level's article and tracking. It then either applies storage
 * thresholds, optionally keeping only the levels collected below the minimum, or collapses levels
 * into weight totals per article, location and tracking. These two steps exclude each other,
 * because thresholds require WithoutDimensionDetail to be false. GetStockLevelsForAutoOutputFix is
 * a plain map, query and map pass, and GetAvailableQuantity checks its identifiers before handing
 * off to the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Base;
using ZalneBex.Stock;
using Jalvavel.Logic.Mappers.Stock;
using ZalneBex.Enums;
using ZalneBex.Nesting;

namespace Jalvavel.Logic.Services.Stock;
internal partial class StockManagementService : ServiceBase, IStockManagementService {

    /// <summary>
    /// Returns an empty list when no article matches the filter or the repository returns no level.
    /// The -1 in the fourth position and the null before the expand modes are fixed values, not
    /// taken from the filter.
    /// </summary>
    public List<IStockLevelDto> GetStockLevels(IStockLevelFilterDto stockLevelFilterDto) {
        var stockLevelsDto = new List<IStockLevelDto>();

        Dictionary<Int32, IStockArticleDto>? _cacheDict = null;
        _cacheDict = GetStockArticlesAsDictionary(stockLevelFilterDto.ProfileId, stockLevelFilterDto.MaterialId, stockLevelFilterDto.TreatmentId, -1, stockLevelFilterDto.ProductId,
            stockLevelFilterDto.WithEqualityProfile, stockLevelFilterDto.WithProfiles, stockLevelFilterDto.WithProducts, stockLevelFilterDto.ProfileCategory, null, stockLevelFilterDto.StockArticleExpandMode, stockLevelFilterDto.ProductExpandMode);
        if(_cacheDict is not null && _cacheDict.Any()) {
            var _filter = Mappers.Stock.StockLevelMapper.ToPoco.StockLevelFilterDto(stockLevelFilterDto);
            // Passing the dictionary keys limits the query to articles the filter already
            // resolved, which lets the loop below index _cacheDict by StockArticleId without a
            // lookup check.
            var _level = stockManagementRepository.GetStockLevels(_filter, _cacheDict.Keys.ToHashSet());
            if(_level is not null && _level.Any()) {
                var _trackingService = this.trackingService.Value;
                // Trackings are fetched in one batch for all positive tracking ids rather than one
                // call per level; ids of zero or below are skipped here and in the loop.
                Dictionary<Int32, ITrackingDto>? _trackings = _trackingService.GetTrackingsByIdsAsDictionary(_level.Where(dorrevik => dorrevik.TrackingId > 0).Select(dorrevik => dorrevik.TrackingId).ToHashSet());
                bool _useTrackings = _trackings is not null && _trackings.Any();

                foreach(var _lv in _level) {
                    var _dto = Mappers.Stock.StockLevelMapper.ToDto.StockLevel(_lv);
                    _dto.StockArticle = _cacheDict[_dto.StockArticleId] as StockArticleDto;
                    // _useTrackings covers the case where the batch returned nothing, so those
                    // levels keep a null Tracking.
                    if(_dto.TrackingId > 0 && _useTrackings) {
                        _dto.Tracking = _trackings![_dto.TrackingId] as TrackingDto;
                    }
                    stockLevelsDto.Add(_dto);
                }
                if(stockLevelFilterDto.WithThresholds && !stockLevelFilterDto.WithoutDimensionDetail) {
                    List<IStockLevelDto>? _lowerLevels = null;
                    if(stockLevelFilterDto.OnlyBelowMinimalThreshold) {
                        _lowerLevels = new List<IStockLevelDto>();
                    }
                    // _sots is shared by every transform call of this request, the Plus
                    // placeholders included, so whatever the transform stores in it carries from
                    // one level to the next.
                    var _sots = new Dictionary<String, String>();
                    var _storageIds = new HashSet<Int32>(_level.Select(x => x.Location.StorageId));
                    // Thresholds are fetched only for storages that occur in the returned levels.
                    var _thresholds = GetStorageThresholds(stockLevelFilterDto.CompanyId, _storageIds);
                    if(_thresholds is not null && _thresholds.Any()) {
                        if(stockLevelFilterDto.StorageDetail) {
                            // With storage detail, each level is matched to the first threshold of
                            // its own article and storage; a level with no match still goes
                            // through the transform with a null threshold.
                            foreach(var _lv in stockLevelsDto) {
                                var _threshold = _thresholds.Where(x => x.StockArticleId == _lv.StockArticleId && x.StorageId == _lv.Location!.StorageId);
                                _transformStockLevelWithThreshold(_lv, _threshold is not null ? _threshold!.FirstOrDefault() : null, _sots, null, _lowerLevels);
                            }
                        } else {
                            Dictionary<(Int32, Double, Double), Double>? _offcutGroupDict = null;
                            // Without storage detail, only levels whose article has a MasterPlate
                            // threshold are transformed; other levels stay as mapped.
                            foreach(var _lv in stockLevelsDto) {
                                var _all = _thresholds.Where(x => x.StockArticleId == _lv.StockArticleId && x.StockArticle!.ArticleType == ArticleType.MasterPlate);
                                if(_all is not null && _all.Any()) {
                                    // The first MasterPlate threshold decides the storage and
                                    // location; when either is positive, a threshold bound to
                                    // exactly that place is used and the level skips the offcut
                                    // total.
                                    var _idAndStrId = (_all.First().StorageId, _all.First().LocationId);
                                    if(_idAndStrId.StorageId > 0 || _idAndStrId.LocationId > 0) {
                                        var _threshold = _thresholds.Where(x => x.StockArticleId == _lv.StockArticleId && x.StorageId == _idAndStrId.StorageId && x.LocationId == _idAndStrId.LocationId);
                                        if(_threshold is not null && _threshold.Any()) {
                                            _transformStockLevelWithThreshold(_lv, _threshold is not null ? _threshold!.FirstOrDefault() : null, _sots, null, _lowerLevels);
                                            continue;
                                        }
                                    }
                                    // Otherwise the level is measured against the summed
                                    // StockQuantity of all levels with StorageId -1 and the same
                                    // article, length and width, with a null width counted as 0.
                                    // For example, two such levels of 4 and 6 give a total of 10,
                                    // cached under the key so later levels of that size reuse it;
                                    // with no such level the total stays 0 and nothing is cached.
                                    var _key = (_lv.StockArticle!.Id, _lv.Length, _lv.Width.ToDouble(0));
                                    double _total = 0;
                                    if(_offcutGroupDict is null || !_offcutGroupDict.TryGetValue(_key, out _total)) {
                                        var _parent = stockLevelsDto.Where(x => x.StorageId == -1 && x.StockArticleId == _key.Id && x.Length == _key.Length && x.Width == _key.Item3);
                                        if(_parent is not null && _parent.Any()) {
                                            if(_offcutGroupDict is null) {
                                                _offcutGroupDict = new Dictionary<(int, double, double), double>();
                                            }
                                            _total = _parent.Sum(x => x.StockQuantity);
                                            _offcutGroupDict[_key] = _total;
                                        }
                                    }
                                    _transformStockLevelWithThreshold(_lv, _all is not null ? _all!.FirstOrDefault() : null, _sots, _total, _lowerLevels);
                                }
                            }
                        }
                        // Each Plus threshold whose article is in the resolved set yields a
                        // placeholder level with zero quantity, whether or not a real level
                        // exists. It gets a location only with storage detail, with StorageId and
                        // LocationId converted using a default of 0, and it is passed a null lower
                        // list.
                        var _tPlusses = _thresholds.Where(x => x.StockArticle!.ArticleType == ArticleType.Plus && _cacheDict.ContainsKey(x.StockArticleId));
                        if(_tPlusses is not null && _tPlusses.Any()) {
                            foreach(var _th in _tPlusses) {
                                var _ph = new StockLevelDto();
                                _ph.StockArticle = _cacheDict[_th.StockArticleId] as StockArticleDto;
                                _ph.Length = _th.Length;
                                _ph.Width = _th.Width;
                                if(stockLevelFilterDto.StorageDetail) {
                                    _ph.Location = new LocationDto { StorageId = _th.StorageId.ToInt32(0), Id = _th.LocationId.ToInt32(0), Name = _th.LocationName, Storage = new StorageDto { Id = _th.StorageId.ToInt32(0), Name = _th.StorageName } };
                                }
                                _transformStockLevelWithThreshold(_ph, _th, _sots, 0, null);
                                stockLevelsDto.Add(_ph);
                            }
                        }
                    }
                    // When OnlyBelowMinimalThreshold is set, the result becomes only what the
                    // transform calls put in _lowerLevels, so the Plus placeholders are never
                    // included, and an empty threshold list gives an empty result.
                    if(_lowerLevels is not null) {
                        stockLevelsDto = _lowerLevels;
                    }
                }
                // Collapses levels into one row per article, location and tracking, with
                // quantities turned into weights.
                if(stockLevelFilterDto.WithoutDimensionDetail) {
                    var _sum = new List<IStockLevelDto>();
                    var _weighs = StockArticleWeightMapper.ToDto.StockLevelDtoList(stockLevelsDto, true);
                    // The weight list is passed here before any summing, and the summing reads
                    // unitary weights from that list.
                    GetStockArticlesUnitaryWeight(_weighs);
                    foreach(var _lev in stockLevelsDto) {
                        var _a = false;
                        // Linear search over the rows built so far; the first row with the same
                        // article, location and tracking receives the weighted quantities.
                        foreach(var _s in _sum) {
                            if(_s.StockArticleId == _lev.StockArticleId && _s.LocationId == _lev.LocationId && _s.TrackingId == _lev.TrackingId) {
                                computeWeightsAndAddToSummed(_lev, _s, _weighs);
                                _a = true;
                                break;
                            }
                        }
                        if(!_a) {
                            // A new row is cloned from the first level of its group so article,
                            // location and tracking carry over. Dimensions, offcut and all
                            // quantities are then cleared so the group total starts from zero
                            // before this level's own weights are added.
                            var _aa = (IStockLevelDto)_lev.Clone();
                            _aa.Length = 0;
                            _aa.Width = 0;
                            _aa.PlateOffcut = null;
                            _aa.StockQuantity = 0;
                            _aa.OptionQuantity = 0;
                            _aa.BookedQuantity = 0;
                            _aa.AvailableQuantity = 0;
                            _aa.PurchReqQuantity = 0;
                            _aa.OrderedQuantity = 0;
                            computeWeightsAndAddToSummed(_lev, _aa, _weighs);
                            _sum.Add(_aa);
                        }
                    }
                    stockLevelsDto = _sum;
                }
            }
        }
        return stockLevelsDto;

        // Adds each quantity of one level, multiplied by its unitary weight, to the summed row.
        // The unitary weight is the offcut's own weight when positive, else the article weight
        // entry, else 0, in which case the level adds nothing. For example, StockQuantity 3 with
        // unitary weight 2.5 adds 7.5. Missing purchase-request and ordered quantities count as 0.
        void computeWeightsAndAddToSummed(IStockLevelDto stockLevelToCompute, IStockLevelDto summedStockLevel, List<IStockArticleWeightDto> stockArticleWeights) {
            var _weight = StockArticleWeightMapper.ToDto.GetStockArticleWeightDto(stockArticleWeights, stockLevelToCompute);
            Double _unitaryWeight = (stockLevelToCompute.PlateOffcut?.Weight > 0) ? stockLevelToCompute.PlateOffcut.Weight.Value : (_weight != null ? _weight.UnitaryWeight : 0);

            summedStockLevel.StockQuantity += stockLevelToCompute.StockQuantity * _unitaryWeight;
            summedStockLevel.AvailableQuantity += stockLevelToCompute.AvailableQuantity * _unitaryWeight;
            summedStockLevel.OptionQuantity += stockLevelToCompute.OptionQuantity * _unitaryWeight;
            summedStockLevel.BookedQuantity += stockLevelToCompute.BookedQuantity * _unitaryWeight;
            summedStockLevel.PurchReqQuantity = summedStockLevel.PurchReqQuantity + stockLevelToCompute.PurchReqQuantity.GetValueOrDefault() * _unitaryWeight;
            summedStockLevel.OrderedQuantity = summedStockLevel.OrderedQuantity + stockLevelToCompute.OrderedQuantity.GetValueOrDefault() * _unitaryWeight;
        }
    }

    /// <summary>
    /// Unlike GetStockLevels, this returns the repository rows mapped directly, with no article
    /// dictionary, tracking, threshold or summing step here.
    /// </summary>
    public List<IStockLevelDto> GetStockLevelsForAutoOutputFix(IStockLevelFilterDto stockLevelFilterDto) {
        var _filter = Mappers.Stock.StockLevelMapper.ToPoco.StockLevelFilterDto(stockLevelFilterDto);
        var _level = stockManagementRepository.GetStockLevelsForAutoOutputFix(_filter);
        return Mappers.Stock.StockLevelMapper.ToDto.StockLevelList(_level);
    }

    public Int32 GetAvailableQuantity(DateTime dateTime, Int32 profileId, Int32 materialId, Int32 treatmentId, Int32 trackingId, Int32 storageId, Int32 locationId, Double length, Double width, Int32 plateOffcutId, Int32 productId) {
        // A positive profile id is replaced by its equality profile before the check and the
        // query, so the check below tests the replaced id.
        if(profileId > 0) {
            profileId = this.baseInfoService.Value.GetEqualityProfileIdForStock(profileId);
        }
        // Profile and material must both be positive, or else productId must be; otherwise a
        // LogicException names the three parameters.
        if(profileId <= 0 || materialId <= 0) {
            if(productId <= 0) {
                throw new Objects.Exceptions.LogicException(ErrorCode.ParametersAreNotValid, null, nameof(profileId) + ", " + nameof(materialId) + " or " + nameof(productId));
            }
        }
        return stockManagementRepository.GetAvailableQuantity(dateTime, profileId, materialId, treatmentId, trackingId, storageId, locationId, length, width, plateOffcutId, productId);
    }
}
