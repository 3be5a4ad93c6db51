using System;
using System.Linq.Expressions;

namespace FenmeVex.ViewModel
{
    public static class PropertySupport
    {
        /// <summary>
        /// The name of the property a lambda such as () =&gt; Title reads.
        /// </summary>
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            var member = propertyExpression.Body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression is not a member access.", "propertyExpression");
            }
            return member.Member.Name;
        }
    }
}
