using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace WELVOLOR.Core
{
	public static class ExpressionExtensions
	{
		/// <summary>
		/// Dotted path of the members that a lambda such as x => x.Case.Number reads from its
		/// parameter ("Case.Number"); a boxing conversion around the body is looked through.
		/// </summary>
		public static string GetPropertyFullName(this LambdaExpression expression)
		{
			if (expression == null)
				throw new ArgumentNullException(nameof(expression));

			var body = expression.Body;
			while (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
				body = unary.Operand;

			var names = new List<string>();
			var member = body as MemberExpression;
			while (member != null)
			{
				names.Insert(0, member.Member.Name);
				member = member.Expression as MemberExpression;
			}

			if (names.Count == 0)
				throw new ArgumentException($"'{expression}' reads no property.", nameof(expression));

			return string.Join(".", names);
		}
	}
}
