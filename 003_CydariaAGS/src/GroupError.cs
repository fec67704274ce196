namespace Cydaria.AGS
{
    /// <summary>
    /// A message raised against a group; adds no members to the Information base, whose Type it
    /// shares.
    /// </summary>
    public class GroupError : Cydaria.AGS.Information
    {
    }
}
