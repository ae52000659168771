/*
 * Picks one rotation of type T for a part by narrowing a candidate set through a ranked list of
 * tooling priorities. Process starts from GetRotations and handles each priority entry in turn: it
 * raises RotatePartInfo so handlers can supply faces per rotation, scores every remaining rotation
 * with GetScore, and keeps only the rotations that share the highest Score. Faces that no handler
 * supplies come from GetToolingFaces, which asks TransformTooling handlers first and otherwise
 * maps the part's faces through the abstract Transform. Score orders results by avoidance before
 * preference, and OnRun stores the chosen rotation as the process result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.RotationAnalyse
{
    /// <summary>
    /// 旋轉分析
    /// </summary>
    public abstract class RotationAnalyseProcess<T> : ApplicationProcess<RotationAnalyseProcessArgs, T>
        where T : Enum
    {
        /// <summary>
        /// 鑄造工法轉換
        /// </summary>
        public event ToolingFacesEventHandler<T> TransformTooling;
        /// <summary>
        /// 台車姿態舉升面補正
        /// </summary>
        public event RotateToolingFacesEventHandler<T> RotatePartInfo;
        /// <summary>
        /// 此製程的名稱 (已本地化)
        /// </summary>
        public override string Name => "旋轉分析";

        /// <summary>
        /// Candidate rotations; duplicates collapse when Process puts them in a set, and the first
        /// element is the value passed to DefaultIfEmpty at the end of Process.
        /// </summary>
        protected abstract T[] GetRotations();

        /// <summary>
        /// Maps one face to where it lands under the given rotation; GetToolingFaces uses it only
        /// when no TransformTooling handler supplied faces.
        /// </summary>
        protected abstract ToolingFace Transform(ToolingFace face, T rotate);

        /// <summary>
        /// 真正這個製程要表達的內容
        /// </summary>
        /// <param name="param"></param>
        protected override void OnRun(RunParam<RotationAnalyseProcessArgs, T> param)
        {
            param.Result = this.Process(param.Args);
        }

        /// <summary>
        /// 真正的演算在這邊
        /// </summary>
        protected virtual T Process(RotationAnalyseProcessArgs args)
        {
            var rte = this.GetRotations();
            // The set is replaced, never edited, as priorities narrow it; each replacement is one
            // of the score groups built below, which always hold at least one rotation.
            var rotations = new HashSet<T>(rte);

            // 對所有優先組件, 按照優先順序依次轉換組件轉向
            foreach (var toolingPriorityDetail in args.PriorityOrder)
            {
                // With one rotation left, no later priority can change the answer, so the
                // remaining entries are skipped without raising events or scoring.
                if (rotations.Count <= 1)
                {
                    //只有1個時,不繼續抉擇
                    break;
                }
                //以組件為主坐標,計算旋轉點分數
                var dic = new Dictionary<Score, HashSet<T>>();
                // pInf stays null when the part has no faces for this tooling; GetToolingFaces
                // then returns null unless a TransformTooling handler supplies faces.
                ToolingFaces pInf = null;
                if (args.PartInfo.ContainsKey(toolingPriorityDetail.Tooling))
                    pInf = args.PartInfo[toolingPriorityDetail.Tooling];

                var rotateToolingFacesList = new List<RotateToolingFaces<T>>();
                foreach (var item in rotations)
                    rotateToolingFacesList.Add(new RotateToolingFaces<T>(item));
                var rotateToolingFacesEventArgs = new RotateToolingFacesEventArgs<T>(rotateToolingFacesList);
                // Handlers may fill PartInfo on each per-rotation item before scoring; GetScore
                // prefers those faces over GetToolingFaces when they contain this tooling.
                OnRotatePartInfo(rotateToolingFacesEventArgs);

                // 分數制定
                foreach (var item in rotations)
                {
                    var score = GetScore(toolingPriorityDetail, pInf, item, rotateToolingFacesEventArgs);
                    // A null score means no faces are known for this rotation under this tooling;
                    // such rotations stay out of dic, and if every score is null, dic stays empty
                    // and the set is carried unchanged to the next priority.
                    if (score == null)
                        continue; // 都為null,不要
                    HashSet<T> t = null;
                    // Score equality and hash come from its (Pro, Con) pair, so rotations with
                    // identical scores share one set.
                    if (dic.ContainsKey(score))
                        t = dic[score];
                    else
                    {
                        t = new HashSet<T>();
                        dic.Add(score, t);
                    }
                    t.Add(item);
                }

                // 如果有可轉向角度
                if (dic.Count > 0)
                {
                    // Max uses Score.CompareTo, so the lowest avoidance wins first and then the
                    // highest preference; for example, keys (5,0), (9,2) and (3,0) give (5,0).
                    // Rotations outside the winning group are dropped for all later priorities.
                    rotations = dic[dic.Keys.Max()];
                }
            }
            //取第一個有符合建議角度(如組件為(FW),前面優先順序都不可轉向,則取可轉向角度(如(BF) or (TF)))
            return rotations.DefaultIfEmpty(rte.First()).First();
        }

        protected virtual void OnTransformTooling(ToolingFacesEventArgs<T> args)
        {
            // A subscriber answers by setting ToolingFaces on the args, and GetToolingFaces then
            // uses those faces in place of Transform.
            this.TransformTooling?.Invoke(this, args);
        }

        protected virtual void OnRotatePartInfo(RotateToolingFacesEventArgs<T> args)
        {
            // Raised once per priority entry while more than one rotation remains; subscribers
            // fill PartInfo on the per-rotation items of the args.
            this.RotatePartInfo?.Invoke(this, args);
        }

        /// <summary>
        /// 分數詳細
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("[{this.Pro}, {this.Con}]")]
        public class Score : IEquatable<Score>, IComparable
        {
            // Item1 為利, Item2 為避
            private Tuple<int, int> result;

            /// <summary>
            /// 利
            /// </summary>
            public int Pro => this.result.Item1;

            /// <summary>
            /// 避
            /// </summary>
            public int Con => this.result.Item2;

            /// <param name="pro">利</param>
            /// <param name="con">避</param>
            public Score(int pro, int con)
            {
                // Both parts must be non-negative, so the final else branch of CompareTo, which
                // covers only negative Con, is never reached.
                if (pro < 0)
                    throw new ArgumentOutOfRangeException($"{nameof(pro)} should be non-negative.");
                if (con < 0)
                    throw new ArgumentOutOfRangeException($"{nameof(con)} should be non-negative.");

                this.result = new Tuple<int, int>(pro, con);
            }

            public override int GetHashCode()
            {
                // The hash comes from the tuple, so it matches Equals and lets Process use Score
                // as a dictionary key.
                return this.result.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                return obj is Score && ((IEquatable<Score>)this).Equals((Score)obj);
            }

            /// <summary>
            /// Examples: (3,0) ranks above (8,1) because zero avoidance wins; (2,1) ranks above
            /// (9,3) because the lower Con wins; (4,2) ranks above (1,2) on the Pro tie-break.
            /// </summary>
            public int CompareTo(object obj)
            {
                if (obj is Score scr)
                {
                    if (this.Pro == scr.Pro && this.Con == scr.Con)
                    {
                        return 0;
                    }
                    else if (this.Con == 0 && scr.Con == 0)
                    {
                        return this.Pro.CompareTo(scr.Pro);
                    }
                    else if (this.Con > 0 && scr.Con > 0)
                    {
                        var t = this.Con.CompareTo(scr.Con) * -1; // <- 因為避越小越好
                        return t == 0 ? this.Pro.CompareTo(scr.Pro) : t;
                    }
                    else if (this.Con > 0 && scr.Con == 0)
                    {
                        return -1; // Con小的越好, 當this.Con大於0時自然是此項較差
                    }
                    else if (this.Con == 0 && scr.Con > 0)
                    {
                        return 1; // Con小的越好, 當this.Con等於0時自然是此項較好   
                    }
                    else
                        throw new ArgumentOutOfRangeException();
                }

                // Anything that is not a Score, null included, is reported as greater than this
                // instance.
                return -1; // 若非 Score 類型則我這項較差
            }

            bool IEquatable<Score>.Equals(Score other)
            {
                if (other == null)
                    return false;

                return other.Pro == this.Pro && other.Con == this.Con;
            }

            public static Score operator +(Score score1, Score score2)
            {
                // Adds Pro and Con separately; a null argument throws NullReferenceException.
                return new Score(score1.Pro + score2.Pro, score1.Con + score2.Con);
            }

            /// <summary>
            /// These comparisons use reference ==, since Score defines no == operator; a non-null
            /// Score counts as greater than null, and two nulls count as equal.
            /// </summary>
            public static bool operator >(Score score1, Score score2)
            {
                if (score1 == null && score2 == null)
                    return false;
                if (score1 != null && score2 == null)
                    return true;
                if (score1 == null && score2 != null)
                    return false;

                return score1.CompareTo(score2) > 0;
            }

            public static bool operator >=(Score score1, Score score2)
            {
                if (score1 == null && score2 == null)
                    return true;
                if (score1 != null && score2 == null)
                    return true;
                if (score1 == null && score2 != null)
                    return false;

                return score1.CompareTo(score2) >= 0;
            }

            public static bool operator <(Score score1, Score score2)
            {
                if (score1 == null && score2 == null)
                    return false;
                if (score1 != null && score2 == null)
                    return false;
                if (score1 == null && score2 != null)
                    return true;

                return score1.CompareTo(score2) < 0;
            }

            public static bool operator <=(Score score1, Score score2)
            {
                if (score1 == null && score2 == null)
                    return true;
                if (score1 != null && score2 == null)
                    return false;
                if (score1 == null && score2 != null)
                    return true;

                return score1.CompareTo(score2) <= 0;
            }
        }

        /// <summary>
        /// Scores one rotation for one priority entry; faces come from handler-supplied PartInfo
        /// when it has this tooling, else from GetToolingFaces, and a null face set yields a null
        /// score.
        /// </summary>
        private Score GetScore(ToolingPriorityDetail toolingPriorityDetail, ToolingFaces partInfo, T rotation, RotateToolingFacesEventArgs<T> rotateToolingFacesEventArgs)
        {
            // 取出同工法的面情
            ToolingFaces toolingFaces = null;
            if (rotateToolingFacesEventArgs[rotation].PartInfo != null)
            {
                if (rotateToolingFacesEventArgs[rotation].PartInfo.ContainsKey(toolingPriorityDetail.Tooling))
                {
                    toolingFaces = rotateToolingFacesEventArgs[rotation].PartInfo[toolingPriorityDetail.Tooling];
                }
                else
                {
                    toolingFaces = GetToolingFaces(toolingPriorityDetail.Tooling, partInfo, rotation);
                }
            }
            else
            {
                toolingFaces = GetToolingFaces(toolingPriorityDetail.Tooling, partInfo, rotation);
            }

            if (toolingFaces == null)
                return null;

            // Expands the group faces Web and Flange into their two sides so they can be looked up
            // in the point tables; any other face maps to itself, so the list is never empty.
            var transform = new Func<ToolingFace, List<ToolingFace>>(face =>
            {
                var list = new List<ToolingFace>();
                if (face == ToolingFace.Web)
                {
                    list.Add(ToolingFace.FrontWeb);
                    list.Add(ToolingFace.BackWeb);
                }
                else if (face == ToolingFace.Flange)
                {
                    list.Add(ToolingFace.TopFlange);
                    list.Add(ToolingFace.BottomFlange);
                }
                else
                {
                    list.Add(face);
                }
                return list;
            });

            // 利: 優先順序越前面分數越高; 避: 停用的面, 優先順序越後面分數越高
            var proPoints = new Dictionary<ToolingFace, int>();
            var conPoints = new Dictionary<ToolingFace, int>();
            // Example: entries Web, TopFlange (disabled), BottomFlange with Count 3 give FrontWeb
            // and BackWeb pro 3, TopFlange pro 2 and con 2, and BottomFlange pro 1. Con counts
            // from 1 by entry position even for enabled entries, and a later entry naming the same
            // face overwrites earlier points.
            int proPoint = toolingPriorityDetail.Count;
            int conPoint = 1;
            // The four sides start at 0 so unlisted sides score nothing; a face outside these four
            // must appear in the entry, or the proPoints lookup below throws KeyNotFoundException.
            proPoints.Add(ToolingFace.FrontWeb, 0);
            proPoints.Add(ToolingFace.BackWeb, 0);
            proPoints.Add(ToolingFace.TopFlange, 0);
            proPoints.Add(ToolingFace.BottomFlange, 0);
            foreach (var faceDetail in toolingPriorityDetail)
            {
                foreach (var face in transform(faceDetail.Value))
                {
                    if (faceDetail.Disable)
                        conPoints[face] = conPoint;
                    proPoints[face] = proPoint;
                }
                conPoint++;
                proPoint--;
            }

            Score itemScore;
            // An empty face set scores (0,0) rather than null.
            Score result = new Score(0, 0);
            foreach (var toolingFaceKeyValue in toolingFaces)
            {
                itemScore = null;
                var transformFaces = transform(toolingFaceKeyValue.Key);
                foreach (var face in transformFaces)
                {
                    // Points are multiplied by the face's value, which must be non-negative or the
                    // Score constructor throws.
                    int pro = proPoints[face] * toolingFaceKeyValue.Value;
                    int con = conPoints.ContainsKey(face) ? conPoints[face] * toolingFaceKeyValue.Value : 0;
                    var scoreVar = new Score(pro, con);
                    // A group face keeps its better side: with the example above, Flange with
                    // value 2 gives TopFlange (4,4) and BottomFlange (2,0), and (2,0) wins because
                    // it has no avoidance.
                    if (itemScore == null)
                        itemScore = scoreVar;
                    else if (scoreVar > itemScore)
                        itemScore = scoreVar;
                }
                // itemScore is non-null here because transform always returns at least one face.
                result += itemScore;
            }
            return result;
        }

        /// <summary>
        /// Lookup keyed by tooling type, then rotation, that GetToolingFaces consults before
        /// raising TransformTooling.
        /// </summary>
        private Dictionary<ToolingType, Dictionary<T, ToolingFaces>> cacheToolingFaces = new Dictionary<ToolingType, Dictionary<T, ToolingFaces>>();

        private ToolingFaces GetToolingFaces(ToolingType toolingType, ToolingFaces partInfo, T rotation)
        {
            ToolingFaces result = null;
            Dictionary<T, ToolingFaces> dic = null;
            if (this.cacheToolingFaces.ContainsKey(toolingType))
                dic = this.cacheToolingFaces[toolingType];
            else
                dic = new Dictionary<T, ToolingFaces>();

            // A stored entry, even a null one, is returned without raising TransformTooling again.
            if (dic.ContainsKey(rotation))
                return dic[rotation];

            var ev = new ToolingFacesEventArgs<T>(toolingType, rotation);
            OnTransformTooling(ev);
            // Handler-supplied faces take precedence; otherwise each of the part's faces is moved
            // through Transform with its value kept, and with neither a handler result nor
            // partInfo the result stays null.
            if (ev.ToolingFaces != null)
            {
                result = ev.ToolingFaces;
            }
            else if (partInfo != null)
            {
                result = new ToolingFaces();
                foreach (var item in partInfo)
                {
                    result.Add(Transform(item.Key, rotation), item.Value);
                }
            }
            dic.Add(rotation, result);
            return result;
        }
    }
}
