// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Xml;

    /// <summary>
    /// A query over an entity set, turned into an OData v2 address: Where (==, !=, &lt;, &lt;=, &gt;, &gt;=, &amp;&amp;, ||
    /// over entity properties) as $filter, Expand as $expand, Skip/Take as $skip/$top; First and Single (with or
    /// without a predicate) ask for one or two entities. It is its own query provider.
    /// </summary>
    public class DataServiceQuery<TElement> : IOrderedQueryable<TElement>, IQueryProvider
    {
        private readonly DataServiceContext context;
        private readonly string entitySet;
        private readonly List<string> filters = new List<string>();
        private readonly List<string> expands = new List<string>();
        private int? skip;
        private int? top;

        internal DataServiceQuery(DataServiceContext context, string entitySet)
        {
            this.context = context;
            this.entitySet = entitySet;
        }

        /// <inheritdoc/>
        public Type ElementType => typeof(TElement);

        /// <inheritdoc/>
        public Expression Expression => Expression.Constant(this);

        /// <inheritdoc/>
        public IQueryProvider Provider => this;

        /// <summary>The address the query reads.</summary>
        public Uri RequestUri
        {
            get
            {
                var options = new List<string>();
                if (this.filters.Count > 0) { options.Add("$filter=" + Uri.EscapeDataString(string.Join(" and ", this.filters))); }
                if (this.expands.Count > 0) { options.Add("$expand=" + string.Join(",", this.expands)); }
                if (this.skip.HasValue) { options.Add("$skip=" + this.skip.Value.ToString(CultureInfo.InvariantCulture)); }
                if (this.top.HasValue) { options.Add("$top=" + this.top.Value.ToString(CultureInfo.InvariantCulture)); }
                string root = this.context.BaseUri.AbsoluteUri.TrimEnd('/') + "/" + this.entitySet;
                return new Uri(options.Count == 0 ? root : root + "?" + string.Join("&", options));
            }
        }

        /// <summary>Reads the given navigation paths (comma separated, '/' between levels) with each entity.</summary>
        public DataServiceQuery<TElement> Expand(string path)
        {
            DataServiceQuery<TElement> q = this.Clone();
            q.expands.Add(path);
            return q;
        }

        /// <summary>Reads the navigation path the lambda names with each entity.</summary>
        public DataServiceQuery<TElement> Expand<TTarget>(Expression<Func<TElement, TTarget>> navigationPropertyAccessor)
        {
            return this.Expand(PathOf(navigationPropertyAccessor.Body) ?? throw new NotSupportedException("Expand takes a property path."));
        }

        /// <inheritdoc/>
        public IEnumerator<TElement> GetEnumerator()
        {
            return this.context.ExecuteQuery<TElement>(this.RequestUri).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

        /// <inheritdoc/>
        public IQueryable<T> CreateQuery<T>(Expression expression)
        {
            var call = (MethodCallExpression)expression;
            DataServiceQuery<TElement> q = SourceOf(call).Clone();
            switch (call.Method.Name)
            {
                case "Where":
                    q.filters.Add(Filter(Lambda(call.Arguments[1]).Body));
                    break;
                case "Skip":
                    q.skip = (q.skip ?? 0) + (int)Evaluate(call.Arguments[1]);
                    break;
                case "Take":
                    int take = (int)Evaluate(call.Arguments[1]);
                    q.top = q.top.HasValue ? Math.Min(q.top.Value, take) : take;
                    break;
                default:
                    throw new NotSupportedException("The method '" + call.Method.Name + "' is not supported.");
            }

            return (IQueryable<T>)(object)q;
        }

        /// <inheritdoc/>
        public IQueryable CreateQuery(Expression expression) => this.CreateQuery<TElement>(expression);

        /// <inheritdoc/>
        public T Execute<T>(Expression expression)
        {
            var call = (MethodCallExpression)expression;
            DataServiceQuery<TElement> q = SourceOf(call).Clone();
            if (call.Arguments.Count > 1)
            {
                q.filters.Add(Filter(Lambda(call.Arguments[1]).Body));
            }

            switch (call.Method.Name)
            {
                case "First":
                    q.top = 1;
                    return (T)(object)q.ToList().First();
                case "FirstOrDefault":
                    q.top = 1;
                    return (T)(object)q.ToList().FirstOrDefault();
                case "Single":
                    q.top = 2;
                    return (T)(object)q.ToList().Single();
                case "SingleOrDefault":
                    q.top = 2;
                    return (T)(object)q.ToList().SingleOrDefault();
                default:
                    throw new NotSupportedException("The method '" + call.Method.Name + "' is not supported.");
            }
        }

        /// <inheritdoc/>
        public object Execute(Expression expression) => this.Execute<TElement>(expression);

        /// <inheritdoc/>
        public override string ToString() => this.RequestUri.ToString();

        private static DataServiceQuery<TElement> SourceOf(MethodCallExpression call)
        {
            return (DataServiceQuery<TElement>)((ConstantExpression)call.Arguments[0]).Value;
        }

        private DataServiceQuery<TElement> Clone()
        {
            var q = new DataServiceQuery<TElement>(this.context, this.entitySet) { skip = this.skip, top = this.top };
            q.filters.AddRange(this.filters);
            q.expands.AddRange(this.expands);
            return q;
        }

        private static LambdaExpression Lambda(Expression e)
        {
            while (e.NodeType == ExpressionType.Quote) { e = ((UnaryExpression)e).Operand; }
            return (LambdaExpression)e;
        }

        private static string Filter(Expression e)
        {
            while (e.NodeType == ExpressionType.Convert) { e = ((UnaryExpression)e).Operand; }
            string path = PathOf(e);
            if (path != null) { return path; }

            if (e is BinaryExpression b)
            {
                string op;
                switch (b.NodeType)
                {
                    case ExpressionType.AndAlso: return Filter(b.Left) + " and " + Filter(b.Right);
                    case ExpressionType.OrElse: return "(" + Filter(b.Left) + " or " + Filter(b.Right) + ")";
                    case ExpressionType.Equal: op = "eq"; break;
                    case ExpressionType.NotEqual: op = "ne"; break;
                    case ExpressionType.LessThan: op = "lt"; break;
                    case ExpressionType.LessThanOrEqual: op = "le"; break;
                    case ExpressionType.GreaterThan: op = "gt"; break;
                    case ExpressionType.GreaterThanOrEqual: op = "ge"; break;
                    default: throw new NotSupportedException("The operator '" + b.NodeType + "' is not supported.");
                }

                return Filter(b.Left) + " " + op + " " + Filter(b.Right);
            }

            return Literal(Evaluate(e));
        }

        // The property path of a member chain that starts at the lambda's parameter; null for anything else.
        private static string PathOf(Expression e)
        {
            var names = new List<string>();
            while (e is MemberExpression m)
            {
                names.Insert(0, m.Member.Name);
                e = m.Expression;
            }

            return e is ParameterExpression && names.Count > 0 ? string.Join("/", names) : null;
        }

        private static object Evaluate(Expression e)
        {
            return e is ConstantExpression c ? c.Value : Expression.Lambda(e).Compile().DynamicInvoke();
        }

        private static string Literal(object v)
        {
            switch (v)
            {
                case null: return "null";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case bool b: return b ? "true" : "false";
                case decimal m: return m.ToString(CultureInfo.InvariantCulture) + "M";
                case double d: return d.ToString("R", CultureInfo.InvariantCulture) + "D";
                case float f: return f.ToString("R", CultureInfo.InvariantCulture) + "f";
                case long l: return l.ToString(CultureInfo.InvariantCulture) + "L";
                case DateTime dt: return "datetime'" + dt.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) + "'";
                case DateTimeOffset dto: return "datetimeoffset'" + XmlConvert.ToString(dto) + "'";
                case Guid g: return "guid'" + g + "'";
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }
    }
}
