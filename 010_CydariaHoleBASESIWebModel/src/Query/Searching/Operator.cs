/*
 * Lists comparison operators for search conditions, most with a negated form. Members number
 * implicitly from None at 0 to InSubQuery at 27.
 */
namespace Cydaria.HoleBASESI.Web.Model.Query.Searching
{
    public enum Operator
    {
        None,
        In,
        NotIn,
        Like,
        NotLike,
        CaseInsensitiveLike,
        NotCaseInsensitiveLike,
        Equals,
        NotEquals,
        CaseInsensitiveEquals,
        NotCaseInsensitiveEquals,
        BeginsWith,
        NotBeginsWith,
        CaseInsensitiveBeginsWith,
        NotCaseInsensitiveBeginsWith,
        EndsWith,
        NotEndsWith,
        CaseInsensitiveEndsWith,
        NotCaseInsensitiveEndsWith,
        LessThan,
        NotLessThan,
        LessThanOrEqualTo,
        NotLessThanOrEqualTo,
        GreaterThan,
        NotGreaterThan,
        GreaterThanOrEqualTo,
        NotGreaterThanEqualTo,
        InSubQuery,
        /// <summary>
        /// Contains and NotContains alias Like and NotLike at values 3 and 4, so a switch cannot
        /// have a case for both names of one value.
        /// </summary>
        Contains = Like,
        NotContains = NotLike
    }
}
