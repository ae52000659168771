using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Array;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using Jalvavel.Graphics.Items;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class BarNestingPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        /// <summary>
        /// Shows the start of a partial preview: loads the model's solids, finds the first cutting
        /// with no parent, then loads that cutting and its child cuttings. Each step returns as
        /// soon as cancellation is seen, so later steps never run on partly built collections.
        /// </summary>
        protected override void RunStartPartialModeling()
        {
            // -1 means no root cutting was found; the root-loading block is then skipped.
            int _cuttingDoneId = -1;
            SetProgressBarText(Traduction.TradWord("Loading Solid..."));
            if (RefreshProgressBar() is true)
            {
                if (viewport is null is false)
                {
                    // loading items
                    LoadSolidCollectionData();
                    if (IsCanceled())
                    {
                        return;
                    }

                    // searching root
                    if (_cuttingItems is null is false)
                    {
                        // Takes the first key in dictionary enumeration order whose cutting has
                        // ParentCuttingId -1. If several roots exist, only that one is loaded.
                        foreach (int _id in _cuttingItems.Keys)
                        {
                            if (_cuttingItems[_id] is null is false)
                            {
                                // The cast throws if an entry in _cuttingItems is not a CuttingItem.
                                if (((CuttingItem)_cuttingItems[_id]).ParentCuttingId is -1)
                                {
                                    _cuttingDoneId = _id;
                                    break;
                                }
                            }
                        }
                    }

                    // loading root
                    if (_cuttingDoneId > -1)
                    {
                        GetPartialStartModelSolidCollection(_cuttingDoneId);
                        if (IsCanceled())
                        {
                            return;
                        }
                        ProcessSolidsData(_cuttingDoneId);
                        if (IsCanceled())
                        {
                            return;
                        }
                    }

                    // The result is ignored here; the call only gives cancellation a final check.
                    IsCanceled();
                }
            }
        }

        /// <summary>
        /// Shows the end of a partial preview. It runs adi and adj once, then the six per-cutting
        /// steps for every key in _parts in a fixed order, and adh only after every cutting has been
        /// processed without cancellation.
        /// </summary>
        protected override void RunEndPartialModeling()
        {
            if (RefreshProgressBar() is true)
            {
                if (viewport is null is false)
                {
                    if (_stock is null is false)
                    {
                        // loading items
                        adi();
                        if (IsCanceled())
                        {
                            return;
                        }
                        adj();
                        if (IsCanceled())
                        {
                            return;
                        }

                        // loading items with partial item
                        if (_parts is null is false)
                        {
                            // build version
                            List<int> _cuttingId = new List<int>();
                            // An empty _parts returns before adh, so adh runs only when at least one
                            // cutting was processed.
                            if (_parts.Count <= 0)
                            {
                                return;
                            }
                            // The keys are copied into a list first so the loop below does not
                            // enumerate _parts itself while the per-cutting steps run.
                            foreach (int _id in _parts.Keys)
                            {
                                _cuttingId.Add(_id);
                            }

                            foreach (int _id in _cuttingId)
                            {
                                ade(_id);
                                if (IsCanceled())
                                {
                                    return;
                                }

                                jalnevia(_id);
                                if (IsCanceled())
                                {
                                    return;
                                }

                                adg(_id);
                                if (IsCanceled())
                                {
                                    return;
                                }

                                evvetia(_id);
                                if (IsCanceled())
                                {
                                    return;
                                }

                                LoadPartEntities(_id);
                                if (IsCanceled())
                                {
                                    return;
                                }

                                adb(_id);
                                if (IsCanceled())
                                {
                                    return;
                                }
                            }

                            adh();
                        }
                    }
                }              
            }
        }
        /// <summary>
        /// Rebuilds _stock from _beamStockSolidCollectionData.Solids. It keeps only the first solid made from each SolidData,
        /// placed by _stockMatrix and coloured by its element data.
        /// </summary>
        private void LoadSolidCollectionData()
        {
            Solid _solidf = default;
            if (_beamStockSolidCollectionData is null is false)
            {
                if (_beamStockSolidCollectionData.Solids is null is false)
                {
                    // A new list replaces any earlier _stock, so running this again does not add the
                    // solids twice.
                    _stock = new List<Solid> { };
                    foreach (SolidData _sd in _beamStockSolidCollectionData.Solids)
                    {
                        List<Solid> _solid = _sd.Solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                        if (_solid is null is false)
                        {
                            if (_solid.Count > 0)
                            {
                                // Any further solids returned for the same SolidData are dropped.
                                _solidf = _solid[0];
                                if (_solidf is null is false)
                                {
                                    if (_stockMatrix is null is false)
                                    {
                                        // The transform is built from all values of _stockMatrix, so _stockMatrix
                                        // must hold as many values as Transformation expects for a
                                        // matrix.
                                        _solidf.TransformBy(new Transformation(_stockMatrix.ToArray()));
                                    }
                                    if (_sd.ElementData.Color != Color.Empty)
                                    {
                                        _solidf.ColorMethod = colorMethodType.byEntity;
                                        _solidf.Color = _sd.ElementData.Color;
                                        // Without cuttings, every coloured solid is drawn grey,
                                        // which overrides its element colour.
                                        if (_cuttingItems is null || _cuttingItems.Count is 0)
                                        { 
                                            _solidf.Color = Color.Gray; 
                                        }
                                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency is true)
                                        {
                                            // Alpha 127 of 255 makes the solid about half
                                            // transparent. Solids whose element colour is
                                            // Color.Empty skip this block and keep their default
                                            // colour with no transparency.
                                            _solidf.Color = Color.FromArgb(127, _solidf.Color);
                                        }
                                    }

                                    _stock.Add(_solidf);
                                }
                            }
                        }

                    }
                    UpdateProgressBar();
                }
            }
        }

        /// <summary>
        /// Loads the solids of one cutting into _mainBars and gives _bars its own clones of them. It then
        /// recurses into every cutting whose parent is this one, so child cuttings are loaded depth
        /// first.
        /// </summary>
        private void GetPartialStartModelSolidCollection(int cuttingId)
        {
            if (_cornerSolidCollection is null is false && cuttingId > -1)
            {
                if (_mainBars is null is true)
                {
                    _mainBars = new Dictionary<int, List<Solid>>();
                }
                if (IsCanceled())
                {
                    return;
                }

                PrepareMaterialSolidCollection(cuttingId);
                if (IsCanceled())
                {
                    return;
                }

                if (_mainBars.ContainsKey(cuttingId) is true)
                {
                    if (_mainBars[cuttingId] is null is false)
                    {
                        Solid3DSubtract(cuttingId);
                        if (IsCanceled())
                        {
                            return;
                        }

                        Solid3DTransform(cuttingId);
                        if (IsCanceled())
                        {
                            return;
                        }

                        // display transparent begin detailed cutting
                        CuttingItemData _cuttingBeginDetailed = _cuttingItems[cuttingId];
                        // Only the root cutting runs acs and resets _cutScraps and _macroScraps.
                        if (_cuttingBeginDetailed is null is false && ((CuttingItem)_cuttingBeginDetailed).ParentCuttingId is -1)
                        {
                            Solid3DCheckAlert(cuttingId);
                            if (IsCanceled())
                            {
                                return;
                            }
                            _cutScraps = new List<Solid> { };
                            _macroScraps = new List<Solid> { };
                        }

                        if (_bars is null is true)
                        {
                            _bars = new Dictionary<int, List<Solid>>();
                        }
                        // Clones are made only the first time a cutting is seen, so later edits to
                        // _bars do not change the solids in _mainBars.
                        if (_bars.ContainsKey(cuttingId) is false)
                        {
                            _bars.Add(cuttingId, new List<Solid> { });
                            foreach (Solid _solid in _mainBars[cuttingId])
                            {
                                _bars[cuttingId].Add(_solid.Clone() as Solid);
                            }
                        }

                        // transparent all
                        foreach (Solid _solid in _bars[cuttingId])
                        {
                            // These assignments write back the values they read and leave the
                            // solid unchanged.
                            _solid.ColorMethod = _solid.ColorMethod;
                            _solid.Color = _solid.Color;
                        }

                            // solid transparent
                            foreach (int _id in _cuttingItems.Keys)
                            {
                                if (_id != cuttingId)
                                {
                                    CuttingItemData _cuttingPartial = _cuttingItems[_id];
                                    // Recursion stops only at cuttings that have no children. If
                                    // the parent links form a cycle, this call never ends.
                                    if (((CuttingItem)_cuttingPartial).ParentCuttingId > -1 && ((CuttingItem)_cuttingPartial).ParentCuttingId == cuttingId)
                                    {
                                        GetPartialStartModelSolidCollection(_id);
                                    }
                                }
                                if (IsCanceled())
                                {
                                    return;
                                }
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the solids of every SolidData for one cutting to _mainBars. Unlike
        /// LoadSolidCollectionData, it keeps all the solids returned, not just the first.
        /// </summary>
        private void PrepareMaterialSolidCollection(int cuttingId)
        {
            if (cuttingId > -1)
            {
                if (_cornerSolidCollection.ContainsKey(cuttingId) is true)
                {
                    if (_cornerSolidCollection[cuttingId] is null is false)
                    {
                        if (_cornerSolidCollection[cuttingId] is null is false)
                        {
                            foreach (SolidData _sd in _cornerSolidCollection[cuttingId].Solids)
                            {
                                List<Solid> _solid = _sd.Solid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
                                if (_solid is null is false && _solid.Count > 0)
                                {
                                    if (_mainBars.ContainsKey(cuttingId) is false)
                                    {
                                        // The list is created only when there is at least one
                                        // solid, so a cutting with none gets no _mainBars entry, and
                                        // GetPartialStartModelSolidCollection then skips it.
                                        _mainBars.Add(cuttingId, new List<Solid> { });
                                    }
                                    _mainBars[cuttingId].AddRange(_solid);

                                    // A false return from the progress update stops processing the
                                    // remaining SolidData. The solids already added are kept, but
                                    // the colour of this SolidData is not applied.
                                    if (UpdateProgressBar() is false)
                                    {
                                        break;
                                    }

                                    if (_mainBars[cuttingId] is null is false)
                                    {
                                        if (_sd.ElementData.Color != Color.Empty)
                                        {
                                            // Only the solids just added for this SolidData are
                                            // recoloured, so each keeps its own element colour.
                                            foreach (Solid _s in _solid)
                                            {
                                                _s.ColorMethod = colorMethodType.byEntity;
                                                _s.Color = _sd.ElementData.Color;

                                                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency is true)
                                                {
                                                    _s.Color = Color.FromArgb(127, _s.Color);
                                                }
                                            }
                                        }
                                    }
                                    if (IsCanceled())
                                    {
                                        return;
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }
    }
}
