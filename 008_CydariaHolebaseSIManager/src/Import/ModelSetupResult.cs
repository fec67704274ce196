using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Common.Validation;

namespace Cydaria.HolebaseSI.Manager.Import
{
	/// <summary>
	/// Problems found while preparing models: picklist items that were referenced but absent, and
	/// picklist items that failed validation.
	/// </summary>
	public class ModelSetupResult
	{
		/// <summary>
		/// Container Format:
		/// { Formatpack.Name, {PickListName, {missingItemKeys} } }
		/// </summary>
		/// <value>The missing picklists.</value>
		public Dictionary<string, Dictionary<string, HashSet<string>>> MissingPicklists { get; private set; }

		/// <summary>
		/// Container Format:
		/// { ConfigPackName, { PicklistName,  { PicklistItemKey, Errors } } }
		/// </summary>
		/// <value>The validation errors.</value>
		public Dictionary<string, Dictionary<string, Dictionary<string, ValidationErrors>>> PickListValidationErrors { get; private set; }

		public ModelSetupResult()
			:base()
		{
			// Both containers start empty, so consumers can iterate them without checking for
			// null.
			MissingPicklists = new Dictionary<string, Dictionary<string, HashSet<string>>>();
			PickListValidationErrors = new Dictionary<string, Dictionary<string, Dictionary<string, ValidationErrors>>> ();
		}
	}
}
