using System;

namespace Renlabex.Omega.Core.DataManagement
{
	/// <summary>
	/// Represents an expression type.
	/// </summary>
	public enum SqlExpression {Greater,Less,GreaterOrEqual,LessOrEqual,Equal,NotEqual,Like,NotLike,IsNull,IsNotNull,IsBlank, IsNotBlank, Between, NotBetween, BetweenB, NotBetweenB, LikeB, NotLikeB};

	/// <summary>
	/// Represents a type.
	/// </summary> 
	public enum SqlType {Integer,Long,Float,Double,Money,Datetime,String,Variable, Day, Hour, Minute, Second, Year, Month};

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
