/*
 * Returns the name of the member read by a lambda; for example, () => settings.Width gives
 * "Width".
 */
using System;
using System.Linq.Expressions;

namespace PropertyNameHelpers
{
    public static class PropertyNameHelper
    {
        public static string GetPropertyName<T>(Expression<Func<T>> memberExpression)
        {
            // The cast throws InvalidCastException when the body is not a member access, such as a
            // method call.
            var expression = (MemberExpression)memberExpression.Body;
            return expression.Member.Name;
        }
    }
}
