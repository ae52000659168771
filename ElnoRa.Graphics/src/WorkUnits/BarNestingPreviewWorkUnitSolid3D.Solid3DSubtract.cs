/*
 * Cuts, places and checks the bar solids that are stored in _mainBars under a cutting number.
 * Solid3DSubtract cuts the extruded solids of _endCutStockSolidCollections out of each bar solid.
 * Solid3DTransform rotates each bar solid by _stockMatrix, moves it to zero X and then applies the
 * cutting item's matrix. Solid3DCheckAlert subtracts the bar solids from the _stock solids,
 * collects the pieces in _remains and colours each piece as overhang or cut. All three methods
 * change the shared solids in place and stop early on IsCanceled or on a false UpdateProgressBar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot.Control;
using ValvoNia.Cad.Geometry.Array;
using devDept.Eyeshot.Entities;
using Matrix = ValvoNia.Cad.Geometry.Array.Matrix;
using devDept.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using CadTransformation = ValvoNia.Cad.Geometry.Transformation;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;


namespace ElnoRa.Graphics.WorkUnits;

/// <summary>
/// ワークユニット バーネスティング プレビュー
/// </summary>
public partial class BarNestingPreviewWorkUnitSolid3D: PreviewWorkUnit3D
{
    #region メソッド

    /// <summary>
    /// new! 取り出しソリッドを切り出しアイテムで減算する
    /// </summary>
    /// <param name="no">切り出しNo</param>
    private void Solid3DSubtract(int no)
    {
        #region 事前チェック

        // Negative numbers, missing bars and missing collections end the method without changes.
        if(no <= -1)
            return;
        if(!_mainBars.ContainsKey(no) ||
           _mainBars[no] == null)
            return;
        if(_endCutStockSolidCollections == null ||
           !_endCutStockSolidCollections.ContainsKey(no))
            return;

        var solidCollectionData = _endCutStockSolidCollections[no];
        if(solidCollectionData == null)
            return;

        #endregion


        Solid solid = null;
        int index = 0;


        //// ------------------------------
        //// 切り出しアイテム減算
        //// ------------------------------
        foreach(var subtractingSolidData in solidCollectionData.Solids)
        {
            // Only extruded solids that have element data are subtracted. Other entries still
            // count one progress step at the bottom of the loop.
            if(subtractingSolidData.Solid != null &&
               subtractingSolidData.ElementData != null &&
               subtractingSolidData.Solid is ExtrudedSolid)
            {
                // The extrusion is turned into 3D solids at the viewport's Eyeshot tolerance. One
                // item can give several solids, and each one is subtracted.
                var subtractingSolid3DList = ((ExtrudedSolid)subtractingSolidData.Solid).GetSolids3D(
                    viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance,
                    null);

                if(subtractingSolid3DList != null &&
                   subtractingSolid3DList.Count > 0)
                {
                    // Every bar solid gets every piece of the current item subtracted in turn.
                    for(index = 0; index < _mainBars[no].Count; index++)
                    {
                        solid = _mainBars[no][index];

                        foreach(var subtractingSolid in subtractingSolid3DList)
                        {
                            var resultSolid = EyeshotHelper.GetSolidByRemove(
                                solid,
                                subtractingSolid,
                                false);

                            if(resultSolid != null)
                            {
                                resultSolid.Color = subtractingSolidData.ElementData.Color;

                                // The result is written back and carried forward, so the next
                                // piece cuts the solid that was already cut. When the result is
                                // null, the bar keeps its previous solid and the next piece is
                                // tried on that. The colour follows the last item that cut
                                // successfully.
                                _mainBars[no][index] = resultSolid;
                                solid = resultSolid;
                            }


                            // Cancelling between subtractions keeps the cuts already written to
                            // _mainBars.
                            if(IsCanceled())
                                return;
                        }
                    }
                }
            }


            // Progress advances once per collection entry, and a false return stops the remaining
            // subtractions.
            if(UpdateProgressBar() == false)
                return;
        }
    }

    /// <summary>
    /// new! 取り出しソリッドを位置合わせする
    /// </summary>
    /// <param name="no">切り出しNo</param>
    private void Solid3DTransform(int no)
    {
        #region 事前チェック

        if(no <= -1)
            return;
        if(!_mainBars.ContainsKey(no) ||
           _mainBars[no] == null)
            return;
        if(_mainBars[no] == null || 
           _mainBars[no].Count <= 0)
            return;

        #endregion


        Transformation3D transformation3D = null;


        #region 取り出しソリッドを位置合わせする

        foreach(var resultSolid in _mainBars[no])
        {
            // The same cutting item matrix is looked up for every solid of this number, so all the
            // bar solids move together.
            var cuttingItemData = _cuttingItems[no];
            if(cuttingItemData == null || 
               cuttingItemData.CuttingItemMatrix == null)
                continue;

            if(_stockMatrix != null)
            {
                // Built again for each solid from the same _stockMatrix, so every solid gets the same
                // rotation.
                transformation3D = new(_stockMatrix);

                resultSolid.TransformBy(new(((CadTransformation)transformation3D.Rotation).Matrix.ToArray()));
                // The shift uses the box after the rotation, so the left edge lands on X = 0. For
                // example, a BoxMin.X of 250 gives a translation of -250.
                resultSolid.TransformBy(new Translation(-1 * resultSolid.BoxMin.X, 0, 0));
            }

            // Applied even when _stockMatrix is null, so the solid is then placed without the rotation and
            // the zero-X shift.
            resultSolid.TransformBy(new(cuttingItemData.CuttingItemMatrix.ToArray()));


            if(IsCanceled())
                return;
        }

        #endregion
    }

    /// <summary>
    /// new! 取り出しソリッドのはみ出しチェックする
    /// </summary>
    /// <param name="no">切り出しNo</param>
    private void Solid3DCheckAlert(int no)
    {
        #region 事前チェック

        if(no <= -1)
            return;
        if(!_mainBars.ContainsKey(no) ||
           _mainBars[no] == null)
            return;
        if(_mainBars[no] == null ||
           _mainBars[no].Count <= 0)
            return;
        if(_stock == null ||
           _stock.Count <= 0)
            return;

        #endregion


        #region 取り出しソリッドのはみ出しチェックする

        #region はみ出しソリッド生成

        bool isCreatedSolids = false;

        #region 取り出しソリッドをはみ出し減算用ソリッドで減算して、新しいソリッドを生成

        // _remains is replaced on each call, so only the pieces from this number are coloured
        // below.
        _remains = new();

        // 減算元ソリッドリスト
        foreach(var subtractingSolid in _mainBars[no])
        {
            // 減算対象ソリッド (減算用ソリッドリストの各要素はすべて同じはみ出し用ソリッド)
            foreach(var subtractedSolid in _stock)
            {
                // Each stock solid is intersected with the current bar solid to find out whether
                // they overlap at all.
                var intersectionSolids = Solid.Intersection(
                   subtractedSolid,
                   subtractingSolid);

                #region はみ出しなし判定

                // A null intersection calls AddSubtractedSolidList and leaves both loops through
                // the flag. Pieces already in _remains are kept.
                if(intersectionSolids == null)
                {
                    AddSubtractedSolidList(no);
                    isCreatedSolids = true;

                    break;
                }

                #endregion

                #region  あり判定

                /*
                 * 分割で切り出しアイテムの部分の取り出しに対して、減算する。
                 * 減算できたら、減算後のソリッドを採用する。
                 */

                if(intersectionSolids != null && intersectionSolids.Length > 0)
                {
                    #region 減算

                    // The bar solid is removed from the stock solid. The pieces that are left are
                    // the parts of the stock outside this bar.
                    var solids = EyeshotHelper.GetSolidsByRemove(
                       subtractedSolid,
                       subtractingSolid,
                       false);
                    if(solids != null && solids.Length > 0)
                    {
                        #region キャンセル判定

                        if(IsCanceled())
                            return;

                        #endregion

                        _remains.AddRange(solids);


                        #region キャンセル判定

                        if(IsCanceled())
                            return;

                        #endregion
                    }

                    #endregion
                }

                #endregion
            }

            // This stops the outer loop after a null intersection has already been handled.
            if(isCreatedSolids)
                break;
        }

        #endregion

        #endregion


        #region はみ出しソリッド重ねて表示する

        foreach(var solid in _remains)
        {
            if(solid != null)
            {
                #region ブーリアンデータ取得

                BooleanData booleanData = null;

                double alertBoundingBoxX =
                    (Math.Round(solid.BoxMin.X, 6));

                var resultSolids = _mainBars[no];

                #region 該当箇所のリザルトソリッドが取り出されたかどうか判定

                // Positions are rounded to 6 decimals so that tiny float differences don't change
                // the result. For example, a piece at BoxMin.X -12.5 is left of bars starting at 0
                // and uses _unionData. A piece at 0.0000004 rounds to 0, which is not less than 0,
                // so it uses _differenceData.
                if(alertBoundingBoxX <
                    Math.Round(resultSolids.Min(s => s.BoxMin.X), 6))
                {
                    #region はみ出しアイテム

                    booleanData = _unionData;

                    #endregion
                }
                else
                {
                    #region 切り出しアイテム

                    booleanData = _differenceData;

                    #endregion
                }

                #endregion

                #endregion


                #region 色の設定

                // When the colour is empty, the piece keeps its own colour method and colour.
                if(booleanData != null &&
                   booleanData.ElementData.Color != Color.Empty)
                {
                    solid.ColorMethod = colorMethodType.byEntity;
                    solid.Color = booleanData.ElementData.Color;


                    #region メッシュの透明度処理

                    if(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                    {
                        // An alpha of 127 out of 255 makes the piece about half transparent, so
                        // the bar behind it stays visible.
                        solid.Color = Color.FromArgb(127, solid.Color);
                    }

                    #endregion
                }

                #endregion
            }


            // Progress advances once for each piece in _remains, and a false return stops the
            // colouring of the remaining pieces.
            if(UpdateProgressBar() == false)
                return;
        }

        #endregion

        #endregion
    }

    #endregion
}
