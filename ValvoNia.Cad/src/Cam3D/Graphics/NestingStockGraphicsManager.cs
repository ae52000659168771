/*
 * Builds the display object for a nesting stock from the stock profile item it references.
 * GetGraphicsObject finds that item by ProfileItemId and stores it in a field that
 * GetGraphicsEntity reads, so GetGraphicsEntity returns null until GetGraphicsObject has found the
 * item. GetGraphicsEntity copies the item's graphics and retags them for the nesting stock.
 * GetGraphicsObject then appends an error graphics item when the copied entity carries an error.
 */
namespace ValvoNia.Cad.Cam3D.Graphics {
	internal sealed class NestingStockGraphicsManager : GraphicsManager {
		private Optimizing.NestingStock _nestingStock;
		private ProfileItems.StockProfileItem _stockProfileItem;
		private Jalvavel.Graphics.ProfileItemObject _graphicsObject;
		private Jalvavel.Graphics.NestingStockObject _nestingStockObject;
		private Jalvavel.Graphics.StockProfileItemGraphics _stockProfileItemGraphics;

		internal NestingStockGraphicsManager( ValvoNia.Cad.Cam3D.Optimizing.NestingStock stock ) {
			_nestingStock = stock;
		}

		internal override Jalvavel.Graphics.GraphicsObject GetGraphicsObject() {
			if ( _nestingStock != null ) {
				if ( _nestingStock.ItemCam3D != null ) {
					// GetGraphicsEntity, called next, depends on this field. If the lookup fails,
					// this method returns null.
					_stockProfileItem = _nestingStock.ItemCam3D.ProfileItems.StockProfileItems.GetItemById( _nestingStock.ProfileItemId );
					if ( _stockProfileItem != null ) {
						_nestingStockObject = new Jalvavel.Graphics.NestingStockObject( GetGraphicsEntity() as Jalvavel.Graphics.StockProfileItemGraphics );
						if ( _nestingStockObject.StockProfileItem != null ) {
							if ( _nestingStockObject.StockProfileItem.ErrorType == Jalvavel.Graphics.EntityErrorType.None ) {
								// An entity that reports no error but lacks either the solid or
								// the mesh is set to EmptyGraphics, so getErrorGraphicsItem gives
								// it an error item.
								if ( _nestingStockObject.StockProfileItem.FastProfileItemSolid == null || _nestingStockObject.StockProfileItem.Mesh == null )
									_nestingStockObject.StockProfileItem.ErrorType = Jalvavel.Graphics.EntityErrorType.EmptyGraphics;
							}
						}
						// This is null when the error type is None, so an entity without errors
						// gets no extra item.
						Jalvavel.Graphics.GraphicsItem errorGraphicsItem = getErrorGraphicsItem();
						if ( errorGraphicsItem != null )
							_nestingStockObject.StockProfileItem.AddItem( errorGraphicsItem );
						return _nestingStockObject;
					}
				}
			}
			return null;
		}

		internal override Jalvavel.Graphics.EntityGraphics GetGraphicsEntity() {
			if ( _nestingStock != null ) {
				if ( _stockProfileItem != null ) {
					// A new container is made on each call. If there is no graphics object or no
					// ProfileItem, it is returned empty with its default error type.
					_stockProfileItemGraphics = new Jalvavel.Graphics.StockProfileItemGraphics();
					_graphicsObject = _stockProfileItem.GetGraphics( false );
					if ( _graphicsObject != null ) {
						if ( _graphicsObject.ProfileItem != null ) {
							if ( _graphicsObject.ProfileItem.ErrorType == Jalvavel.Graphics.EntityErrorType.None ) {
								foreach ( Jalvavel.Graphics.GraphicsType graphicsType in _graphicsObject.ProfileItem.GraphicsItems.Keys ) {
									// Each item is cloned before its ItemData is rewritten, so the
									// profile item's own graphics keep their original type and Id.
									Jalvavel.Graphics.GraphicsItem graphicsItem = (Jalvavel.Graphics.GraphicsItem)_graphicsObject.ProfileItem.GraphicsItems[ graphicsType ].Clone();
									Jalvavel.Graphics.GraphicsData.GraphicsData graphicsData = graphicsItem.GetGraphicsData();
									if ( graphicsData.ItemData != null ) {
										graphicsData.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.NestingStock;
										graphicsData.ItemData.EntityType = Jalvavel.Graphics.EntityType.StockProfileItem;
										graphicsData.ItemData.Id = _nestingStock.Id;
									}
									_stockProfileItemGraphics.AddItem( graphicsItem );
								}
							} else {
								// A profile item with an error gives no graphics items, only its
								// error type and details.
								_stockProfileItemGraphics.ErrorType = _graphicsObject.ProfileItem.ErrorType;
								_stockProfileItemGraphics.ErrorDetails = _graphicsObject.ProfileItem.ErrorDetails;
							}
						}
					}
					return _stockProfileItemGraphics;
				}
			}
			return null;
		}

		private Jalvavel.Graphics.GraphicsItem getErrorGraphicsItem() {
			Jalvavel.Graphics.GraphicsItem errorGraphicsItem = null;
			Jalvavel.Graphics.GraphicsData.ErrorData graphicsData = null;

			if ( _nestingStockObject != null ) {
				if ( _nestingStockObject.StockProfileItem != null ) {
					if ( _nestingStockObject.StockProfileItem.ErrorType != Jalvavel.Graphics.EntityErrorType.None ) {
						errorGraphicsItem = new Jalvavel.Graphics.GraphicsItem( Jalvavel.Graphics.GraphicsType.ProfileItemError );
						graphicsData = new Jalvavel.Graphics.GraphicsData.ErrorData( _nestingStockObject.StockProfileItem.ErrorType, _nestingStockObject.StockProfileItem.ErrorDetails );
						if ( graphicsData != null ) {
							// When SetGraphicsData returns false, the method returns null and the
							// caller adds nothing.
							if ( errorGraphicsItem.SetGraphicsData( graphicsData ) == true )
								return errorGraphicsItem;
						}
					}
				}
			}
			return null;
		}
	}
}
