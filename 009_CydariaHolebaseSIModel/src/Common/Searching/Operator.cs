/*
 * Comparison operators for search filters. Most come in positive and Not pairs, and the text
 * matches also have case-insensitive variants. Contains and NotContains are aliases of Like and
 * NotLike, so they hold the same values and compare equal to them.
 */
namespace Cydaria.HolebaseSI.Model.Common.Searching
{
    public enum Operator
    {
        None,
        In,
        NotIn,
        Like,
        Contains = Like,
        NotLike,
        NotContains = NotLike,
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
        NotInSubQuery
    }
}
