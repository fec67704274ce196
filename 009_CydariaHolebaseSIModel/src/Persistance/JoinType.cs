/*
 * Join kinds; zero-initialized values read as InnerJoin, since None is negative.
 */
namespace Cydaria.HolebaseSI.Model.Persistance
{
    public enum JoinType
    {
        None = -666,
        InnerJoin = 0,
        LeftOuterJoin = 1,
        RightOuterJoin = 2,
        FullJoin = 4
    }
}
