/*
 * Holds the state of one cascading delete: each model to delete mapped to the child entity
 * definitions and ids the cascade reaches, a timestamp, the validation errors collected and the
 * reference properties to remove. Only code in this assembly can construct it.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Dynamic;
using System.Collections;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Export;
using Cydaria.HolebaseSI.Manager.Common;
using System.Resources;
using Cydaria.HolebaseSI.Model.Model;
using Cydaria.HolebaseSI.Manager.Tree;
using System.Collections.Concurrent;
using Cydaria.HolebaseSI.Model.Tree;
using NHibernate.SqlCommand;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.SystemConfiguration;

namespace Cydaria.HolebaseSI.Manager.Model
{
    public sealed class CascadeDelete
    {
        internal CascadeDelete(Dictionary<DynamicModel, IEnumerable<Tuple<EntityDefinition, ICollection<Guid>>>> dynamicModelsAndCascadedChildren)
        {
            // Taken once from the audit service at construction; the internal setter still lets
            // code in this assembly replace it.
            this.Timestamp = ServiceLocator.Audit.GetServerTimestamp();
            // Stores the caller's dictionary itself, not a copy, and the private setter keeps that
            // reference fixed afterwards.
            this.DynamicModelsAndCascadedChildren = dynamicModelsAndCascadedChildren;
            this.ValidationErrors = new ValidationErrors();
            // Both collections start empty; their public setters let callers swap in other
            // instances.
            this.ReferencePropertiesToDelete = new List<CascadeDeleteReference>();
        }

        public DateTime Timestamp { get; internal set; }
        public Dictionary<DynamicModel, IEnumerable<Tuple<EntityDefinition, ICollection<Guid>>>> DynamicModelsAndCascadedChildren { get; private set; }
        public ValidationErrors ValidationErrors { get; set; }
        public List<CascadeDeleteReference> ReferencePropertiesToDelete { get; set; }
    }
}
