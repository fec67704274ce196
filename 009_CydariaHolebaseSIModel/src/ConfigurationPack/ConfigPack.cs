/*
 * Describes a configuration pack itself: its name, creator, source pack, author, region and
 * version text. It derives from Entity, not CPMEntity, so it has no KeyProperties or ResetId.
 */
using System;
using Newtonsoft.Json;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack
{
    [Serializable]
    public class ConfigPack : Entity
    {
        #region Constructors

        public ConfigPack()
        {
            // Set from the local clock each time an instance is constructed, including the Guid
            // overload, which runs this constructor first.
            DateCreate = DateTime.Now;
            IsActive = true;
        }

        public ConfigPack(Guid id) : this()
        {
            // Runs after the parameterless constructor, so DateCreate and IsActive already hold
            // their defaults when Id is assigned.
            Id = id;
        }

        #endregion

        #region Properties

        public virtual string Name { get; set; }

        public virtual DateTime DateCreate { get; set; }

        public virtual Guid? CreatedBy { get; set; }

        public virtual Guid? SourceConfigPack { get; set; }

        public virtual bool IsActive { get; set; }

        public virtual string Author { get; set; }

        public virtual string Region { get; set; }

        public virtual string KeyName { get; set; }

        public virtual string HBSIVersion { get; set; }
        #endregion
    }
}
