using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Persistance
{
    /// <summary>
    /// Audit changes grouped by entity definition, with one id list per entity in each of the
    /// inserted, updated and deleted maps.
    /// </summary>
    public class AuditReport
    {
        /// <summary>
        /// Gets a value indicating whether this audit report has any changes.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it has changes; otherwise, <c>false</c>.
        /// </value>
        public bool HasChanges => InsertedItems.Count > 0
                                  || UpdatedItems.Count > 0 || DeletedItems.Count > 0;

        /// <summary>
        /// Gets or sets the last database update date at the time the report was generated.
        /// </summary>
        /// <value>
        /// The maximum date.
        /// </value>
        public DateTime MaxDate { get; set; }

        /// <summary>
        /// Gets or sets the inserted items.
        /// </summary>
        /// <value>
        /// The inserted items.
        /// </value>
        public Dictionary<EntityDefinition, List<Guid>> InsertedItems { get; set; }

        /// <summary>
        /// Gets or sets the updated items.
        /// </summary>
        /// <value>
        /// The updated items.
        /// </value>
        public Dictionary<EntityDefinition, List<Guid>> UpdatedItems { get; set; }

        /// <summary>
        /// Gets or sets the deleted items.
        /// </summary>
        /// <value>
        /// The deleted items.
        /// </value>
        public Dictionary<EntityDefinition, List<Guid>> DeletedItems { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuditReport"/> class.
        /// </summary>
        public AuditReport()
        {
            // All three maps start empty, so HasChanges is false until an item is added.
            InsertedItems = new Dictionary<EntityDefinition, List<Guid>>();
            UpdatedItems = new Dictionary<EntityDefinition, List<Guid>>();
            DeletedItems = new Dictionary<EntityDefinition, List<Guid>>();
        }

        /// <summary>
        /// Adds the inserted item.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="id">The identifier.</param>
        public void AddInsertedItem(EntityDefinition entity, Guid id)
        {
            AddItem(InsertedItems, entity, id);
        }

        /// <summary>
        /// Adds the updated item.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="id">The identifier.</param>
        public void AddUpdatedItem(EntityDefinition entity, Guid id)
        {
            AddItem(UpdatedItems, entity, id);
        }

        /// <summary>
        /// Adds the deleted item.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="id">The identifier.</param>
        public void AddDeletedItem(EntityDefinition entity, Guid id)
        {
            AddItem(DeletedItems, entity, id);
        }

        /// <summary>
        /// Creates the id list for an entity the first time that entity is seen, then appends to
        /// it. Ids are not deduplicated, so adding the same id twice stores it twice. Entity keys
        /// are matched by the dictionary's equality for EntityDefinition.
        /// </summary>
        private void AddItem(Dictionary<EntityDefinition, List<Guid>> list, EntityDefinition entity, Guid id)
        {
            if (!list.ContainsKey(entity))
            {
                list.Add(entity, new List<Guid>());
            }

            // The list is known to exist here because the branch above created it if it was
            // missing.
            list[entity].Add(id);
        }
    }
}
