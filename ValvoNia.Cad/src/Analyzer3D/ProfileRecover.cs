/*
 * Recognises a structural section type from a solid's faces, measured against a Frame whose NormXY
 * and NormZX normals define two section planes. RunProfileRecovery runs a fixed sequence. It
 * measures the box of a rotated copy of the solid, then sorts planar faces by which frame plane
 * they are parallel to and keeps the ones farthest from the frame centre. Next it removes
 * validators whose preconditions fail, and on a perpendicular frame it builds intersection data on
 * three parallel tasks. Validators are built in the constructor with a reference to this object,
 * which exposes that state through its properties, and they are run last. A shared cancel flag is
 * polled inside every loop, so CancelAnalysis can stop the sequence between steps or in the middle
 * of one.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Cam3D.BaseData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ProfileVector = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;

namespace ValvoNia.Cad.Analyzer3D
{
    public class ProfileRecover
    {
        private Frame _frame;

        private ProfileAnalyzer _profileAnalyzer;

        private PositionAnalyzer _positionAnalyzer;

        /// <summary>
        /// Indices into ProfileAnalyzer.Surfaces of planar faces whose normal is parallel or
        /// opposite to the frame's NormXY; filled by GetModels.
        /// </summary>
        private List<int> _surfacesXY;

        /// <summary>
        /// Indices of planar faces whose normal is parallel or opposite to the frame's NormZX; a
        /// face already placed in _surfacesXY is never added here.
        /// </summary>
        private List<int> _surfacesXZ;

        /// <summary>
        /// Subset of _surfacesXY lying farthest from the frame centre, with faces whose distances
        /// differ by less than Options.Precision kept together.
        /// </summary>
        private List<int> _maxXY;

        private List<int> _maxXZ;

        private ProfileAnalyzerOptions _options;

        private Size3D _orientedBox;

        /// <summary>
        /// Distance from the frame centre of the first face kept in _maxXY; it is not reset per
        /// run, so it keeps its previous value (0 by default) when _surfacesXY is empty.
        /// </summary>
        private double _distanceWithMaxXY;

        private double _distanceWithMaxXZ;

        /// <summary>
        /// Per probe-line position, the intersection points counted by
        /// FindXAxisPlanesIntersections; null until that method runs.
        /// </summary>
        private Dictionary<IntersectionPosition, int> _nbXAxisIntersections;

        /// <summary>
        /// Distinct normals of the _maxXY faces cut by the middle plane through the frame centre
        /// with the ZX plane's normal.
        /// </summary>
        private List<Vector3D> _xZIntersectionList;

        private List<Vector3D> _xYIntersectionList;

        private bool _isFramePerpendicular;

        /// <summary>
        /// Polled by every loop; set by CancelAnalysis and cleared only at the start of
        /// RunProfileRecovery.
        /// </summary>
        private bool _cancel;

        /// <summary>
        /// Keyed by section type; entries removed by CheckProfileRequirements stay removed for the
        /// rest of this instance's life.
        /// </summary>
        private Dictionary<Cam3D.SectionType, ProfileValidator> _validators;

        public ProfileAnalyzerOptions Options
        {
            get { return _options; }
        }

        public ProfileAnalyzer ProfileAnalyzer
        {
            get { return _profileAnalyzer; }
        }

        public PositionAnalyzer PositionAnalyzer
        {
            get { return _positionAnalyzer; }
            set { _positionAnalyzer = value; }
        }

        public Frame Frame
        {
            get { return _frame; }
        }

        public List<int> SurfacesXY
        {
            get { return _surfacesXY; }
        }

        public List<int> SurfacesXZ
        {
            get { return _surfacesXZ; }
        }

        public List<int> MaxXY
        {
            get { return _maxXY; }
        }

        public List<int> MaxXZ
        {
            get { return _maxXZ; }
        }

        public Dictionary<Cam3D.SectionType, ProfileValidator> Validators
        {
            get { return _validators; }
        }

        /// <summary>
        /// Sums only the planar and cylindrical index lists of the analyzer.
        /// </summary>
        public int TotalFaceNumber
        {
            get { return _profileAnalyzer.PlanarSurfaces.Count + _profileAnalyzer.CylindricalSurfaces.Count; }
        }

        public double DistWithMaxXY
        {
            get { return _distanceWithMaxXY; }
        }

        public double DistWithMaxXZ
        {
            get { return _distanceWithMaxXZ; }
        }

        public Size3D OrientedBox
        {
            get { return _orientedBox; }
        }

        internal Dictionary<IntersectionPosition, int> NbXAxisIntersections
        {
            get { return _nbXAxisIntersections; }
        }

        public List<Vector3D> XZIntersectionList
        {
            get { return _xZIntersectionList; }
        }

        public List<Vector3D> XYIntersectionList
        {
            get { return _xYIntersectionList; }
        }

        public bool IsFramePerpendicular
        {
            get { return _isFramePerpendicular; }
        }

        /// <summary>
        ///  检查是否已识别出剖面
        /// </summary>
        public bool FindProfile
        {
            // True once at least one validator has both terminated and reported Detected; false
            // while the dictionary is empty.
            get { return _validators != null && _validators.Values.Where(v => v.State == ValidatorState.Terminated && v.ResultType == ValidatorResult.Detected).Count() > 0; }
        }

        /// <summary>
        /// Offsets of the nine probe lines in FindXAxisPlanesIntersections: Center is unshifted,
        /// and the others are moved a quarter of the box extent along NormXY (Top/Bottom), along
        /// NormZX (Right/Left) or along both.
        /// </summary>
        internal enum IntersectionPosition
        {
            Center,
            Top,
            Bottom,
            Right,
            Left,
            TopLeft,
            BottomLeft,
            TopRight,
            BottomRight
        }

        /// <summary>
        /// Each of the eight validators receives this object, so it can reach the frame, face lists
        /// and intersection data held here.
        /// </summary>
        public ProfileRecover(ProfileAnalyzerOptions options, Frame frame, ProfileAnalyzer profileAnalyzer, PositionAnalyzer positionAnalyzer)
        {
            _options = options;
            // A null options argument is replaced by default options, so Options is never null
            // afterwards.
            if (options == null)
            {
                _options = new ProfileAnalyzerOptions();
            }

            _frame = frame;
            // The frame counts as perpendicular when the angle between the two normals is within
            // 0.001 radians of half pi or one and a half pi.
            double angle = Vector3D.AngleBetween(_frame.NormXY, _frame.NormZX);
            if (Math.Abs(angle - 1.5 * Math.PI) < 0.001 || Math.Abs(angle - 0.5 * Math.PI) < 0.001)
            {
                _isFramePerpendicular = true;
            }

            _profileAnalyzer = profileAnalyzer;
            _validators = new Dictionary<Cam3D.SectionType, ProfileValidator>();
            _validators.Add(Cam3D.SectionType.I, new IProfileValidator(this));
            _validators.Add(Cam3D.SectionType.U, new UProfileValidator(this));
            _validators.Add(Cam3D.SectionType.L, new LProfileValidator(this));
            _validators.Add(Cam3D.SectionType.M, new TubeProfileValidator(this));
            _validators.Add(Cam3D.SectionType.T, new TProfileValidator(this));
            _validators.Add(Cam3D.SectionType.RO, new ROProfileValidator(this));
            _validators.Add(Cam3D.SectionType.BF, new BFProfileValidator(this));
            _validators.Add(Cam3D.SectionType.Plate, new PlateProfileValidator(this));
            _positionAnalyzer = positionAnalyzer;
            _cancel = false;
        }

        /// <summary>
        /// 运行所有剖面识别器（集成功能）
        /// </summary>
        /// <param name="profile"></param>
        public void RunProfileRecovery(Cam3D.BaseData.Profile profile)
        {
            // Clearing the flag lets a new run start after an earlier cancel; each later step
            // returns early if CancelAnalysis sets the flag while it runs.
            _cancel = false;
            // 获取旋转后剖面的外接尺寸
            GetClosingRectangle();
            if (_cancel)
            {
                return;
            }

            // 获取zx和xy平面模型
            GetModels();
            if (_cancel)
            {
                return;
            }

            // 获取与XY平面距离最大的面
            GetMaxXYSurfaces();
            if (_cancel)
            {
                return;
            }

            // 获取与XZ平面距离最大的面
            GetMaxXZSurfaces();
            if (_cancel)
            {
                return;
            }

            // 检查识别剖面是否符合约定要求
            CheckProfileRequirements(profile);
            if (_cancel)
            {
                return;
            }

            // The intersection lists and hole counts are built only when the frame normals are
            // perpendicular. Otherwise they stay null.
            if (_isFramePerpendicular)
            {
                // When CheckProfileRequirements has removed every validator, this step is skipped
                // too, so the lists stay null even on a perpendicular frame.
                if (_validators.Count > 0)
                {
                    // 识别剖面
                    RunAnalyzers();
                    if (_cancel)
                    {
                        return;
                    }
                }
            }

            // Runs the surviving validators. On a non-perpendicular frame all eight have been
            // removed, because the Plate check needs NormXY equal to AxisZ and NormZX equal to
            // AxisY, which is itself a perpendicular pair, so nothing runs here.
            SectionDimension(profile);
        }

        /// <summary>
        /// 重启计算指定的剖面
        /// </summary>
        /// <param name="section"></param>
        public void RestartProfileRecovery(Cam3D.SectionType section)
        {
            // Reruns one validator against the state left by the last recovery; a type that was
            // removed, or never added, is ignored.
            if (_validators != null)
            {
                if (_validators.ContainsKey(section))
                {
                    _validators[section].Reset();
                    _validators[section].RunAnalysis();
                }
            }
        }

        /// <summary>
        /// 取消计算
        /// </summary>
        /// <param name="sections">指定中止的剖面类型，默认中止全部</param>
        /// <param name="state"></param>
        /// <param name="result"></param>
        public void CancelAnalysis(List<Cam3D.SectionType> sections = null, ValidatorState state = ValidatorState.CancelledByUser, ValidatorResult result = ValidatorResult.Unknow)
        {
            // The flag is set even when only some sections are named, so a recovery in progress
            // stops all of its remaining steps, not only those validators.
            _cancel = true;
            if (sections == null)
            {
                // With no list given, every validator is cancelled whatever its state.
                foreach (var validator in _validators.Values)
                {
                    validator.Cancel(state, result, "");
                }
            }
            else
            {
                foreach (var section in sections)
                {
                    // With a list, only validators still running are cancelled; names with no
                    // entry are skipped.
                    if (_validators.ContainsKey(section) && _validators[section].State == ValidatorState.Running)
                    {
                        _validators[section].Cancel(state, result, "");
                    }
                }
            }
        }

        /// <summary>
        /// 记录xy z平面所有的面
        /// </summary>
        private void GetModels()
        {
            // The two lists are created only when PlanarSurfaces is non-null; angleTolerance is
            // passed to both the coincident and the opposite tests.
            if (_profileAnalyzer.PlanarSurfaces != null)
            {
                _surfacesXY = new List<int>();
                double angleTolerance = 0.0001;
                _surfacesXZ = new List<int>();
                foreach (int index in _profileAnalyzer.PlanarSurfaces)
                {
                    PlanarSurface actualSurface = _profileAnalyzer.Surfaces[index] as PlanarSurface;
                    if (_cancel)
                    {
                        return;
                    }

                    // 获取面法向量
                    Vector3D vector = actualSurface.Plane.AxisZ;
                    vector.Normalize();
                    // 判断是否与xy面平行
                    if (Vector3D.AreCoincident(_frame.NormXY, vector, angleTolerance) || Vector3D.AreOpposite(_frame.NormXY, vector, angleTolerance))
                    {
                        _surfacesXY.Add(index);
                        // The continue keeps each face in at most one list; a face parallel to
                        // neither plane is not recorded anywhere.
                        continue;
                    }

                    // 判断是否与xz面平行
                    if (Vector3D.AreCoincident(_frame.NormZX, vector, angleTolerance) || Vector3D.AreOpposite(_frame.NormZX, vector, angleTolerance))
                    {
                        _surfacesXZ.Add(index);
                    }
                }
            }
        }

        /// <summary>
        /// 返回与XY平面距离最大的面（可能是外边界也可能是内边界）
        /// </summary>
        private void GetMaxXYSurfaces()
        {
            _maxXY = new List<int>();
            foreach (int index in _surfacesXY)
            {
                PlanarSurface actualSurface = _profileAnalyzer.Surfaces[index] as PlanarSurface;
                if (_cancel)
                {
                    return;
                }

                double dist = Math.Abs(actualSurface.Plane.DistanceTo(_frame.Center));
                // The current maximum is re-read from the first kept face on each pass. Example
                // with Precision 0.001 and distances 5, 5.0004, 8: 5 starts the list, 5.0004 joins
                // it as a tie, and 8 clears it and becomes the only entry with distance 8. A face
                // closer than the maximum is ignored.
                if (_maxXY.Count > 0)
                {
                    double maxdist = Math.Abs((_profileAnalyzer.Surfaces[_maxXY[0]] as PlanarSurface).Plane.DistanceTo(_frame.Center));
                    if (Math.Abs(maxdist - dist) < Options.Precision)
                    {
                        // A tie does not update _distanceWithMaxXY, which keeps the distance of
                        // the first kept face.
                        _maxXY.Add(index);
                        continue;
                    }

                    if (dist > maxdist)
                    {
                        _maxXY.Clear();
                        _maxXY.Add(index);
                        _distanceWithMaxXY = dist;
                    }
                }
                else
                {
                    _maxXY.Add(index);
                    _distanceWithMaxXY = dist;
                }
            }
        }

        /// <summary>
        /// 返回与XZ平面距离最大的面（可能是外边界也可能是内边界）
        /// </summary>
        private void GetMaxXZSurfaces()
        {
            // Same selection as GetMaxXYSurfaces, applied to the faces parallel to the ZX plane
            // and storing into _maxXZ and _distanceWithMaxXZ.
            _maxXZ = new List<int>();
            foreach (int index in _surfacesXZ)
            {
                PlanarSurface actualSurface = _profileAnalyzer.Surfaces[index] as PlanarSurface;
                if (_cancel)
                {
                    return;
                }

                double dist = Math.Abs(actualSurface.Plane.DistanceTo(_frame.Center));
                if (_maxXZ.Count > 0)
                {
                    double maxdist = Math.Abs((_profileAnalyzer.Surfaces[_maxXZ[0]] as PlanarSurface).Plane.DistanceTo(_frame.Center));
                    if (Math.Abs(maxdist - dist) < Options.Precision)
                    {
                        _maxXZ.Add(index);
                        continue;
                    }

                    if (dist > maxdist)
                    {
                        _maxXZ.Clear();
                        _maxXZ.Add(index);
                        _distanceWithMaxXZ = dist;
                    }
                }
                else
                {
                    _maxXZ.Add(index);
                    _distanceWithMaxXZ = dist;
                }
            }
        }

        /// <summary>
        /// 获取剖面绕正视面法向旋转后的外接尺寸
        /// </summary>
        private void GetClosingRectangle()
        {
            Brep workingBrep;
            // Rotates about NormXY through the frame centre by minus the AngleFromXY of the
            // profile axis, which is the cross product of NormXY and NormZX.
            Rotation rotation = new Rotation(-Vector3D.Cross(this._frame.NormXY, this._frame.NormZX).AngleFromXY, this._frame.NormXY, this._frame.Center);
            // The rotation is applied to a clone, so the analyzer's own Brep keeps its position.
            workingBrep = this._profileAnalyzer.BrepItem.Clone() as Brep;
            workingBrep.TransformBy(rotation);
            // BoxSize is read only after the rotated copy is regenerated at a 0.01 tolerance.
            workingBrep.Regen(0.01);
            this._orientedBox = workingBrep.BoxSize;
        }

        /// <summary>
        /// 运行识别器，识别结果与给定剖面尺寸相同时采用给定剖面
        /// </summary>
        private void SectionDimension(Cam3D.BaseData.Profile profile)
        {
            // With VerifyProfile, each validator is reset and run, and a detected result whose
            // dimensions match the given profile within Precision is replaced by a clone of that
            // profile. Without it, the given profile, which may be null, is handed to every
            // remaining validator through ForceProfile, and no RunAnalysis call is made here.
            if (_options.VerifyProfile)
            {
                foreach (ProfileValidator validator in _validators.Values)
                {
                    validator.Reset();
                    validator.RunAnalysis();
                    if (validator.ResultType == ValidatorResult.Detected && profile != null)
                    {
                        if (profile.HaveSameDims(validator.Profile, false, _options.Precision))
                        {
                            validator.Profile = profile.Clone() as Cam3D.BaseData.Profile;
                        }
                    }

                    // Cancellation is checked only after a validator's analysis returns, so the
                    // current validator always gets to finish.
                    if (_cancel)
                    {
                        return;
                    }
                }
            }
            else
            {
                foreach (ProfileValidator validator in _validators.Values)
                {
                    validator.ForceProfile(profile);
                }
            }
        }

        /// <summary>
        /// 检查识别剖面是否符合约定要求
        /// </summary>
        private void CheckProfileRequirements(Cam3D.BaseData.Profile profile)
        {
            // profileLength is the brep box diagonal projected onto the profile axis; only the RO
            // check uses it, while the other section checks use the X extent of the rotated box.
            Vector3D axis = Vector3D.Cross(Frame.NormXY, Frame.NormZX);
            ProfileVector zAxis = new ProfileVector(axis.X, axis.Y, axis.Z);
            double profileLength = Math.Abs(new ProfileVector(_profileAnalyzer.BrepBox.AsVector.X, _profileAnalyzer.BrepBox.AsVector.Y, _profileAnalyzer.BrepBox.AsVector.Z) * zAxis);

            // 最小剖面长度的具体要求
            if (!_options.ImportProfiles || !_isFramePerpendicular || Math.Abs(_orientedBox.AsVector.X) < _options.MinimumProfileLength || (profile != null && profile.Type != Cam3D.SectionType.I))
            {
                // Each test removes its validator when imports are off, the frame is not
                // perpendicular, the part is shorter than MinimumProfileLength, or a given profile
                // has another type; so a given profile leaves at most its own type's validator.
                _validators.Remove(Cam3D.SectionType.I);
            }

            if (!_options.ImportProfiles || !_isFramePerpendicular || Math.Abs(_orientedBox.AsVector.X) < _options.MinimumProfileLength || (profile != null && profile.Type != Cam3D.SectionType.U))
            {
                _validators.Remove(Cam3D.SectionType.U);
            }

            if (!_options.ImportProfiles || !_isFramePerpendicular || Math.Abs(_orientedBox.AsVector.X) < _options.MinimumProfileLength || (profile != null && profile.Type != Cam3D.SectionType.L))
            {
                _validators.Remove(Cam3D.SectionType.L);
            }

            if (!_options.ImportProfiles || !_isFramePerpendicular || Math.Abs(_orientedBox.AsVector.X) < _options.MinimumProfileLength || (profile != null && profile.Type != Cam3D.SectionType.M))
            {
                _validators.Remove(Cam3D.SectionType.M);
            }

            if (!_options.ImportProfiles || !_isFramePerpendicular || Math.Abs(_orientedBox.AsVector.X) < _options.MinimumProfileLength || (profile != null && profile.Type != Cam3D.SectionType.T))
            {
                _validators.Remove(Cam3D.SectionType.T);
            }

            if (!_options.ImportProfiles || !_isFramePerpendicular || Math.Abs(profileLength) < _options.MinimumProfileLength || (profile != null && profile.Type != Cam3D.SectionType.RO))
            {
                _validators.Remove(Cam3D.SectionType.RO);
            }

            if (!_options.ImportProfiles || !_isFramePerpendicular || Math.Abs(_orientedBox.AsVector.X) < _options.MinimumProfileLength || (profile != null && profile.Type != Cam3D.SectionType.BF))
            {
                _validators.Remove(Cam3D.SectionType.BF);
            }

            // 平板只在正视坐标系下识别
            if (!_options.ImportPlates || Frame.NormXY != Vector3D.AxisZ || Frame.NormZX != Vector3D.AxisY || (profile != null && profile.Type != Cam3D.SectionType.Plate))
            {
                // Plate survives only when ImportPlates is on and both normals equal the world
                // AxisZ and AxisY under the != comparison.
                _validators.Remove(Cam3D.SectionType.Plate);
            }
        }

        /// <summary>
        /// 执行所有识别器
        /// </summary>
        private void RunAnalyzers()
        {
            // The three tasks run at the same time. Each writes only its own field and reads
            // _maxXY, _maxXZ, _frame and _orientedBox, which are not changed after the earlier
            // steps. WaitAll returns once all three end, including any that stopped early on
            // cancel.
            var analysisTasks = new List<Task>()
            {
                Task.Run(new Action(IntersectionWithZXPlane)),
                Task.Run(new Action(IntersectionWithXYPlane)),
                Task.Run(new Action(FindXAxisPlanesIntersections))
            };
            Task.WaitAll(analysisTasks.ToArray());
        }

        /// <summary>
        /// 查找与XZ平面相交的面的法向量
        /// </summary>
        private void IntersectionWithZXPlane()
        {
            // The middle plane passes through the frame centre with the ZX plane's normal; each
            // farthest XY face that it cuts contributes its normal once.
            _xZIntersectionList = new List<Vector3D>();
            Plane middlePlane = new Plane(_frame.Center, _frame.PlaneZX.AxisZ);
            foreach (int index in _maxXY)
            {
                PlanarSurface actualSurface = _profileAnalyzer.Surfaces[index] as PlanarSurface;
                if (_cancel)
                {
                    return;
                }

                // 求出交点
                var points = actualSurface.IntersectWith(middlePlane, Options.Precision);
                if (points.Length != 0)
                {
                    // 判断是否已经遍历到了，没有去重的话会出现很多相同法向量
                    if (!_xZIntersectionList.Contains(actualSurface.Plane.AxisZ))
                    {
                        _xZIntersectionList.Add(actualSurface.Plane.AxisZ);
                    }
                }
            }
        }

        /// <summary>
        /// 查找与XY平面相交的面的法向量
        /// </summary>
        private void IntersectionWithXYPlane()
        {
            // Mirror of IntersectionWithZXPlane: the farthest ZX faces are cut by the middle plane
            // that has the XY plane's normal.
            _xYIntersectionList = new List<Vector3D>();
            Plane middlePlane = new Plane(_frame.Center, _frame.PlaneXY.AxisZ);
            foreach (int index in _maxXZ)
            {
                PlanarSurface actualSurface = _profileAnalyzer.Surfaces[index] as PlanarSurface;
                if (_cancel)
                {
                    return;
                }

                // 求出交点
                var points = actualSurface.IntersectWith(middlePlane, Options.Precision);
                if (points.Length != 0)
                {
                    // 判断是否已经遍历到了，没有去重的话会出现很多相同法向量
                    if (!_xYIntersectionList.Contains(actualSurface.Plane.AxisZ))
                    {
                        _xYIntersectionList.Add(actualSurface.Plane.AxisZ);
                    }
                }
            }
        }

        /// <summary>
        /// 统计沿剖面轴向的探测线与各面的交点数，用于分析是否有洞
        /// </summary>       
        private void FindXAxisPlanesIntersections()
        {
            // Each run builds a new dictionary, so counts never carry over from an earlier run.
            _nbXAxisIntersections = new Dictionary<IntersectionPosition, int>();
            Vector3D direction = Vector3D.Cross(_frame.NormXY, _frame.NormZX);
            Point3D point1 = Frame.Center.Clone() as Point3D;
            Point3D point2 = Frame.Center.Clone() as Point3D;
            Point3D point3 = Frame.Center.Clone() as Point3D;
            // Two segments start at the frame centre and run 99999 units in opposite directions
            // along the profile axis, together covering the part in both directions.
            point2 += direction * 99999;
            point3 += direction * -99999;
            // The quarter offsets come from the box extent projected onto each normal. For
            // example, projections of 200 on NormXY and 100 on NormZX move Top by +50 along
            // NormXY, Left by -25 along NormZX, and TopLeft by both.
            double toleranceZX = Vector3D.Dot(_frame.NormZX, _orientedBox.AsVector);
            double toleeranceXY = Vector3D.Dot(_frame.NormXY, _orientedBox.AsVector);

            foreach (IntersectionPosition position in Enum.GetValues(typeof(IntersectionPosition)))
            {
                // Fresh copies of the start and end points on each pass keep one position's
                // translation from carrying into the next.
                Line hole = new Line(point1.Clone() as Point3D, point2.Clone() as Point3D);

                Line hole2 = new Line(point1.Clone() as Point3D, point3.Clone() as Point3D);

                _nbXAxisIntersections.Add(position, 0);
                // Center matches no case, so its lines stay on the unshifted axis through the
                // frame centre.
                switch (position)
                {
                    case IntersectionPosition.Top:
                        hole.Translate(_frame.NormXY * toleeranceXY / 4);
                        hole2.Translate(_frame.NormXY * toleeranceXY / 4);
                        break;
                    case IntersectionPosition.Bottom:
                        hole.Translate(_frame.NormXY * -toleeranceXY / 4);
                        hole2.Translate(_frame.NormXY * -toleeranceXY / 4);
                        break;
                    case IntersectionPosition.Right:
                        hole.Translate(_frame.NormZX * toleranceZX / 4);
                        hole2.Translate(_frame.NormZX * toleranceZX / 4);
                        break;
                    case IntersectionPosition.Left:
                        hole.Translate(_frame.NormZX * -toleranceZX / 4);
                        hole2.Translate(_frame.NormZX * -toleranceZX / 4);
                        break;
                    case IntersectionPosition.TopLeft:
                        hole.Translate(_frame.NormXY * toleeranceXY / 4);
                        hole2.Translate(_frame.NormXY * toleeranceXY / 4);
                        hole.Translate(_frame.NormZX * -toleranceZX / 4);
                        hole2.Translate(_frame.NormZX * -toleranceZX / 4);
                        break;
                    case IntersectionPosition.BottomLeft:
                        hole.Translate(_frame.NormXY * -toleeranceXY / 4);
                        hole.Translate(_frame.NormZX * -toleranceZX / 4);
                        hole2.Translate(_frame.NormXY * -toleeranceXY / 4);
                        hole2.Translate(_frame.NormZX * -toleranceZX / 4);
                        break;
                    case IntersectionPosition.TopRight:
                        hole.Translate(_frame.NormXY * toleeranceXY / 4);
                        hole2.Translate(_frame.NormXY * toleeranceXY / 4);
                        hole.Translate(_frame.NormZX * toleranceZX / 4);
                        hole2.Translate(_frame.NormZX * toleranceZX / 4);
                        break;
                    case IntersectionPosition.BottomRight:
                        hole.Translate(_frame.NormXY * -toleeranceXY / 4);
                        hole2.Translate(_frame.NormXY * -toleeranceXY / 4);
                        hole.Translate(_frame.NormZX * toleranceZX / 4);
                        hole2.Translate(_frame.NormZX * toleranceZX / 4);
                        break;
                }

                // Both halves are counted per surface, and the scan stops at the first surface
                // that yields any point. A count therefore records that one surface's hits rather
                // than a total over all surfaces, and zero means no surface was hit.
                foreach (Surface surface in _profileAnalyzer.Surfaces)
                {
                    if (_cancel)
                    {
                        break;
                    }

                    // A surface whose intersection throws adds nothing, and the scan moves on to
                    // the next surface.
                    try
                    {
                        Point3D[] points = surface.IntersectWith(hole, Options.Precision);
                        _nbXAxisIntersections[position] += points.Length;
                    }
                    catch
                    {
                    }

                    if (_cancel)
                    {
                        break;
                    }

                    try
                    {
                        Point3D[] points = surface.IntersectWith(hole2, Options.Precision);
                        _nbXAxisIntersections[position] += points.Length;
                    }
                    catch
                    {
                    }

                    if (_nbXAxisIntersections[position] > 0)
                    {
                        break;
                    }
                }
            }
        }
    }
}
