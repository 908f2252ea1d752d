using System.Linq.Expressions;

namespace System.Linq.Dynamic
{
    /// <summary>
    /// Types a lambda as an expression tree, so a field's selector can be written inline and handed
    /// on as a plain Expression.
    /// </summary>
    public static class Caster
    {
        public static Expression<Func<T, TResult>> Expr<T, TResult>(this Expression<Func<T, TResult>> expression)
        {
            return expression;
        }
    }
}
