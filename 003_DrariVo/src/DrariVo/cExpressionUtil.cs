namespace DrariVo
{
	public static class cExpressionUtil
	{
		/// <summary>
		/// Return string from expression
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="projection"></param>
		/// <returns></returns>
		public static string GetPropertyName<T>(System.Linq.Expressions.Expression<System.Func<T>> projection)
		{
			var member = (System.Linq.Expressions.MemberExpression)projection.Body;
			return member.Member.Name;
		}
	}
}
