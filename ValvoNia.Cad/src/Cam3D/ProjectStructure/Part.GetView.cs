/*
 * Supplies a part's cached view objects and the helpers that read and add its transformations. The
 * part view, structures view and toolings view are each created on first request, kept in a field,
 * and returned unchanged until a SetView or SetViewList call replaces them. The transformation
 * methods scan or extend ItemCam3D.PartData.Transformations and consider only groups whose PartId
 * equals this part's id. Adding requires ItemCam3D to be set and id to be above -1, while reading
 * only requires ItemCam3D.
 */
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml.Serialization;
using static ValvoNia.Cad.Cam3D.ProjectStructure.PartStructureView;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    /// <summary>
    /// 零件， <br />
    /// 内部包含 <seealso cref="PartContour"/>或<seealso cref="PartBrep"/> 子级零件，
    /// <br />
    /// U_BODY
    /// </summary>
    public sealed partial class Part : Cam3DList<ICam3DItem>, IEquatable<Part>, ICam3DItemView<PartView>, ICam3DListView<PartStructuresView, PartStructureView>,ICam3DListView<PartToolingsView,PartToolingView>
    {
        #region 视图
        /// <summary>
        /// Creates the part view on the first call and caches it, so every later call returns the
        /// same instance.
        /// </summary>
        public PartView GetView()
        {
            if (view == null)
                view = new PartView(this);
            return view;
        }

        /// <summary>
        /// Replaces the cached view; passing null clears it, so the next GetView builds a fresh
        /// one.
        /// </summary>
        public void SetView(PartView view)
        {
            if (view != this.view)
                this.view = view;
        }

        /// <summary>
        /// This explicit interface implementation is reached only through an
        /// ICam3DListView&lt;PartStructuresView, PartStructureView&gt; reference; on first use it
        /// builds the view from GetPartStructures with an empty description.
        /// </summary>
        PartStructuresView ICam3DListView<PartStructuresView, PartStructureView>.GetView()
        {
            if (structuresView == null)
                structuresView = new PartStructuresView(GetPartStructures(), "");
            return structuresView;
        }

        /// <summary>
        /// The description is used only while the cached view is still null; if the view already
        /// exists, for example from the parameterless overload, the existing view is returned with
        /// its original description.
        /// </summary>
        PartStructuresView ICam3DListView<PartStructuresView, PartStructureView>.GetView(string description)
        {
            if (structuresView == null)
                structuresView = new PartStructuresView(GetPartStructures(), description);
            return structuresView;
        }

        /// <summary>
        /// The cast is needed because the explicit GetView cannot be called on the class directly;
        /// the list comes from the cached structures view.
        /// </summary>
        List<PartStructureView> ICam3DListView<PartStructuresView, PartStructureView>.GetViewList()
        {
            return ((ICam3DListView<PartStructuresView, PartStructureView>)this).GetView().GetViewList();
        }

        List<PartStructureView> ICam3DListView<PartStructuresView, PartStructureView>.GetViewList(string description)
        {
            return ((ICam3DListView<PartStructuresView, PartStructureView>)this).GetView(description).GetViewList();
        }
        void ICam3DListView<PartStructuresView, PartStructureView>.SetViewList(PartStructuresView view) { if (view != this.structuresView) this.structuresView = view; }
        /// <summary>
        /// Does nothing with the given item view, so only a whole-list replacement through
        /// SetViewList changes what is cached.
        /// </summary>
        void ICam3DListView<PartStructuresView, PartStructureView>.SetViewItem(PartStructureView view) { return; }

        /// <summary>
        /// Follows the same lazy pattern as the structures view, but is built from GetToolings and
        /// cached in toolingsView.
        /// </summary>
        PartToolingsView ICam3DListView<PartToolingsView, PartToolingView>.GetView()
        {
            if (toolingsView == null)
                toolingsView = new Toolings.PartToolingsView(GetToolings(), "");
            return toolingsView;
        }

        /// <summary>
        /// As with structures, the description takes effect only when the toolings view is first
        /// created.
        /// </summary>
        PartToolingsView ICam3DListView<PartToolingsView, PartToolingView>.GetView(string description)
        {
            if (toolingsView == null)
                toolingsView = new Toolings.PartToolingsView(GetToolings(),description);
            return toolingsView;
        }

        List<PartToolingView> ICam3DListView<PartToolingsView, PartToolingView>.GetViewList()
        {
            return ((ICam3DListView<PartToolingsView, PartToolingView>)this).GetView().GetViewList();
        }

        List<PartToolingView> ICam3DListView<PartToolingsView, PartToolingView>.GetViewList(string description)
        {
            return ((ICam3DListView<PartToolingsView, PartToolingView>)this).GetView(description).GetViewList();
        }
        void ICam3DListView<PartToolingsView, PartToolingView>.SetViewList(PartToolingsView view) { if (view != this.toolingsView) this.toolingsView = view; }
        /// <summary>
        /// Does nothing, like the structures counterpart, so only SetViewList changes the cached
        /// toolings view.
        /// </summary>
        void ICam3DListView<PartToolingsView, PartToolingView>.SetViewItem(PartToolingView view) { return; }

        #endregion

        #region 零件转换

        /// <summary>
        /// 新增象限变换
        /// </summary>
        /// <param name="quadrantType"></param>
        /// <returns></returns>
        public Cam3DItemQuadrant AddQuadrant(QuadrantType quadrantType)
        {
            // Both conditions must hold; otherwise no quadrant is created or added and null is
            // returned, so callers must check for null.
            if (ItemCam3D != null && id > -1)
            {
                var quadrant = new Cam3DItemQuadrant(quadrantType);
                AddTransformation(quadrant);
                return quadrant;
            }
            return null;
        }

        /// <summary>
        /// 获取 零件原点变换列表
        /// </summary>
        /// <returns></returns>
        public List<Cam3DItemOrigin> GetOrigins()
        {
            // Returns null when ItemCam3D is missing, but an empty list when it exists and no
            // origin matches; callers can tell these two cases apart.
            if (ItemCam3D != null)
            {
                var res = new List<Cam3DItemOrigin>();
                // Each entry of Transformations is a group tied to one part through PartId, and it
                // is enumerated for its individual transformations.
                foreach (var t in ItemCam3D.PartData.Transformations)
                {
                    if (t == null)
                        continue;
                    if (t.PartId != id)
                        continue;
                    if (t.Count <= 0)
                        continue;

                    // Results keep the stored order of groups and entries, which is what
                    // GetFirstOrigin and GetLastOrigin rely on for first and last.
                    foreach (var tr in t)
                        if (tr != null && tr.Type == TransformationType.Origin)
                            res.Add(tr as Cam3DItemOrigin);
                }
                return res;
            }
            return null;
        }

        /// <summary>
        ///  获取原点数据, <br></br>
        ///  目前零件变换种类少, 零件原点变换理想情况下应唯一<br></br>
        ///  返回值为零件的<paramref name="内部原点变换"/>的最后一个 <br></br>
        /// </summary>
        /// <returns></returns>
        public Cam3DItemOrigin GetOrigin()
        {
            // Example: if this part's groups hold origins A and then B, the result is B; with no
            // origins the result is null.
            if (ItemCam3D != null)
            {
                return GetLastOrigin();
            }
            return null;
        }

        /// <summary>
        /// 在原点列表中 获取第一个原点
        /// </summary>
        /// <returns></returns>
        public Cam3DItemOrigin GetFirstOrigin()
        {
            if (ItemCam3D != null)
            {
                var s = GetOrigins();
                if (s != null && s.Count > 0)
                    return s[0];
                return null;
            }
            return null;
        }

        /// <summary>
        /// 在原点列表中 获取最后一个原点
        /// </summary>
        /// <returns></returns>
        public Cam3DItemOrigin GetLastOrigin()
        {
            if (ItemCam3D != null)
            {
                var s = GetOrigins();
                if (s != null && s.Count > 0)
                    return s[s.Count - 1];
                return null;
            }
            return null;
        }

        /// <summary>
        /// 添加原点变换
        /// </summary>
        /// <param name="origin"></param>
        public void AddOrigin(Cam3DItemOrigin origin)
        {
            // This overload returns nothing, so a call rejected by the check is silently ignored.
            if (ItemCam3D != null && id > -1)
            {
                AddTransformation(origin);
            }
        }

        /// <summary>
        /// 添加原点变换 , 返回新建的原点变换
        /// </summary>
        /// <param name="originType"></param>
        /// <returns></returns>
        public Cam3DItemOrigin AddOrigin(OriginType originType)
        {
            if (ItemCam3D != null && id > -1)
            {
                var origin = new Cam3DItemOrigin(originType);
                AddTransformation(origin);
                return origin;
            }
            return null;
        }

        /// <summary>
        /// 获取 零件镜像翻转变换列表, U_MIRROR_FLIP
        /// </summary>
        /// <returns></returns>
        public List<Cam3DItemAxisFlip> GetAxisFlips()
        {
            if (ItemCam3D != null)
            {
                var res = new List<Cam3DItemAxisFlip>();
                // Uses the same filtering as GetOrigins, but keeps the Flip entries.
                foreach (var t in ItemCam3D.PartData.Transformations)
                {
                    if (t == null)
                        continue;
                    if (t.PartId != id)
                        continue;
                    if (t.Count <= 0)
                        continue;

                    foreach (var tr in t)
                        if (tr != null && tr.Type == TransformationType.Flip)
                            res.Add(tr as Cam3DItemAxisFlip);
                }
                return res;
            }
            return null;
        }

        /// <summary>
        /// 判定指定轴向是否经过镜像翻转变换
        /// </summary>
        /// <param name="axis"></param>
        /// <returns></returns>
        public bool GetAxisFlip(Vector3D axis)
        {
            // Returns false when ItemCam3D is null, when no flips exist, or when the axis is not
            // colinear with any world axis.
            if (ItemCam3D != null)
            {
                var list = GetAxisFlips();
                if (list != null)
                {
                    if (list.Count <= 0)
                        return false;
                    bool flip = false;
                    // The flags of all flips are combined with OR rather than toggled, so two
                    // flips that both set AxisX still report true for the X axis instead of
                    // cancelling out.
                    foreach (var l in list)
                    {
                        // Colinearity is tested with a tolerance of 0.001, checking X first, then
                        // Y, then Z. For example, axis (0,0,1) with flips {AxisZ=false} and
                        // {AxisZ=true} yields true.
                        if (Vector3D.AreColinear(axis, Vector3D.AxisX, 0.001))
                            flip |= l.AxisX;
                        else if (Vector3D.AreColinear(axis, Vector3D.AxisY, 0.001))
                            flip |= l.AxisY;
                        else if (Vector3D.AreColinear(axis, Vector3D.AxisZ, 0.001))
                            flip |= l.AxisZ;
                    }
                    return flip;
                }
            }
            return false;
        }

        /// <summary>
        /// 在镜像翻转变换列表中 获取第一个镜像翻转变换
        /// </summary>
        /// <returns></returns>
        public Cam3DItemAxisFlip GetFirstAxisFlip()
        {
            // Returns null both when ItemCam3D is missing and when the part has no flips.
            if (ItemCam3D != null)
            {
                var s = GetAxisFlips();
                if (s != null && s.Count > 0)
                    return s[0];
            }
            return null;
        }

        /// <summary>
        /// 在镜像翻转变换列表中 获取最后一个镜像翻转变换
        /// </summary>
        /// <returns></returns>
        public Cam3DItemAxisFlip GetLastAxisFlip()
        {
            if (ItemCam3D != null)
            {
                var s = GetAxisFlips();
                if (s != null && s.Count>0)
                    return s[s.Count-1];
            }
            return null;
        }

        /// <summary>
        /// 添加轴向镜像翻转变换
        /// </summary>
        /// <param name="flip"></param>
        public void AddAxisFlip(Cam3DItemAxisFlip flip)
        {
            if (ItemCam3D != null && id > -1)
            {
                AddTransformation(flip);
            }
        }

        /// <summary>
        /// 添加轴向镜像翻转变换 , 返回新建的轴向镜像翻转变换
        /// </summary>
        /// <param name="axisX"></param>
        /// <param name="axisY"></param>
        /// <param name="axisZ"></param>
        /// <returns></returns>
        public Cam3DItemAxisFlip AddAxisFlip(bool axisX, bool axisY, bool axisZ) 
        {
            // The flip is only constructed and returned once the checks pass; otherwise nothing is
            // created and the result is null.
            if (ItemCam3D != null && id > -1)
            {
                var flip = new Cam3DItemAxisFlip(axisX, axisY, axisZ);
                AddTransformation(flip);
                return flip;
            }
            return null;
        }
        #endregion
    }
}
