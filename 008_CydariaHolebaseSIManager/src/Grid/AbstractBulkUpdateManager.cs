using Cydaria.HolebaseSI.Manager.Grid.Events;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cydaria.HolebaseSI.Manager.Grid
{
    /// <summary>
    /// Provides a base abstract class for all bulk update managers.
    /// </summary>
    public abstract class AbstractBulkUpdateManager
    {
        /// <summary>
        /// Progress stage values are fractions of the default maximum of 100 and are raised in this
        /// order by a bulk update.
        /// </summary>
        public const int BULKUPDATE_STAGE_PREPARING = 25;
        public const int BULKUPDATE_STAGE_VALIDATING = 50;
        public const int BULKUPDATE_STAGE_UPDATING = 75;
        public const int BULKUPDATE_STAGE_FINISHED = 100;

        protected string _updateMessage;

        /// <summary>
        /// Occurs when [bulk update progress changed].
        /// </summary>
        public event EventHandler<BulkUpdateEventArgs> BulkUpdateProgressChanged;

        /// <summary>
        /// Gets or sets the update message.
        /// </summary>
        public string UpdateMessage
        {
            get { return _updateMessage; }
            protected set { _updateMessage = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractBulkUpdateManager"/> class.
        /// </summary>
        public AbstractBulkUpdateManager()
        {
            // A no-op subscriber means the event is never null, so OnUpdateProgressChanged can
            // raise it without a null check.
            BulkUpdateProgressChanged += (s, e) => { };
        }

        /// <summary>
        /// Called when [update progress changed].
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="progress">The progress.</param>
        protected void OnUpdateProgressChanged(string message, int progress, int maximumProgress = 100)
        {
            // The message is stored before the event fires so handlers reading UpdateMessage see
            // the text for this stage.
            this.UpdateMessage = message;
            // MaximumProgress defaults to 100, matching the stage constants; a caller passing
            // another maximum must scale progress to it.
            this.BulkUpdateProgressChanged(this, new BulkUpdateEventArgs() { Progress = progress, MaximumProgress = maximumProgress });
        }

        /// <summary>
        /// Updates all filtered database records. If the editMode is <see cref="EditMode.SelectedRows"/>, uses the selectedIds to determine the IDs to edit.
        /// </summary>
        /// <param name="searchDefinition">The search definition.</param>
        /// <param name="propertyDefinition">The property definition.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="selectedIds">The selected ids.</param>
        /// <returns></returns>
        public abstract Task<ValidationErrors> BulkUpdate(SearchDefinition searchDefinition, PropertyDefinition propertyDefinition, object propertyValue, IList<Guid> selectedIds);

    }
}
