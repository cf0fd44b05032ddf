using System;

namespace Renlabex.Omega.Core.DataManagement
{
	/// <summary>
	/// Represents criteria for a field.
	/// </summary>
	public class FieldCriteria
	{
		/// <summary>
		/// Contains the field to form the criteria on.
		/// </summary>
		public string Field = "";

		/// <summary>
		/// Contains the expression to check for.
		/// </summary>
		public SqlExpression ExpressionType = SqlExpression.LikeB;
		
		/// <summary>
		/// Contains the type to check for.
		/// </summary>
		public SqlType Type = SqlType.String;
	}
}
