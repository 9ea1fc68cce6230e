/*
 * Gets the field or property name from a lambda such as () => x.Count, giving "Count"; any other
 * body fails the cast.
 */
using System;
using System.Linq.Expressions;

namespace SettingsGrid
{
    public static class MemberInfoGetting
    {
        public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
        {
            MemberExpression expressionBody = (MemberExpression)memberExpression.Body;
            return expressionBody.Member.Name;
        }
    }
}
