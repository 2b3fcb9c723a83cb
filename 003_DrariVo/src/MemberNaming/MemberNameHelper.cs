/*
 * Returns a member's name from a lambda such as () => item.Count, which yields "Count"; a body
 * that is not a member access fails the cast.
 */
using System;
using System.Linq.Expressions;

namespace MemberNaming
{
    public static class MemberNameHelper
    {
        public static string GetPropertyName<T>(Expression<Func<T>> expression)
        {
            MemberExpression memberExpression = (MemberExpression)expression.Body;
            return memberExpression.Member.Name;

        }
    }
}
