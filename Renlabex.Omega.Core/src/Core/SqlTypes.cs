/*
 * Enums for building SQL text: boolean joiners, comparison operators and value types, with alias
 * names that share the values of the core members.
 */
namespace Renlabex.Omega.Core
{
    public enum SqlBooleanType
    {
        AND = 0,
        OR = 1,
        NOT = 2
    }

    /// <summary>
    /// Each alias has the same value as its target, for example StartsWith is LikeB (5), so
    /// switches and comparisons treat the two as one operator.
    /// </summary>
    public enum SqlExpression
    {
        Equals = 0,
        GreaterThan = 1,
        LessThan = 2,
        NotEquals = 3,
        Like = 4,
        LikeB = 5,
        LikeE = 6,
        // Names callers use for the members above.
        Equal = Equals,
        Contains = Like,
        StartsWith = LikeB,
        GreaterThanOrEqual = GreaterThan,
        LessThanOrEqual = LessThan
    }

    /// <summary>
    /// The aliases collapse onto seven base values, and Enum.ToString on a shared value may print
    /// any of the names that carry it.
    /// </summary>
    public enum SqlType
    {
        String = 0,
        Number = 1,
        BigNumber = 2,
        Date = 3,
        Boolean = 4,
        Decimal = 5,
        Binary = 6,
        // Names callers use for the members above.
        Text = String,
        Char = String,
        SqlString = String,
        ANSIString = String,
        StringSql = String,
        FieldString = String,
        QuotedType = String,
        DateTime = Date,
        DateAndTime = Date,
        SqlDate = Date,
        SqlDateTime = Date,
        ddmmyyyy = Date,
        Bit = Boolean,
        Bool = Boolean,
        SqlBit = Boolean
    }
}
