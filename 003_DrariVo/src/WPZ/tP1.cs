using System;
using System.Linq.Expressions;

namespace WPZ
{
    public static class tP1
    {
        public static string XPF<T>(Expression<Func<T>> expression)
        {
            MemberExpression memberExpression = (MemberExpression)expression.Body;
            return memberExpression.Member.Name;

        }
    }
}
