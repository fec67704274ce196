/*
 * Project entity whose equality and hash code use only the inherited Id, so ProjectId and Title
 * never affect comparison.
 */
namespace Cydaria.HoleBASESI_CAD.Model.HBSIEntities
{
    public class Project : BaseHBSIEntity
    {
        public string ProjectId { get; set; }
        public string Title { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Project;
            return other != null && Id == other.Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

    }
}
