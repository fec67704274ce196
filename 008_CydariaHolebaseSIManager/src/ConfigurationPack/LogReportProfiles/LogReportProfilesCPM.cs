using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.LogReportProfiles;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings;
using NHibernate.Criterion;
using PickList=Cydaria.HolebaseSI.Model.PickList;
using Document=Cydaria.HolebaseSI.Model.Documents.Document;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using SQLProjection=Cydaria.HolebaseSI.Model.Persistance.SQLProjection;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.LogReportProfiles
{
	/// <summary>
	/// Provides Functionality to manage the CPM Log Report Profiles
	/// </summary>
	public sealed class LogReportProfilesCPM
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public LogReportProfilesCPM()
		{
		}

		#endregion

		#region Profile

		/// <summary>
		/// Deletes the specified report profile from the database
		/// </summary>
		/// <param name="profile">Report Profile</param>
		public void DeleteProfile(LogReportProfile profile)
		{
			ServiceLocator.DirectSQLManager.Delete(profile);
		}
		#endregion

		#region Templates

		/// <summary>
		/// Gets the report templates for the specified log report profile
		/// </summary>
		/// <param name="profileId">Log Report Profile Identifier</param>
		/// <returns>A list of report templates for the specified profile</returns>
		public IList<LogReportTemplate> GetReportTemplates(Guid profileId)
		{
			return ServiceLocator.DirectSQLManager.List<LogReportTemplate>(GetReportTemplatesCriteria(profileId));
		}
		#endregion

		#region Profiles

		/// <summary>
		/// Gets a list of all log report profiles
		/// </summary>
		/// <returns>List of all log report profiles</returns>
		public IList<LogReportProfile> GetReportProfiles()
		{
			SQLCriteria	criteria = GetLogReportProfileCriteria("lrp");
				criteria.AddOrder("lrp.Name");
			return ServiceLocator.DirectSQLManager.List<LogReportProfile>(criteria);
		}

		/// <summary>
		/// Gets the log report profile with the id provided
		/// </summary>
		/// <param name="profileId">Log Report Profile Id</param>
		/// <returns>Log Report Profile</returns>
		public LogReportProfile GetReportProfile(Guid profileId)
		{
			return ServiceLocator.DirectSQLManager.Load<LogReportProfile>(profileId);
		}

		/// <summary>
		/// Tests if the specified profile exists in the database.
		/// </summary>
		/// <param name="profileId">ProfileId to check for</param>
		/// <returns>True if available, otherwise false.</returns>
		public bool IsReportProfileAvailable(Guid profileId)
		{
			SQLCriteria criteria = GetLogReportProfileCriteria("lrp", profileId);
			criteria.Projections.Add(new SQLProjection("count", "count(lrp.Id)"));

			// The count is taken within the active configuration pack, so a profile stored only in
			// another pack reports as unavailable.
			return ServiceLocator.DirectSQLManager.Load<int>(criteria) > 0;
		}

		private static SQLCriteria GetLogReportProfileCriteria(string tableAlias, Guid? profileId = null)
		{
			SQLCriteria criteria = SQLCriteria.For<LogReportProfile>(tableAlias);
			// Every profile query is restricted to the active configuration pack before any other
			// filter is added.
			ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof (LogReportProfile), criteria, tableAlias);
			if (profileId.HasValue)
			{
				criteria.AddWhere(tableAlias + ".[Id]", profileId, true);
			}
			return criteria;
		}
		#endregion

		#region Operation

		/// <summary>
		/// Deletes an existing report profile from the data store
		/// </summary>
		/// <param name="deletingProfile">Log Report Profile</param>
		public void DeleteReportProfile(LogReportProfile deletingProfile)
		{
			// The lookup is limited to the current configuration pack, so a profile with the same
			// id in another pack is not deleted.
			DetachedCriteria criteria	= DetachedCriteria.For<LogReportProfile>()
				.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())
				.Add(Restrictions.IdEq(deletingProfile.Id));
			try
			{
				// A profile not found in the current pack is silently ignored.
				LogReportProfile profile = ServiceLocator.Persistance.Load<LogReportProfile>(criteria);		//Deletes profile
				if (profile != null)
				{
					ServiceLocator.Persistance.Delete(profile);
					criteria	= DetachedCriteria.For<LogReportProfile>()
						.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria())			//Deletes children
						.Add(Restrictions.Eq("uui_LogReportProfile", deletingProfile.Id));
					//templates are deleted on cascade
				}
			}
			catch (Exception ex)
			{
				// Delete failures are logged and reported to the caller as FailedToDelete.
				Log.Error(String.Format("Failed to delete report profile, where id is {0}.", deletingProfile.Id), ex);
				throw new LogReportProfileException(LogReportProfileException.ErrorType.FailedToDelete, ex.ToString());
			}
		}
		
		/// <summary>
		/// Save report profile
		/// </summary>
		/// <param name="profile">Log Report Profile</param>
		/// <param name="newTemplates">New report templates</param>
		/// <param name="updatedTemplates">Updated report templates</param>
		/// <param name="removedTemplates">Removed report templates</param>
		public void SaveOrUpdateReportProfile(LogReportProfile profile, List<LogReportTemplate> newTemplates, List<LogReportTemplate> updatedTemplates, List<LogReportTemplate> removedTemplates)
		{
			ValidationErrors	errors		= ValidateProfile(profile);

			if (!errors.HasValidationErrors)
			{
				try
				{
					// An existing row for the id decides update versus insert; creation stamps are
					// set only on first insert and are left untouched on update.
					if (ServiceLocator.DirectSQLManager.Load<LogReportProfile>(profile.Id) == null)
					{
						profile.CreatedOn		= DateTime.Now;
						profile.uui_CreatedBy	= ServiceLocator.Manager.Auth.CurrentUserId;

						ServiceLocator.DirectSQLManager.Insert(profile);
					}
					else
					{
						ServiceLocator.DirectSQLManager.Update(profile);
					}

					// Templates are written after the profile so inserted templates can refer to a
					// profile row that already exists.
					SaveChildren(newTemplates, updatedTemplates, removedTemplates);
				}
				catch (Exception ex)
				{
					// Any failure while saving, including an update or template failure, is
					// reported as FailedToInsert with the full exception text.
					throw new LogReportProfileException(LogReportProfileException.ErrorType.FailedToInsert, ex.ToString());
				}
			}
			else
			{
				// Validation failures are thrown before anything is written to the database.
				throw new HBValidationFailedException("Report Profile Failed Validation", errors);
			}
		}

		/// <summary>
		/// Validates a Log Report Profile
		/// </summary>
		/// <param name="profile">Log Report Profile to validate</param>
		/// <returns>Validation errors</returns>
		public ValidationErrors ValidateProfile(LogReportProfile profile)
		{
			ValidationErrors	errors		= new ValidationErrors();
				
				//check name
			SQLCriteria			criteria	= GetLogReportProfileCriteria("lrp");				//Can't check uix on DB because not unique across config packs.
				criteria.AddWhere("lrp.Name", profile.Name, true);
				// The profile being saved is excluded so re-saving an existing profile under its
				// own name does not count as a duplicate.
				criteria.AddWhere("lrp.Id != @profileId", true);
				criteria.Parameters.Add("@profileId", profile.Id);
				criteria.Projections.Add(new SQLProjection("count", "count(lrp.Id)"));
				
				if (ServiceLocator.DirectSQLManager.Load<int>(criteria) != 0)
				{
					errors.Add(new ValidationError("Profile with same name already exists : " + profile.Name,
						ValidationStatus.AlreadyExists, ValidationSource.Field));
				}

			return errors;
		}

		/// <summary>
		/// Validates a Log Report Template
		/// </summary>
		/// <param name="template">Log Report Template to validate</param>
		/// <returns>Validation errors</returns>
		public ValidationErrors ValidateReportTemplate(LogReportTemplate template)
		{
			ValidationErrors	errors		= new ValidationErrors();

			return errors;
		}
		#endregion

		#region CPM
		/// <summary>
		/// Gets a collection of all entities that are part of the report profiles
		/// </summary>
		/// <returns>List containing Report Profile and all child entities</returns>
		public Dictionary<Type, List<CPMEntity>> GetExportItems()
		{
			// Every key is added up front so callers can index each type even when its list is
			// empty.
			Dictionary<Type, List<CPMEntity>> retval	= new Dictionary<Type, List<CPMEntity>>();
			retval.Add(typeof(LogReportProfile), new List<CPMEntity>());
			retval.Add(typeof(LogReportTemplate), new List<CPMEntity>());
			retval.Add(typeof(Scale), new List<CPMEntity>());
			retval.Add(typeof(PaperSize), new List<CPMEntity>());
			retval.Add(typeof(Document), new List<CPMEntity>());

			IList<LogReportProfile>		profiles				= GetReportProfiles();
			List<LogReportTemplate>		templates				= GetReportTemplates().ToList();
			IList<PaperSize>			paperSizes				= ServiceLocator.CPM.PaperSettings.GetPaperSizes();
			IList<Scale> 				scales					= ServiceLocator.CPM.PaperSettings.GetScales();
			PropertyDefinition			propertyDefinition		= ServiceLocator.CPM.Model.GetProperty(Manager.Persistance.ModelNames.Location.EntityName,
				Manager.Persistance.ModelNames.Location.TYPE);
			PickListGroupDefinition		pickListGroupDefinition	= ServiceLocator.CPM.PickList.GetGroupDefinition(propertyDefinition);

			Dictionary<Type, List<CPMEntity>>				pickLists				= ServiceLocator.CPM.PickList.GetExportItems(pickListGroupDefinition);
			// Without the Location Type picklist no template could be kept, so the export stops
			// here instead of returning profiles with no templates.
			if (!pickLists.ContainsKey(typeof (PickList)))
				throw new LogReportProfileException(LogReportProfileException.ErrorType.ReportDoesNotExist, "Location Type picklist not found");

			// Only templates whose location type appears in the exported Location Type picklist
			// are kept, so the export never references a picklist entry it does not carry.
			templates.RemoveAll(t => !pickLists[typeof (PickList)].Any(p => p.Id == t.uui_LogReportLocationType));

			retval[typeof(LogReportProfile)].AddRange(profiles);
			retval[typeof(LogReportTemplate)].AddRange(templates);
			retval[typeof(PaperSize)].AddRange(paperSizes);
			retval[typeof(Scale)].AddRange(scales);
			// Picklist entries are merged in after the fixed entries so the merge sees the
			// Location Type lists alongside the profile data.
			CPMImportFunctions.MergeExportDictionaries(retval, pickLists);

			// Documents are gathered from the filtered template list, so a document linked only to
			// a dropped template is left out; a missing document is skipped.
			foreach (var template in templates)
			{
				Document doc	= ServiceLocator.Manager.Document.GetDocument(template.uui_Document);
				if (doc != null)
				{
					retval[typeof(Document)].Add(doc);
				}
			}

			return retval;
		}

		/// <summary>
		/// Deletes the templates of the specified profile
		/// </summary>
		/// <param name="profileId">Profile id</param>
        public void DeleteTemplates(Guid profileId)
		{
			IList<LogReportTemplate>	templates	= GetReportTemplates(profileId);
			ServiceLocator.Persistance.Delete(templates.ToArray());
		}
		#endregion

		#region Private Methods

		private void SaveChildren(List<LogReportTemplate> newTemplates, List<LogReportTemplate> updatedTemplates, List<LogReportTemplate> removedTemplates)
		{
			// Each batch is sent only when non-empty; lists must not be null.
			if (newTemplates.Count > 0)
			ServiceLocator.DirectSQLManager.Insert(newTemplates.ToArray());
			if (updatedTemplates.Count > 0)
			ServiceLocator.DirectSQLManager.Update(updatedTemplates.ToArray());
			if (removedTemplates.Count > 0)
			ServiceLocator.DirectSQLManager.Delete(removedTemplates.ToArray());
		}

		private IList<LogReportTemplate> GetReportTemplates()
		{
			return ServiceLocator.DirectSQLManager.List<LogReportTemplate>(GetReportTemplatesCriteria());
		}

		private SQLCriteria GetReportTemplatesCriteria(Guid? profileId = null)
		{
			SQLCriteria criteria	= SQLCriteria.For<LogReportTemplate>("lrt");
				ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(LogReportTemplate), criteria, "lrt");
				
                if (profileId != null)
				{
					criteria.AddWhere("lrt.LogReportProfile", profileId.Value, true);
				}

				// Templates come back ordered by type and then by their order value.
				criteria.AddOrder("lrt.[Type]");
				criteria.AddOrder("lrt.[Order]");

			return criteria;
		}
		#endregion
	}
}
