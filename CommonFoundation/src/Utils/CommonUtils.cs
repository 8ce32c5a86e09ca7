/*
 * GetPropertyName returns the member name from a lambda such as () => obj.Name, which gives
 * "Name".
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;

namespace ZenmeMex.Common.Foundation.Utils
{
    public static class CommonUtils
    {
        [DebuggerHidden]
        public static string GetPropertyName<TProperty>(Expression<Func<TProperty>> property)
        {
            var lambda = (LambdaExpression)property;

            MemberExpression memberExpression;

            // A value-type member read as object is wrapped in a Convert node, which is unwrapped
            // here. Any other body shape fails the cast with InvalidCastException.
            if (lambda.Body is UnaryExpression)
            {
                var unaryExpression = (UnaryExpression)lambda.Body;
                memberExpression = (MemberExpression)unaryExpression.Operand;
            }
            else
            {
                memberExpression = (MemberExpression)lambda.Body;
            }

            return memberExpression.Member.Name;
        }
    }
}
