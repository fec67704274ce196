/*
 * Keeps an in-memory cache of trigger sets with their levels and themes, and validates, adds,
 * updates and deletes those records, writing each change through to persistence. A trigger set
 * turns a numeric trigger value on one entity into a theme code. The code is chosen by From/To
 * bands, which up to three filter properties and a unit can narrow, and it is stored in a decimal
 * result property that the set creates on its entity. RunTriggerSet computes that code for one
 * in-memory model, while RunTriggerSetAllData rewrites the result column for a whole table with
 * generated SQL inside one transaction. The lookup methods read only the cached collections, which
 * stay empty until Initialise or AddTriggerSet fills them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Picklist;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Picklist.Transforms;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.TriggerSet
{
	public class TriggerSetCPM
	{
		/// <summary>
		/// Sentinel stored in the filter and unit property-name fields to mark that slot as unused.
		/// A null or empty name is not the same as NotSet: the four Get...FilterSet checks count it
		/// as set, and RunTriggerSet treats an empty primary or unit name as invalid input.
		/// </summary>
		private const string NOTSET = "NotSet";

		/// <summary>
		/// Flat list of loaded sets. GetTriggerPropertyDefinitions walks this list, while
		/// GetTriggerSet and GetTriggerSets read the keys of _triggerSetsLevels instead, so add and
		/// delete must change both.
		/// </summary>
		private IList<TriggerSetDefinition> _triggerSets = new List<TriggerSetDefinition>();

		/// <summary>
		/// Levels for each set, keyed by the set object. The indexer and TryGetValue rely on the
		/// key type's equality, so callers must pass a definition equal to the one cached by
		/// Initialise or AddTriggerSet.
		/// </summary>
		private Dictionary<TriggerSetDefinition, List<TriggerLevelDefinition>> _triggerSetsLevels = new Dictionary<TriggerSetDefinition, List<TriggerLevelDefinition>>();

		/// <summary>
		/// Themes for each set, keyed the same way as the levels; Initialise and AddTriggerSet give
		/// every set they register an entry here, even when it has no themes.
		/// </summary>
		private Dictionary<TriggerSetDefinition, List<TriggerThemeDefinition>> _triggerSetsThemes = new Dictionary<TriggerSetDefinition, List<TriggerThemeDefinition>>();


		/// <summary>
		/// Every loaded level across all sets. GetTriggerLevel searches it by id, and
		/// ValidateDeleteTriggerTheme searches it for levels that still point at a theme.
		/// </summary>
		private List<TriggerLevelDefinition> _triggerLevels = new List<TriggerLevelDefinition>();

		/// <summary>
		/// Every loaded theme across all sets; GetTriggerTheme and TriggerThemeExists search it by
		/// id.
		/// </summary>
		private List<TriggerThemeDefinition> _triggerThemes = new List<TriggerThemeDefinition>();

		/// <summary>
		/// Only Initialise takes this lock; the add, update and delete methods change the same
		/// collections without it.
		/// </summary>
		private object _lockObject = new object();

		/// <summary>
		/// Field checks that every trigger set needs. All checks run, so one call reports every
		/// missing field, and uniqueness is only asked of the manager when an entity name is
		/// present.
		/// </summary>
		public ValidationErrors ValidateTriggerSet(TriggerSetDefinition triggerSet)
		{
			ValidationErrors errors = new ValidationErrors();
			if (string.IsNullOrEmpty(triggerSet.Name))
			{
				errors.Add(new ValidationError(TriggerSetResources.NameRequired));
			}
			if (string.IsNullOrEmpty(triggerSet.EntityName))
			{
				errors.Add(new ValidationError(TriggerSetResources.GroupTableRequired));
			}
			else
			{
				errors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(triggerSet));
			}
			if (string.IsNullOrEmpty(triggerSet.TriggerValuePropertyName))
			{
				errors.Add(new ValidationError(TriggerSetResources.TriggerValueRequired));
			}

			return errors;
		}

		/// <summary>
		/// Validation for a new set. It builds the result property the set would create, runs the
		/// model's add-property rules on it, then adds the set's own field rules. GetNewProperty
		/// already clamps an Order above 1000 to 999 on the argument during this call.
		/// </summary>
		public ValidationErrors ValidateAddTiggerSet(TriggerSetDefinition triggerSet)
		{
			ValidationErrors errors = new ValidationErrors();
			PropertyDefinition property = this.GetNewProperty(triggerSet);
			errors.AddRange(ServiceLocator.CPM.Model.ValidateAddProperty(property));

			errors.AddRange(this.ValidateTriggerSet(triggerSet));
			return errors;
		}

		/// <summary>
		/// Validation for an edit. GetExistingProperty finds the result property under the cached
		/// set's entity and name and writes the incoming name, order, description and active flag
		/// into it before the model's update rules check it.
		/// </summary>
		public ValidationErrors ValidateUpdateTriggerSet(TriggerSetDefinition triggerSet)
		{
			ValidationErrors errors = new ValidationErrors();
			PropertyDefinition property = this.GetExistingProperty(triggerSet);
			if (property == null)
			{
				// The message names the incoming entity and name, although the lookup used the
				// cached set's values.
				errors.Add(new ValidationError(ModelResources.UnableToFindProperty + " : " + triggerSet.EntityName + "." + triggerSet.Name));
			}
			else
			{
				errors.AddRange(ServiceLocator.CPM.Model.ValidateUpdateProperty(property));
			}
			TriggerSetDefinition chkTriggerSet = this.GetTriggerSet(triggerSet.Id);
			// The group is compared with the cached copy of the set found by Id, not with the
			// database record; any change of EntityName is reported.
			if (chkTriggerSet.EntityName != triggerSet.EntityName)
			{
				errors.Add(new ValidationError("Cannot change the group of a trigger set"));
			}
			errors.AddRange(this.ValidateTriggerSet(triggerSet));
			return errors;
		}

		/// <summary>
		/// Per-level field checks, all raised as warnings. From and To must each fit the digit
		/// limits, a theme must be chosen, each non-empty filter must be the Guid of an existing
		/// pick list, and the band rules of ValidateTriggerLevelValues are added last. A level with
		/// neither bound receives two warnings, one here and one from ValidateTriggerLevelValues.
		/// </summary>
		public ValidationErrors ValidateTriggerLevel(TriggerLevelDefinition triggerLevelDefinition)
		{
			ValidationErrors errors = new ValidationErrors();
			if (!triggerLevelDefinition.From.HasValue && !triggerLevelDefinition.To.HasValue)
			{
				errors.Add(new ValidationError(TriggerSetResources.FromAndToNotSet, ValidationStatus.Warning));
			}
			if (triggerLevelDefinition.From.HasValue)
			{
				// "#.#" in the invariant culture writes the integer digits, with any minus sign,
				// and at most one rounded fraction digit. For example 12345678901234.56 becomes
				// "12345678901234.6", whose 14 integer characters exceed 13 and raise the warning;
				// zero formats as an empty string and passes.
				string[] splits = triggerLevelDefinition.From.Value.ToString("#.#", CultureInfo.InvariantCulture).Split('.');

				if (splits[0].Length > 13 || (splits.Length > 1 && splits[1].Length > 10))
					errors.Add(new ValidationError(TriggerSetResources.InvalidFromValue, ValidationStatus.Warning));
			}
			if (triggerLevelDefinition.To.HasValue)
			{
				string[] splits = triggerLevelDefinition.To.Value.ToString("#.#", CultureInfo.InvariantCulture).Split('.');

				if (splits[0].Length > 13 || (splits.Length > 1 && splits[1].Length > 10))
					errors.Add(new ValidationError(TriggerSetResources.InvalidToValue, ValidationStatus.Warning));
			}
			if (!triggerLevelDefinition.uui_TriggerThemeDefinition.HasValue)
			{
				errors.Add(new ValidationError("Theme has not been set", ValidationStatus.Warning));
			}

			// The three filters are checked independently; the label passed in is only used in the
			// not-found message.
			errors.AddRange(ValidatePickListFilter(triggerLevelDefinition.PrimaryFilter, "Primary"));
			errors.AddRange(ValidatePickListFilter(triggerLevelDefinition.SecondaryFilter, "Secondard"));
			errors.AddRange(ValidatePickListFilter(triggerLevelDefinition.TertiaryFilter, "Tertiary"));

			ValidationErrors levelErrors = this.ValidateTriggerLevelValues(triggerLevelDefinition);

			errors.AddRange(levelErrors);
			return errors;
		}

		/// <summary>
		/// An empty or null value means the filter is unused and gives no error. A value that
		/// parses as a Guid must find a pick list, and any other text, such as free text or
		/// "Empty", produces the invalid-id error.
		/// </summary>
		private ValidationErrors ValidatePickListFilter(string value, string filterName)
		{
			ValidationErrors errors = new ValidationErrors();

			if(!string.IsNullOrEmpty(value))
			{
				Guid id = Guid.Empty;

				if(Guid.TryParse(value, out id))
				{
					PickList pl = ServiceLocator.CPM.PickList.GetFromId(id);
					if(pl == null)
					{
						errors.Add(new ValidationError("Pick list could not be found for " + filterName + " filter : " + value));
					}
				}
				else
				{
					errors.Add(new ValidationError("Primary filter has an invalid picklist Id : " + value));
				}
			}

			return errors;
		}

		/// <summary>
		/// Theme checks, both warnings: the code must fit 7 integer characters under the same "#.#"
		/// formatting, and a description is required. For example 12345678.9 formats as
		/// "12345678.9", whose 8 integer digits raise InvalidCodeValue.
		/// </summary>
		public ValidationErrors ValidateTriggerTheme(TriggerThemeDefinition triggerThemeDefinition)
		{
			ValidationErrors errors = new ValidationErrors();

			string[] splits = triggerThemeDefinition.Code.ToString("#.#", CultureInfo.InvariantCulture).Split('.');

			if (splits[0].Length > 7 || (splits.Length > 1 && splits[1].Length > 2))
				errors.Add(new ValidationError(TriggerSetResources.InvalidCodeValue, ValidationStatus.Warning));

			if (string.IsNullOrEmpty(triggerThemeDefinition.Description))
			{
				errors.Add(new ValidationError(TriggerSetResources.DescriptionRequired, ValidationStatus.Warning));
			}

			return errors;
		}

		/// <summary>
		/// Band-order rules. Only when both bounds exist are they compared: From 10 and To 5 gives
		/// FromHasLessTo, and From 5 and To 5 gives FromEqualsTo. With neither bound it warns
		/// BothFromAndToNull, and a single bound is accepted as an open-ended band. The theme id
		/// fills each message. These are the only checks AddTriggerLevel and UpdateTriggerLevel
		/// run.
		/// </summary>
		public ValidationErrors ValidateTriggerLevelValues(TriggerLevelDefinition triggerLevelDefinition)
		{
			ValidationErrors errors = new ValidationErrors();
			if (triggerLevelDefinition.From.HasValue && triggerLevelDefinition.To.HasValue)
			{
				if (triggerLevelDefinition.From > triggerLevelDefinition.To)
				{
					errors.Add(new ValidationError(string.Format(TriggerSetResources.FromHasLessTo, 
										triggerLevelDefinition.uui_TriggerThemeDefinition), ValidationStatus.Warning));
				}
				else if (triggerLevelDefinition.From == triggerLevelDefinition.To)
				{
					errors.Add(new ValidationError(string.Format(TriggerSetResources.FromEqualsTo,
										triggerLevelDefinition.uui_TriggerThemeDefinition), ValidationStatus.Warning));
				}
			}
			else if (!triggerLevelDefinition.From.HasValue && !triggerLevelDefinition.To.HasValue)
			{
				errors.Add(new ValidationError(string.Format(TriggerSetResources.BothFromAndToNull,
										triggerLevelDefinition.uui_TriggerThemeDefinition), ValidationStatus.Warning));
			}
			return errors;
		}

		/// <summary>
		/// Cross-level checks over a whole list, returning the warnings for each level. For every
		/// level it reports another level with identical filters, unit and bounds, then compares
		/// its band with each level that shares its filters and unit, to report overlaps and
		/// clashing open-ended bands. Levels are told apart by Id, so an entry is never compared
		/// with itself.
		/// </summary>
		public Dictionary<TriggerLevelDefinition, ValidationErrors> ValidateTriggerLevels(List<TriggerLevelDefinition> triggerLevelDefinitions, 
											List<BasicPicklist> primaryPickLists, List<BasicPicklist> secondaryPickLists, List<BasicPicklist> unitPickLists)
		{
			Dictionary<TriggerLevelDefinition, ValidationErrors> response = new Dictionary<TriggerLevelDefinition, ValidationErrors>();
		
			List<decimal> rangesChecked = new List<decimal>();

			foreach (TriggerLevelDefinition trigger in triggerLevelDefinitions)
			{
				List<string> errors = new List<string>();
				ValidationErrors vErrors = new ValidationErrors();

				// Filters are compared as exact strings, so the same pick-list Guid in different
				// letter case counts as a different combination. Only the first duplicate found is
				// reported.
				var sameCombinationTrigger = triggerLevelDefinitions.FirstOrDefault(t => (t.PrimaryFilter == trigger.PrimaryFilter
										&& t.SecondaryFilter == trigger.SecondaryFilter && t.TertiaryFilter == trigger.TertiaryFilter
										&& t.uui_Unit == trigger.uui_Unit && t.From == trigger.From && t.To == trigger.To && t.Id != trigger.Id));

				string combination = string.Empty;

				if (sameCombinationTrigger != null)
				{
					combination = GetCombinationFromTriggerLevel(sameCombinationTrigger);
					errors.Add(string.Format(TriggerSetResources.DuplicateCombinations, combination));
				}

				List<string> isPrimart = new List<string>();

				// The comparison group for overlaps: same three filters and unit, itself excluded.
				// The bands inside one group are the ones the run methods choose between.
				List<TriggerLevelDefinition> sameParent = triggerLevelDefinitions.FindAll(t => (t.PrimaryFilter == trigger.PrimaryFilter
						&& t.SecondaryFilter == trigger.SecondaryFilter && t.TertiaryFilter == trigger.TertiaryFilter
						&& t.uui_Unit == trigger.uui_Unit && t.Id != trigger.Id));
					
				foreach (TriggerLevelDefinition checkTrigger in sameParent)
				{
					decimal? fromValue = trigger.From;
					decimal? toValue = trigger.To;
					string customError = "";
					if (checkTrigger != null)
					{
						// Description of the other level's theme, used in the overlap messages. It
						// stays null when that level has no theme or the theme is not in the
						// cache.
						string theme = null;
						if (checkTrigger.uui_TriggerThemeDefinition.HasValue)
						{
							TriggerThemeDefinition td = this.GetTriggerTheme(checkTrigger.uui_TriggerThemeDefinition.Value);

							if (td != null)
							{
								theme = td.Description;
							}
						}
						
						// Both bands closed. Each check overwrites customError, so a pair yields
						// at most one message: 0–10 against 5–20 starts below and ends inside,
						// 10–30 starts inside and ends beyond, 0–30 contains it, 10–15 lies
						// within. Touching bands such as 0–5 against 5–20 pass, since From is
						// exclusive and To inclusive. 5–15 against 5–20 is reported only on the
						// 5–20 level, as that pair fails all four tests seen from the 5–15 side.
						if ((fromValue.HasValue && toValue.HasValue) && (checkTrigger.From.HasValue && checkTrigger.To.HasValue))
						{
							if (fromValue < checkTrigger.From && checkTrigger.From < toValue && toValue <= checkTrigger.To)
							{
								customError = string.Format(TriggerSetResources.FromAndToOverlaps, theme, checkTrigger.From, checkTrigger.To);
							}
		
							if (fromValue >= checkTrigger.From && toValue > checkTrigger.To && fromValue < checkTrigger.To)
							{
								customError = string.Format(TriggerSetResources.FromAndToOverlaps, theme, checkTrigger.From, checkTrigger.To);
							}

							if (fromValue < checkTrigger.From && toValue > checkTrigger.To)
							{
								customError = string.Format(TriggerSetResources.FromAndToOverlaps, theme, checkTrigger.From, checkTrigger.To);
							}

							if (fromValue > checkTrigger.From && toValue < checkTrigger.To)
							{
								customError = string.Format(TriggerSetResources.FromAndToOverlaps, theme, checkTrigger.From, checkTrigger.To);
							}
						}
						else if (fromValue.HasValue)
						{
							if ((checkTrigger.From.HasValue) && (checkTrigger.To.HasValue))
							{
								if (fromValue < checkTrigger.To)
								{
									customError = string.Format(TriggerSetResources.FromOverlaps, theme , checkTrigger.From, checkTrigger.To);
								}
							}
							else if(!checkTrigger.To.HasValue)
							{
								errors.Add(string.Format(TriggerSetResources.EmptyToExists));
							}
						}
						else if (toValue.HasValue)
						{
							if ((checkTrigger.From.HasValue) && (checkTrigger.To.HasValue))
							{
								if (toValue > checkTrigger.From)
								{
									customError = string.Format(TriggerSetResources.ToOverlaps, theme, checkTrigger.From, checkTrigger.To);
								}
							}
							else if (!checkTrigger.From.HasValue)
							{
								errors.Add(string.Format(TriggerSetResources.EmptyFromExists));
							}
						}

						if(!string.IsNullOrEmpty(customError))
						{
							errors.Add(customError);
						}
					}
				}
			
				// Every collected message becomes a warning, so this method never produces
				// critical errors.
				foreach (string error in errors)
				{
					vErrors.Add(new ValidationError(error, ValidationStatus.Warning));
				}

				// If the same level object appears twice in the input, only its first result is
				// kept.
				if (!response.ContainsKey(trigger))
				{
					response.Add(trigger, vErrors);
				}
			}

			return response;
		}

		/// <summary>
		/// Flags repeated theme codes within the list. The first theme with a code passes and each
		/// later one gets CodeNeedsToBeUnique; codes 1, 2, 1 flag only the third. Decimal equality
		/// treats 1.0 and 1 as the same code.
		/// </summary>
		public Dictionary<TriggerThemeDefinition, ValidationErrors> ValidateTriggerThemes(List<TriggerThemeDefinition> triggerThemeDefinitions)
		{
			Dictionary<TriggerThemeDefinition, ValidationErrors> response = new Dictionary<TriggerThemeDefinition, ValidationErrors>();

			List<decimal> checkCodes = new List<decimal>();

			foreach (TriggerThemeDefinition trigger in triggerThemeDefinitions)
			{
				List<string> errors = new List<string>();
				ValidationErrors vErrors = new ValidationErrors();

				if (checkCodes.Contains(trigger.Code))
				{
					int checkCode = Convert.ToInt32(Math.Floor(trigger.Code));
					errors.Add(string.Format(TriggerSetResources.CodeNeedsToBeUnique, trigger.Code));
					
				}
				else
				{
					checkCodes.Add(trigger.Code);
				}

				List<string> checkDescriptions = new List<string>();
				checkDescriptions.Add(trigger.Description);

				foreach (string error in errors)
				{
					vErrors.Add(new ValidationError(error, ValidationStatus.Warning));
				}

				if (!response.ContainsKey(trigger))
				{
					response.Add(trigger, vErrors);
				}
			}

			return response;
		}

		/// <summary>
		/// Builds the readable description used in the duplicate-combination message. Filters that
		/// parse as a Guid are replaced by the pick list's Value, other filter text is used as
		/// written, and the unit is always resolved through the pick list. Parts are joined with "
		/// - " in the order primary, secondary, tertiary, unit, From, To, so a level with only
		/// bounds gives " - From: 5 - To: 20" (labels from TriggerSetResources) with a leading
		/// separator.
		/// </summary>
		private string GetCombinationFromTriggerLevel(TriggerLevelDefinition triggerLevelDefinition)
		{
			string response = string.Empty;

			string primary = string.Empty;
			string secandary = string.Empty;
			string tertiary = string.Empty;
			string unit = string.Empty;

			if(!string.IsNullOrEmpty(triggerLevelDefinition.PrimaryFilter))
			{
				Guid id = Guid.Empty;

				if(Guid.TryParse(triggerLevelDefinition.PrimaryFilter, out id))
				{
					primary = ServiceLocator.CPM.PickList.GetFromId(id).Value;
				}
				else
				{
					primary = triggerLevelDefinition.PrimaryFilter;
				}
			}

			if(!string.IsNullOrEmpty(triggerLevelDefinition.SecondaryFilter))
			{
				Guid id = Guid.Empty;

				if(Guid.TryParse(triggerLevelDefinition.SecondaryFilter, out id))
				{
					secandary = ServiceLocator.CPM.PickList.GetFromId(id).Value;
				}
				else
				{
					secandary = triggerLevelDefinition.SecondaryFilter;
				}
				
			}

			if(!string.IsNullOrEmpty(triggerLevelDefinition.TertiaryFilter))
			{
				Guid id = Guid.Empty;

				if(Guid.TryParse(triggerLevelDefinition.TertiaryFilter, out id))
				{
					tertiary = ServiceLocator.CPM.PickList.GetFromId(id).Value;
				}
				else
				{
					tertiary = triggerLevelDefinition.TertiaryFilter;
				}
				
			}

			if (triggerLevelDefinition.uui_Unit.HasValue)
			{
				unit = ServiceLocator.CPM.PickList.GetFromId(triggerLevelDefinition.uui_Unit.Value).Value;
			}

			if(!string.IsNullOrEmpty(primary))
			{
				response = TriggerSetResources.Primary + ": " + primary;
			}

			if(!string.IsNullOrEmpty(secandary))
			{
				response = response + " - " + TriggerSetResources.Secondary + ": " + secandary;
			}

			if(!string.IsNullOrEmpty(tertiary))
			{
				response = response + " - " + TriggerSetResources.Tertiary + ": " + tertiary;
			}

			if(!string.IsNullOrEmpty(unit))
			{
				response = response + " - " + TriggerSetResources.Unit + ": " + unit;
			}

			if(triggerLevelDefinition.From.HasValue)
			{
				response = response + " - " + TriggerSetResources.From + ": " + triggerLevelDefinition.From.ToString();
			}

			if(triggerLevelDefinition.To.HasValue)
			{
				response = response + " - " + TriggerSetResources.To + ": " + triggerLevelDefinition.To.ToString();
			}

			return response;
		}	

		/// <summary>
		/// Returns true when a cached set already uses this exact name and false otherwise; the
		/// search covers the keys of _triggerSetsLevels only.
		/// </summary>
		public bool CheckNameIsUnique(string triggerSetName)
		{
			bool result = false;

			var check = _triggerSetsLevels.FirstOrDefault(t => t.Key.Name == triggerSetName);

			if (check.Key != null)
			{
				result = true;
			}

			return result;
		}

		/// <summary>
		/// These four checks compare only with the sentinel, so a null or empty property name
		/// counts as set.
		/// </summary>
		public bool GetIsPrimaryFilterSet(TriggerSetDefinition triggerSetDefinition)
		{
			return triggerSetDefinition.PrimaryPropertyName != NOTSET;
		}

		public bool GetIsSecondaryFilterSet(TriggerSetDefinition triggerSetDefinition)
		{
			return triggerSetDefinition.SecondaryPropertyName != NOTSET;
		}

		public bool GetIsTertiaryFilterSet(TriggerSetDefinition triggerSetDefinition)
		{
			return triggerSetDefinition.TertiaryPropertyName != NOTSET;
		}

		public bool GetIsUnitFilterSet(TriggerSetDefinition triggerSetDefinition)
		{
			return triggerSetDefinition.TriggerUnitPropertyName != NOTSET;
		}

		/// <summary>
		/// Validates, then registers the set in the flat list and in both dictionaries with empty
		/// level and theme lists, saves it, and adds the result property to the model. Any
		/// validation error throws HBValidationFailedException before the cache or the database is
		/// touched. The property added is a fresh one built here, not the one built during
		/// validation.
		/// </summary>
		public void AddTriggerSet(TriggerSetDefinition triggerSet)
		{
			ValidationErrors errors = ValidateAddTiggerSet(triggerSet);
			if (errors.HasValidationErrors)
			{
				throw new HBValidationFailedException(TriggerSetResources.TriggerSetFailedValidation, errors);
			}
			PropertyDefinition property = this.GetNewProperty(triggerSet);

			_triggerSets.Add(triggerSet);
			_triggerSetsLevels.Add(triggerSet, new List<TriggerLevelDefinition>());
			_triggerSetsThemes.Add(triggerSet, new List<TriggerThemeDefinition>());
			ServiceLocator.Persistance.Save(triggerSet);
			ServiceLocator.CPM.Model.AddProperty(property);
		}

		/// <summary>
		/// Validates, then writes through: GetExistingProperty updates the result property object,
		/// persistence updates the set, the flat list entry is replaced, and the model stores the
		/// property. Remove then Add moves the set to the end of _triggerSets, and the dictionaries
		/// keep their existing key objects.
		/// </summary>
		public void UpdateTriggerSet(TriggerSetDefinition triggerSet)
		{
			ValidationErrors errors = ValidateUpdateTriggerSet(triggerSet);
			if (errors.HasValidationErrors)
			{
				throw new HBValidationFailedException(TriggerSetResources.TriggerSetFailedValidation, errors);
			}
			PropertyDefinition property = this.GetExistingProperty(triggerSet);
			ServiceLocator.Persistance.Update(triggerSet);
			_triggerSets.Remove(triggerSet);
			_triggerSets.Add(triggerSet);

			ServiceLocator.CPM.Model.UpdateProperty(property);
		}

		/// <summary>
		/// Removes the set's levels, then its themes, then the set itself from persistence, and
		/// drops it from the flat list. The dictionary entries and the model's result property are
		/// removed only when the model still has a property under the set's entity and name.
		/// </summary>
		public void DeleteTriggerSet(TriggerSetDefinition triggerSet)
		{
			IList<TriggerLevelDefinition> levels = this.GetTriggerLevelsForTriggerSet(triggerSet);
			IList<TriggerThemeDefinition> themes = this.GetTriggerThemesForTriggerSet(triggerSet);

			ServiceLocator.Persistance.Delete(levels.ToArray());
			ServiceLocator.Persistance.Delete(themes.ToArray());
			ServiceLocator.Persistance.Delete(triggerSet);
			_triggerSets.Remove(triggerSet);
			var property = ServiceLocator.CPM.Model.GetProperty(triggerSet.EntityName, triggerSet.Name);
			if (property != null)
			{
				_triggerSetsLevels.Remove(triggerSet);
				_triggerSetsThemes.Remove(triggerSet);
				ServiceLocator.CPM.Model.DeleteProperty(property, false);
			}
		}

		/// <summary>
		/// Runs only when ValidateTriggerLevelValues reports no validation errors; otherwise it
		/// returns without saving or throwing, unlike AddTriggerLevel. Remove then Add replaces the
		/// level and moves it to the end of both lists. Because both run methods take the first
		/// matching level in list order, this can change which of two overlapping bands wins.
		/// </summary>
		public void UpdateTriggerLevel(TriggerLevelDefinition triggerLevelDefinition)
		{
			ValidationErrors errors = ValidateTriggerLevelValues(triggerLevelDefinition);
			if (!errors.HasValidationErrors)
			{
				TriggerSetDefinition trigger = this.GetTriggerSet(triggerLevelDefinition.uui_TriggerSetDefinition.Value);

				_triggerSetsLevels[trigger].Remove(triggerLevelDefinition);
				_triggerSetsLevels[trigger].Add(triggerLevelDefinition);

				_triggerLevels.Remove(triggerLevelDefinition);
				_triggerLevels.Add(triggerLevelDefinition);

				ServiceLocator.Persistance.Update(triggerLevelDefinition);
			}
		}

		/// <summary>
		/// The owning set must be cached and uui_TriggerSetDefinition must have a value; otherwise
		/// the dictionary indexer throws KeyNotFoundException or the nullable throws
		/// InvalidOperationException.
		/// </summary>
		public void DeleteTriggerLevel(TriggerLevelDefinition triggerLevel)
		{
			TriggerSetDefinition trigger = this.GetTriggerSet(triggerLevel.uui_TriggerSetDefinition.Value);

			_triggerSetsLevels[trigger].Remove(triggerLevel);
			
			_triggerLevels.Remove(triggerLevel);

			ServiceLocator.Persistance.Delete(triggerLevel);
		}

		/// <summary>
		/// Validates only the band order, throwing on errors, then appends the level to its set's
		/// list and the flat list and saves it. New levels therefore come last in evaluation order
		/// until the next Initialise reloads them.
		/// </summary>
		public void AddTriggerLevel(TriggerLevelDefinition triggerLevel)
		{
			ValidationErrors errors = ValidateTriggerLevelValues(triggerLevel);
			if (errors.HasValidationErrors)
			{
				throw new HBValidationFailedException(TriggerSetResources.TriggerLevelFailedValidation, errors);
			}
			TriggerSetDefinition trigger = this.GetTriggerSet(triggerLevel.uui_TriggerSetDefinition.Value);

			_triggerSetsLevels[trigger].Add(triggerLevel);
			
			_triggerLevels.Add(triggerLevel);

			ServiceLocator.Persistance.Save(triggerLevel);
		}
		
		/// <summary>
		/// Deletion is blocked only by critical errors, which ValidateDeleteTriggerTheme raises for
		/// each level still using the theme; warnings never block it.
		/// </summary>
		public void DeleteTriggerTheme(TriggerThemeDefinition triggerTheme)
		{
			ValidationErrors errors = this.ValidateDeleteTriggerTheme(triggerTheme);
			if (errors.HasCriticalErrors)
			{
				throw new HBValidationFailedException(string.Format("Validation Errors deleting Theme Description:{0}, Code:{1}", triggerTheme.Description, triggerTheme.Code), errors);
			}

			TriggerSetDefinition trigger = this.GetTriggerSet(triggerTheme.uui_TriggerSetDefinition.Value);

			_triggerSetsThemes[trigger].Remove(triggerTheme);
			
			_triggerThemes.Remove(triggerTheme);

			ServiceLocator.Persistance.Delete(triggerTheme);
		}

		/// <summary>
		/// Applies the theme field rules, throwing on validation errors, then appends the theme to
		/// its set's list and the flat list before saving it.
		/// </summary>
		public void AddTriggerTheme(TriggerThemeDefinition triggerTheme)
		{
			ValidationErrors errors = ValidateTriggerTheme(triggerTheme);
			if (errors.HasValidationErrors)
			{
				throw new HBValidationFailedException(TriggerSetResources.TriggerLevelFailedValidation, errors);
			}
			TriggerSetDefinition trigger = this.GetTriggerSet(triggerTheme.uui_TriggerSetDefinition.Value);

			_triggerSetsThemes[trigger].Add(triggerTheme);
			
			_triggerThemes.Add(triggerTheme);

			ServiceLocator.Persistance.Save(triggerTheme);
		}

		/// <summary>
		/// Like UpdateTriggerLevel, it skips silently when validation fails; on success it replaces
		/// the theme in both lists and updates it in persistence.
		/// </summary>
		public void UpdateTriggerTheme(TriggerThemeDefinition triggerThemeDefinition)
		{
			ValidationErrors errors = ValidateTriggerTheme(triggerThemeDefinition);
			if (!errors.HasValidationErrors)
			{
				TriggerSetDefinition trigger = this.GetTriggerSet(triggerThemeDefinition.uui_TriggerSetDefinition.Value);

				_triggerSetsThemes[trigger].Remove(triggerThemeDefinition);
				_triggerSetsThemes[trigger].Add(triggerThemeDefinition);

				_triggerThemes.Remove(triggerThemeDefinition);
				_triggerThemes.Add(triggerThemeDefinition);

				ServiceLocator.Persistance.Update(triggerThemeDefinition);
			}
		}
		
		/// <summary>
		/// Recomputes the result column for every row of the set's entity in one transaction on the
		/// main database. It first sets the column to NULL for all rows, then runs one UPDATE per
		/// distinct filter/unit combination found in the levels, each setting the column through a
		/// CASE over the matching levels' bands. The target table is aliased EXT or PT, a joined
		/// data table is T, and a joined extension table is PT. Any exception rolls back the reset
		/// and all updates, is logged and is thrown again.
		/// </summary>
		public void RunTriggerSetAllData(TriggerSetDefinition triggerSet)
		{
			using (HBSQLTransaction trans = new HBSQLTransaction(HBSQLTransaction.DBType.Main))
			{
				IDbTransaction transaction = trans.Transaction;
				try
				{
					// The result property's table is the one every UPDATE writes to.
					PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(triggerSet.EntityName, triggerSet.Name);
					List<TriggerLevelDefinition> allTriggerLevels = GetTriggerLevelsForTriggerSet(triggerSet);

					int position = 1;

					string mainTableName = string.Empty;
					string mainTableNameDataTable = string.Empty;
					string triggerValueTableName = string.Empty;
					string primaryPropertyTable = string.Empty;
					string secondaryPropertyTable = string.Empty;
					string tertiaryPropertyTable = string.Empty;
					string unitPropertyTable = string.Empty;
					string mainTableNameExtensionTable = string.Empty;
					bool tableHasExtension = false;

					mainTableName = ServiceLocator.CPM.Model.GetTableNameForProperty(propertyDefinition);
					// The trigger value property is read from the result property's entity. When
					// it is not custom, its table becomes the data table joined as T.
					PropertyDefinition triggerValueProperty = ServiceLocator.CPM.Model.GetProperty(propertyDefinition.EntityName, triggerSet.TriggerValuePropertyName);
					triggerValueTableName = ServiceLocator.CPM.Model.GetTableNameForProperty(triggerValueProperty);

					if(!triggerValueProperty.IsCustom)
					{
						mainTableNameDataTable = triggerValueTableName;
					}

					string mainTableAlias = string.Empty;

					// check if main table has been extensed.

					if(ServiceLocator.CPM.Manager.IsProjectCustomised(propertyDefinition))
					{
						// table is extended.

						mainTableAlias = "EXT";

					}
					else
					{
						// When the project is not customised for the result property, the target
						// table itself is aliased PT and recorded as the extension table;
						// tableHasExtension is set, but the extension join is only written when
						// the target alias is EXT.
						mainTableAlias = "PT";
						
						tableHasExtension = true;
						mainTableNameExtensionTable = mainTableName;
					}

					// The reset comes first so that rows which no longer fall into any band end up
					// NULL instead of keeping an old code. With a data table, the inner join
					// limits the reset to rows that have a data-table row with the same Id. Table
					// and column names are concatenated into the SQL text.
					string resetQuery = @"
UPDATE		" + mainTableAlias + @"
SET			" + mainTableAlias + @".[" + triggerSet.Name + @"] = NULL
FROM		" + mainTableName + @" " + mainTableAlias + @"
";
					if (!string.IsNullOrEmpty(mainTableNameDataTable))
					{
						resetQuery += @"INNER JOIN	" + triggerValueTableName + @" T	ON " + mainTableAlias + ".Id = T.Id";
					}
					// The reset runs on the shared transaction, so a failure in any later UPDATE
					// also undoes it.
					DirectSQLQuery resetSQL = new DirectSQLQuery(resetQuery, transaction);
					ServiceLocator.DirectSQLManager.ExecuteNonQuery(resetSQL);
					PropertyDefinition primaryProperty = null;
					PropertyDefinition secondaryProperty = null;
					PropertyDefinition tertiaryProperty = null;
					PropertyDefinition unitProperty = null;

					string primaryAlias = string.Empty;
					string secondaryAlias= string.Empty;
					string tertiaryAlias = string.Empty;
					string unitPropertyAlias = string.Empty;

					if(position != 0)
					{
						// The same alias rule applies to each filter and to the unit. A non-custom
						// property's table becomes the data table T; a custom one is read from EXT
						// when its project is customised, and otherwise from PT with its table as
						// the extension join. mainTableNameDataTable keeps the last non-custom
						// table resolved, in the order value, primary, secondary, tertiary, unit.
						// Secondary is only looked at inside primary and tertiary inside
						// secondary.
						if (!string.IsNullOrEmpty(triggerSet.PrimaryPropertyName) && triggerSet.PrimaryPropertyName != NOTSET)
						{
							primaryProperty = ServiceLocator.CPM.Model.GetProperty(triggerSet.PrimaryPropertyEntityName, triggerSet.PrimaryPropertyName);
							primaryPropertyTable = ServiceLocator.CPM.Model.GetTableNameForProperty(primaryProperty);

							if(primaryProperty.IsCustom)
							{
								if(ServiceLocator.CPM.Manager.IsProjectCustomised(primaryProperty))
								{
									primaryAlias = "EXT";
								}
								else
								{
									primaryAlias = "PT";
									tableHasExtension = true;
									mainTableNameExtensionTable = primaryPropertyTable;
								}
							}
							else
							{
								primaryAlias = "T";
								mainTableNameDataTable = primaryPropertyTable;
							}

							if (triggerSet.SecondaryPropertyName != NOTSET)
							{
								secondaryProperty = ServiceLocator.CPM.Model.GetProperty(triggerSet.SecondaryPropertyEntityName, triggerSet.SecondaryPropertyName);
								secondaryPropertyTable = ServiceLocator.CPM.Model.GetTableNameForProperty(secondaryProperty);

								if(secondaryProperty.IsCustom)
								{
									if(ServiceLocator.CPM.Manager.IsProjectCustomised(secondaryProperty))
									{
										secondaryAlias = "EXT";
									}
									else
									{
										secondaryAlias = "PT";
										tableHasExtension = true;
										mainTableNameExtensionTable = secondaryPropertyTable;
									}
								}
								else
								{
									secondaryAlias = "T";
									mainTableNameDataTable = secondaryPropertyTable;
								}

								if (triggerSet.TertiaryPropertyName != NOTSET)
								{
									tertiaryProperty = ServiceLocator.CPM.Model.GetProperty(triggerSet.TertiaryPropertyEntityName, triggerSet.TertiaryPropertyName);
									tertiaryPropertyTable = ServiceLocator.CPM.Model.GetTableNameForProperty(tertiaryProperty);

									if(tertiaryProperty.IsCustom)
									{
										if(ServiceLocator.CPM.Manager.IsProjectCustomised(tertiaryProperty))
										{
											tertiaryAlias = "EXT";
										}
										else
										{
											tertiaryAlias = "PT";
											tableHasExtension = true;
											mainTableNameExtensionTable = tertiaryPropertyTable;
										}
									}
									else
									{
										tertiaryAlias = "T";
										mainTableNameDataTable = tertiaryPropertyTable;
									}
								}
							}
						}

						// The unit property is resolved independently of the filters and is always
						// taken from the set's own entity.
						if (triggerSet.TriggerUnitPropertyName != NOTSET)
						{
							unitProperty = ServiceLocator.CPM.Model.GetProperty(triggerSet.EntityName, triggerSet.TriggerUnitPropertyName);
							unitPropertyTable = ServiceLocator.CPM.Model.GetTableNameForProperty(unitProperty);

							if(unitProperty.IsCustom)
							{
								if(ServiceLocator.CPM.Manager.IsProjectCustomised(unitProperty))
								{
									unitPropertyAlias = "EXT";
								}
								else
								{
									unitPropertyAlias = "PT";
									tableHasExtension = true;
									mainTableNameExtensionTable = unitPropertyTable;
								}
							}
							else
							{
								unitPropertyAlias = "T";
								mainTableNameDataTable = unitPropertyTable;
							}
						}
					}

					// Distinct (primary, secondary, tertiary, unit) combinations over all levels,
					// inactive ones included. The unit Guid is turned into its default string so
					// tuples compare by value: levels (A, null, null, U), (A, null, null, U) and
					// (A, B, null, U) give two combinations.
					List<Tuple<string, string, string, string>> combinations = new List<Tuple<string, string, string, string>>();

					foreach (TriggerLevelDefinition item in allTriggerLevels)
					{
						string units = string.Empty;

						if (item.uui_Unit.HasValue)
						{
							units = item.uui_Unit.Value.ToString();
						}

						if (!combinations.Contains(new Tuple<string, string, string, string>(item.PrimaryFilter, item.SecondaryFilter, item.TertiaryFilter, units)))
						{
							combinations.Add(new Tuple<string, string, string, string>(item.PrimaryFilter, item.SecondaryFilter, item.TertiaryFilter, units));
						}
					}

					// The filter and unit names pass through
					// ModelCPM.RemoveIdPrefixFromPropertyName before they are used as WHERE
					// columns, while the trigger value column keeps the name as stored on the set.
					string primaryPropertyName = ModelCPM.RemoveIdPrefixFromPropertyName(triggerSet.PrimaryPropertyName);
					string secondaryPropertyName = ModelCPM.RemoveIdPrefixFromPropertyName(triggerSet.SecondaryPropertyName);
					string tertiaryPropertyName = ModelCPM.RemoveIdPrefixFromPropertyName(triggerSet.TertiaryPropertyName);
					string unitPropertyName = ModelCPM.RemoveIdPrefixFromPropertyName(triggerSet.TriggerUnitPropertyName);
					// The trigger value is read from T when its property is not custom; a custom
					// value property uses EXT or, if the project is not customised, PT with an
					// extension join.
					string triggerTableAlias = "T";

					if (triggerValueProperty.IsCustom)
					{
						if (ServiceLocator.CPM.Manager.IsProjectCustomised(triggerValueProperty))
						{
							triggerTableAlias = "EXT";
						}
						else
						{
							// we need to extend!
							triggerTableAlias = "PT";
							tableHasExtension = true;
							mainTableNameExtensionTable = triggerValueTableName;
						}
					}

					// Combinations run with the fewest non-empty parts first, ties in list order.
					// A row matched by both (A, "", "", "") and (A, B, "", U) first gets the
					// broader code and is then overwritten by the more specific UPDATE whenever
					// one of its WHENs matches.
					foreach (var item in combinations.OrderBy(c => (string.IsNullOrEmpty(c.Item1) ? 0 : 1) + (string.IsNullOrEmpty(c.Item2) ? 0 : 1) + (string.IsNullOrEmpty(c.Item3) ? 0 : 1) + (string.IsNullOrEmpty(c.Item4) ? 0 : 1)))
					{
						// Each statement has the form UPDATE alias SET alias.[result] = CASE ...
						// END FROM table alias, then the optional joins, then a WHERE with the
						// value and filter conditions.
						StringBuilder sb = new StringBuilder();

						sb.AppendLine(string.Format(@"UPDATE         {0}", mainTableAlias));

						sb.AppendLine(string.Format(@"SET      {1}.[{0}] = ", propertyDefinition.PropertyName, mainTableAlias));

						sb.AppendLine("CASE");

						// Uses active levels whose three filters equal this combination exactly. A
						// level with a unit joins only the combination with that unit, and a level
						// without a unit joins every combination with its filters: for combination
						// (A, "", "", U), both an (A, unit U) level and a unit-less A level become
						// WHENs, in list order.
						foreach (TriggerLevelDefinition checkItem in allTriggerLevels.FindAll(tl => (tl.PrimaryFilter == item.Item1 && tl.SecondaryFilter == item.Item2 && tl.TertiaryFilter == item.Item3 && ((tl.uui_Unit.HasValue && tl.uui_Unit.Value.ToString() == item.Item4) || !tl.uui_Unit.HasValue) && tl.IsActive)))
						{
							// The THEN value defaults to 0 when the level has no theme or the
							// theme is not found. The theme is read from the database rather than
							// the cache, and the value is written with invariant formatting.
							decimal like = new decimal();
							if (checkItem.uui_TriggerThemeDefinition.HasValue)
							{
								TriggerThemeDefinition theme = this.GetTriggerThemeFromDB(checkItem.uui_TriggerThemeDefinition.Value);

								if (theme != null)
								{
									like = theme.Code;
								}
							}

							// The same bounds are used for a single record: above From
							// (exclusive), up to and including To. SQL CASE takes the first WHEN
							// that matches, in level order. A row that matches no WHEN keeps
							// its current value.
							if (!checkItem.From.HasValue && checkItem.To.HasValue)
							{
								// Band open below: with To 10, a value of 10 matches and 10.01
								// does not.
								sb.AppendLine(string.Format(CultureInfo.InvariantCulture, @"WHEN   {0}.[{1}]   <= {2}  THEN    {3}", triggerTableAlias, triggerSet.TriggerValuePropertyName, checkItem.To, like));
							}

							if (checkItem.From.HasValue && !checkItem.To.HasValue)
							{
								// Band open above: with From 20, a value of 20 does not match and
								// 20.5 does.
								sb.AppendLine(string.Format(CultureInfo.InvariantCulture, @"WHEN   {0}.[{1}]   > {2}  THEN    {3}", triggerTableAlias, triggerSet.TriggerValuePropertyName, checkItem.From, like));
							}

							// Closed band: From 5 and To 10 match 7.5 and 10 but not 5. A level
							// with neither bound adds no WHEN line.
							if (checkItem.From.HasValue && checkItem.To.HasValue)
							{
								sb.AppendLine(string.Format(CultureInfo.InvariantCulture, @"WHEN   {0}.[{1}]   > {2} AND {0}.[{1}]   <= {3}  THEN    {4}", triggerTableAlias, triggerSet.TriggerValuePropertyName, checkItem.From, checkItem.To, like));
							}
						}

						sb.AppendLine(string.Format(@"ELSE     {1}.[{0}]", propertyDefinition.PropertyName, mainTableAlias));

						sb.AppendLine("END");

						sb.AppendLine(string.Format(@"FROM         {0} {1}", mainTableName, mainTableAlias));

						// The extension table is joined as PT only when the target is aliased EXT
						// and some resolved property had to be read from a non-customised table.
						if(tableHasExtension && mainTableAlias == "EXT")
						{
							sb.AppendLine(string.Format(@"INNER JOIN   {0} PT ON {1}.Id = PT.Id", mainTableNameExtensionTable, mainTableAlias));
						}

						// The data table is joined on Id and supplies the T columns used by the
						// value, filter and sysAction conditions.
						if (!string.IsNullOrEmpty(mainTableNameDataTable))
						{
							sb.AppendLine(string.Format(@"INNER JOIN   {0} T ON {1}.Id = T.Id", mainTableNameDataTable, mainTableAlias));
						}
						
						sb.AppendLine("WHERE");

						// Rows without a trigger value are skipped by every per-combination
						// update, so they keep the NULL written by the reset.
						sb.AppendLine(string.Format(@"{0}.[{1}] IS NOT NULL", triggerTableAlias, triggerSet.TriggerValuePropertyName));
						
						if (!string.IsNullOrEmpty(mainTableNameDataTable))
						{
							// Rows marked 'delete' in the data table are skipped. The IS NULL
							// branch is needed because, in SQL, a NULL sysAction compared with !=
							// gives unknown and would otherwise drop the row.
							sb.AppendLine("AND (T.sysAction != 'delete' or T.sysAction is null)");
						}
						// The literal "Empty" as a filter means the row's filter column must be
						// NULL.
						if (item.Item1 != null && item.Item1 == "Empty")
						{
							sb.AppendLine(string.Format(@"AND {0}.[{1}] IS NULL", primaryAlias, primaryPropertyName));
						}

						if (item.Item2 != null && item.Item2 == "Empty")
						{
							sb.AppendLine(string.Format(@"AND {0}.[{1}] IS NULL", secondaryAlias, secondaryPropertyName));
						}

						if (item.Item3 != null && item.Item3 == "Empty")
						{
							sb.AppendLine(string.Format(@"AND {0}.[{1}] IS NULL", tertiaryAlias, tertiaryPropertyName));
						}
						{
							{
								{ 
									{
										// Guid filters are matched as a cascade: secondary is
										// compared only when primary is a Guid, and tertiary only
										// when secondary is too. Each Guid is written as a quoted
										// literal in its default hyphenated form.
										Guid primary;

										if (Guid.TryParse(item.Item1, out primary))
										{
											sb.AppendLine(string.Format(@"AND {0}.[{1}] = '{2}'", primaryAlias, primaryPropertyName, primary.ToString()));

											Guid secondary;

											if (Guid.TryParse(item.Item2, out secondary))
											{
												sb.AppendLine(string.Format(@"AND  {0}.[{1}] = '{2}'", secondaryAlias, secondaryPropertyName, secondary.ToString()));

												Guid tertiary;

												if (Guid.TryParse(item.Item3, out tertiary))
												{
													sb.AppendLine(string.Format(@"AND  {0}.[{1}] = '{2}'", tertiaryAlias, tertiaryPropertyName, tertiary.ToString()));
												}
											}
										}
										else if (!string.IsNullOrEmpty(item.Item1) && item.Item1 != "Empty")
										{
											sb.AppendLine(string.Format(@"AND {0}.[{1}] = @primaryFilter", primaryAlias, primaryPropertyName));
										}
										{

											// The unit condition depends only on the combination's
											// unit string: when it parses as a Guid it is added,
											// and for unit-less combinations nothing is added.
											Guid unit;

											if (Guid.TryParse(item.Item4, out unit))
											{
												sb.AppendLine(string.Format(@"AND  {0}.[{1}] = '{2}'", unitPropertyAlias, unitPropertyName, unit.ToString()));
											}
										}
									}
								}

							}
						}

						// Each combination's statement runs on the shared transaction, one after
						// another in the sorted order.
						DirectSQLQuery updateSpecificSQL = new DirectSQLQuery(sb.ToString(), transaction);
						updateSpecificSQL.AddParameter("@primaryFilter", item.Item1);
						ServiceLocator.DirectSQLManager.ExecuteNonQuery(updateSpecificSQL);
					}
					
					// The commit comes only after every combination has run, so readers never see
					// a table that is half reset and half recomputed.
					trans.Transaction.Commit();
				}
				catch (Exception ex)
				{
					// Rollback discards the reset and all updates made so far before the exception
					// is logged and rethrown.
					trans.Transaction.Rollback();
					Log.Error("Error running trigger set all", ex);
					throw ex;
				}
			}
		}

		/// <summary>
		/// Computes the result for one in-memory model and writes it, or null, into the model's
		/// property named after the set; nothing is saved here. The result is null when the model's
		/// type differs from the set's entity, the trigger value is missing, the primary or unit
		/// property name is empty, or no level matches. Otherwise it is the code of the first
		/// active level, in list order, whose filters, unit and band all match.
		/// </summary>
		public void RunTriggerSet(TriggerSetDefinition triggerSet, DynamicModel dynamicModel)
		{
			bool valid = true;

			 // Levels are read first; this is null when the set is not a key in the cache.
			 List<TriggerLevelDefinition> levels = this.GetTriggerLevelsForTriggerSet(triggerSet);

			if (triggerSet.EntityName != dynamicModel.Type)
			{
				valid = false;
			}

			// A null from the indexer means the model has no trigger value, which yields a null
			// result.
			if(valid && dynamicModel[triggerSet.TriggerValuePropertyName] == null)
			{
				valid = false;
			}

			decimal triggerValueDecimal = new decimal();

			if(valid)
			{
				triggerValueDecimal = dynamicModel.Get<decimal>(triggerSet.TriggerValuePropertyName);
			}

			String primaryFilter = null;
			String secondaryFilter = null;
			String tertiaryFilter = null;

			if (valid)
			{
				// An empty primary name makes the input invalid, while NotSet simply leaves all
				// three filters null. The secondary filter is read only when primary is
				// configured, and the tertiary only when secondary is.
				if (string.IsNullOrEmpty(triggerSet.PrimaryPropertyName))
				{
					valid = false;
				}
				else if (triggerSet.PrimaryPropertyName != NOTSET)
				{
					PropertyDefinition primaryProperty = ServiceLocator.CPM.Model.GetProperty(triggerSet.PrimaryPropertyEntityName, triggerSet.PrimaryPropertyName);

					if (dynamicModel[primaryProperty.PropertyName] == null)
					{
						primaryFilter = null;
					}
					else if (primaryProperty.DisplayType == DisplayType.PickList)
					{
						// Pick-list values become uppercase Guid strings; the comparison below
						// ignores case, so stored filters in any case still match.
						primaryFilter = dynamicModel.Get<Guid>(primaryProperty.PropertyName).ToString().ToUpper();
					}
					else
					{
						primaryFilter = dynamicModel.Get<string>(primaryProperty.PropertyName);
					}

					if (triggerSet.SecondaryPropertyName != NOTSET)
					{
						PropertyDefinition secondaryProperty = ServiceLocator.CPM.Model.GetProperty(triggerSet.SecondaryPropertyEntityName, triggerSet.SecondaryPropertyName);

						if (dynamicModel[secondaryProperty.PropertyName] == null)
						{
							secondaryFilter = null;
						}
						else if (secondaryProperty.DisplayType == DisplayType.PickList)
						{
							secondaryFilter = dynamicModel.Get<Guid>(secondaryProperty.PropertyName).ToString().ToUpper();
						}
						else
						{
							secondaryFilter = dynamicModel.Get<string>(secondaryProperty.PropertyName);
						}

						if (triggerSet.TertiaryPropertyName != NOTSET)
						{
							PropertyDefinition tertiaryProperty = ServiceLocator.CPM.Model.GetProperty(triggerSet.TertiaryPropertyEntityName, triggerSet.TertiaryPropertyName);

							if (dynamicModel[tertiaryProperty.PropertyName] == null)
							{
								tertiaryFilter = null;
							}
							else if (tertiaryProperty.DisplayType == DisplayType.PickList)
							{
								tertiaryFilter = dynamicModel.Get<Guid>(tertiaryProperty.PropertyName).ToString().ToUpper();
							}
							else
							{
								tertiaryFilter = dynamicModel.Get<string>(tertiaryProperty.PropertyName);
							}
						}
					}
				}
			}

			Guid? unitFilter = new Guid?();

			if (valid)
			{
				// The same rule applies to the unit: an empty name is invalid, while NotSet leaves
				// unitFilter null, so only levels without a unit can match.
				if(string.IsNullOrEmpty(triggerSet.TriggerUnitPropertyName))
				{
					valid = false;
				}
				else if (triggerSet.TriggerUnitPropertyName != NOTSET)
				{
					PropertyDefinition tertiaryProperty = ServiceLocator.CPM.Model.GetProperty(triggerSet.EntityName, triggerSet.TriggerUnitPropertyName);

					if (dynamicModel[tertiaryProperty.PropertyName] != null)
					{
						unitFilter = dynamicModel.Get<Guid>(tertiaryProperty.PropertyName);
					}
				}
			}

			if (valid)
			{
				// A level filter of null accepts any model value, and a non-null filter must equal
				// the model value ignoring case; a model value of null matches only null filters.
				// The unit must be equal, with a unit-less level matching only a model with no
				// unit, and inactive levels are dropped.
				IList<TriggerLevelDefinition> filteredTriggerLevels = levels.FindAll(tl => 
						(tl.PrimaryFilter == null || tl.PrimaryFilter.Equals(primaryFilter, StringComparison.OrdinalIgnoreCase))
						&& (tl.SecondaryFilter == null || tl.SecondaryFilter.Equals(secondaryFilter, StringComparison.OrdinalIgnoreCase))
						&& (tl.TertiaryFilter == null  || tl.TertiaryFilter.Equals(tertiaryFilter, StringComparison.OrdinalIgnoreCase))
						&& tl.uui_Unit == unitFilter
						&& tl.IsActive);

				bool foundLevel = false;
				decimal code = new decimal();

				// The first matching band wins and the loop breaks. With levels ordered (≤10 gives
				// code 1), (10–20 gives 2), (>20 gives 3), a value of 10 gives 1, 15 gives 2 and
				// 25 gives 3. A level without a theme yields code 0.
				foreach (TriggerLevelDefinition tlev in filteredTriggerLevels)
				{
					// A level without a theme gives code 0, as in the bulk run.
					TriggerThemeDefinition trigger = tlev.uui_TriggerThemeDefinition.HasValue ? this.GetTriggerTheme(tlev.uui_TriggerThemeDefinition.Value) : null;

					decimal triggerCode = new decimal();
					if (trigger != null)
					{
						triggerCode = trigger.Code;
					}

					if (!tlev.From.HasValue && tlev.To.HasValue)
					{
						if (triggerValueDecimal <= tlev.To)
						{
							code = triggerCode;
							foundLevel = true;
							break;
						}
					}

					if (tlev.From.HasValue && !tlev.To.HasValue)
					{
						if (triggerValueDecimal > tlev.From)
						{
							code = triggerCode;
							foundLevel = true;
							break;
						}
					}

					if (tlev.From.HasValue && tlev.To.HasValue)
					{
						if (triggerValueDecimal > tlev.From && triggerValueDecimal <= tlev.To)
						{
							code = triggerCode;
							foundLevel = true;
							break;
						}
					}
				}

				// When nothing matches, null overwrites any earlier result on the model.
				if (foundLevel)
				{
					dynamicModel[triggerSet.Name] = code;
				}
				else
				{
					dynamicModel[triggerSet.Name] = null;
				}

			}
			else
			{
				dynamicModel[triggerSet.Name] = null;
			}
		}

		/// <summary>
		/// Rebuilds the whole cache from the database under the lock. It clears the dictionaries
		/// and the set list, loads sets, levels and themes, each narrowed by the manager's
		/// config-pack filter, then files levels and themes under their set by
		/// uui_TriggerSetDefinition. Every loaded set gets an entry, with an empty list when it has
		/// none, while levels or themes whose set was not loaded stay only in the flat lists.
		/// </summary>
		public void Initialise()
		{
			lock(_lockObject)
			{
				_triggerSetsLevels.Clear();
				_triggerSetsThemes.Clear();
				_triggerSets.Clear();

				SQLCriteria sqlDefinitions = SQLCriteria.For<TriggerSetDefinition>();
				ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(TriggerSetDefinition), sqlDefinitions, null);
				// The loaded list replaces _triggerSets; the level and theme flat lists are
				// likewise replaced below rather than cleared.
				_triggerSets = ServiceLocator.DirectSQLManager.List<TriggerSetDefinition>(sqlDefinitions);


				SQLCriteria sqlLevelCriteria = SQLCriteria.For<TriggerLevelDefinition>();
				ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(TriggerLevelDefinition), sqlLevelCriteria, null);
				_triggerLevels = ServiceLocator.DirectSQLManager.List<TriggerLevelDefinition>(sqlLevelCriteria).ToList();

				foreach (TriggerSetDefinition triggerSet in _triggerSets)
				{
					// Where keeps the order the query returned; that order is the level order used
					// later by RunTriggerSet and by the CASE in the bulk run.
					List<TriggerLevelDefinition> levels = _triggerLevels.Where(tl => tl.uui_TriggerSetDefinition == triggerSet.Id).ToList();
					if (!_triggerSetsLevels.ContainsKey(triggerSet))
					{
						_triggerSetsLevels.Add(triggerSet, levels);
					}
				}
				// Initialise trigger themes.

				SQLCriteria sqlThemeCriteria = SQLCriteria.For<TriggerThemeDefinition>();
				ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(TriggerThemeDefinition), sqlThemeCriteria, null);
				_triggerThemes = ServiceLocator.DirectSQLManager.List<TriggerThemeDefinition>(sqlThemeCriteria).ToList();

				foreach (TriggerSetDefinition triggerSet in _triggerSets)
				{
					List<TriggerThemeDefinition> themes = _triggerThemes.Where(tl => tl.uui_TriggerSetDefinition == triggerSet.Id).ToList();
					if (!_triggerSetsThemes.ContainsKey(triggerSet))
					{
						_triggerSetsThemes.Add(triggerSet, themes);
					}
				}
			}
		}
		
		/// <summary>
		/// Linear search of the dictionary keys. When no key matches, FirstOrDefault returns a
		/// default pair whose Key is null, so the result is null.
		/// </summary>
		public TriggerSetDefinition GetTriggerSet(Guid id)
		{
			return _triggerSetsLevels.FirstOrDefault(t => t.Key.Id == id).Key;
		}

		/// <summary>
		/// Returns the level list of the first cached set with exactly this name, or null when none
		/// has it.
		/// </summary>
		public List<TriggerLevelDefinition> GetTriggerSetLevelsForName(string name)
		{
			return _triggerSetsLevels.FirstOrDefault(t => t.Key.Name == name).Value;
		}

		public List<TriggerThemeDefinition> GetTriggerSetThemesForName(string name)
		{
			return _triggerSetsThemes.FirstOrDefault(t => t.Key.Name == name).Value;
		}

		/// <summary>
		/// A new list of the same set objects, so adding to or removing from it leaves the cache
		/// unchanged.
		/// </summary>
		public IList<TriggerSetDefinition> GetTriggerSets()
		{
			return _triggerSetsLevels.Keys.ToList();
		}

		/// <summary>
		/// Returns null, not an empty list, when the set is not a key.
		/// </summary>
		public List<TriggerLevelDefinition> GetTriggerLevelsForTriggerSet(TriggerSetDefinition triggerSet)
		{
			List<TriggerLevelDefinition> returnList = null;
			_triggerSetsLevels.TryGetValue(triggerSet, out returnList);
			return returnList;
		}

		public List<TriggerThemeDefinition> GetTriggerThemesForTriggerSet(TriggerSetDefinition triggerSet)
		{
			List<TriggerThemeDefinition> returnList = null;
			_triggerSetsThemes.TryGetValue(triggerSet, out returnList);
			return returnList;
		}

		/// <summary>
		/// The Id overload searches the keys linearly and returns null when no set has the Id.
		/// </summary>
		public IList<TriggerThemeDefinition> GetTriggerThemesForTriggerSet(Guid id)
		{
			return _triggerSetsThemes.FirstOrDefault(t => t.Key.Id == id).Value;
		}
		
		public TriggerLevelDefinition GetTriggerLevel(Guid id)
		{
			return _triggerLevels.FirstOrDefault(t => t.Id == id);
		}
		
		public TriggerThemeDefinition GetTriggerTheme(Guid id)
		{
			return _triggerThemes.FirstOrDefault(t => t.Id == id);
		}

		public bool TriggerThemeExists(Guid id)
		{
			return _triggerThemes.Exists(t => t.Id == id);
		}

		/// <summary>
		/// Reads one theme straight from the database, narrowed by the config-pack filter and the
		/// parameterised Id; the bulk run uses this so it sees the stored code rather than the
		/// cached one.
		/// </summary>
		private TriggerThemeDefinition GetTriggerThemeFromDB(Guid id)
		{
			SQLCriteria sqlTriggerThemeCriteria = SQLCriteria.For<TriggerThemeDefinition>();
			ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(TriggerThemeDefinition), sqlTriggerThemeCriteria, null);
			sqlTriggerThemeCriteria.AddWhere("Id = @Id");
			sqlTriggerThemeCriteria.AddParameter("@Id", id);
			return ServiceLocator.DirectSQLManager.Load<TriggerThemeDefinition>(sqlTriggerThemeCriteria);
		}

		/// <summary>
		/// Same pattern for a trigger set: config-pack filter plus a parameterised Id condition,
		/// loaded directly from the database.
		/// </summary>
		private TriggerSetDefinition GetTriggerSetFromDB(Guid id)
		{
			SQLCriteria sqlTriggerSetCriteria = SQLCriteria.For<TriggerSetDefinition>();
			ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(TriggerSetDefinition), sqlTriggerSetCriteria, null);
			sqlTriggerSetCriteria.AddWhere("Id = @Id");
			sqlTriggerSetCriteria.AddParameter("@Id", id);
			return ServiceLocator.DirectSQLManager.Load<TriggerSetDefinition>(sqlTriggerSetCriteria);
		}

		/// <summary>
		/// Loads, under the config-pack filter, every theme whose uui_TriggerSetDefinition equals
		/// the given set Id.
		/// </summary>
		private List<TriggerThemeDefinition> GetTriggerThemesFromDB(Guid id)
		{
			List<TriggerThemeDefinition> response = new List<TriggerThemeDefinition>();

			SQLCriteria sqlTriggerSetCriteria = SQLCriteria.For<TriggerThemeDefinition>();
			ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(TriggerThemeDefinition), sqlTriggerSetCriteria, null);
			sqlTriggerSetCriteria.AddWhere("uui_TriggerSetDefinition = @Id");
			sqlTriggerSetCriteria.AddParameter("@Id", id);
			return ServiceLocator.DirectSQLManager.List<TriggerThemeDefinition>(sqlTriggerSetCriteria).ToList();
		}

		/// <summary>
		/// The indexer throws KeyNotFoundException when the set is not cached.
		/// </summary>
		public int GetTriggerLevelCount(TriggerSetDefinition triggerSetDefinition)
		{
			return _triggerSetsLevels[triggerSetDefinition].Count;
		}

		/// <summary>
		/// For every set in _triggerSets, maps a result property built from the set's entity and
		/// name to a tuple of trigger value property, set Id, then primary, secondary, tertiary and
		/// unit properties. These are new PropertyDefinition objects made from names, not looked up
		/// in the model. Every unused slot of a set shares one placeholder whose PropertyName is
		/// set to NotSet explicitly.
		/// </summary>
		public Dictionary<IPropertyDefinition, Tuple<IPropertyDefinition, Guid, IPropertyDefinition, IPropertyDefinition, IPropertyDefinition, IPropertyDefinition>>
								GetTriggerPropertyDefinitions()
		{
			Dictionary<IPropertyDefinition, Tuple<IPropertyDefinition, Guid, IPropertyDefinition, IPropertyDefinition, IPropertyDefinition, IPropertyDefinition>> response = new Dictionary<IPropertyDefinition, Tuple<IPropertyDefinition, Guid, IPropertyDefinition, IPropertyDefinition, IPropertyDefinition, IPropertyDefinition>>();
			foreach (TriggerSetDefinition trigger in this._triggerSets)
			{
				EntityDefinition definition = new EntityDefinition(trigger.EntityName);

				PropertyDefinition propertyDef = new PropertyDefinition(definition, trigger.Name);

				PropertyDefinition triggerValue = new PropertyDefinition(definition, trigger.TriggerValuePropertyName);

				PropertyDefinition notSet = new PropertyDefinition(definition, NOTSET);
				notSet.PropertyName = NOTSET;

				PropertyDefinition primaryProperty = null;

				if (trigger.PrimaryPropertyName != NOTSET)
				{
					primaryProperty = new PropertyDefinition(new EntityDefinition(trigger.PrimaryPropertyEntityName), trigger.PrimaryPropertyName);
				}
				else
				{
					primaryProperty = notSet;
				}

				PropertyDefinition secondaryProperty = null;

				if (trigger.SecondaryPropertyName != NOTSET)
				{
					secondaryProperty = new PropertyDefinition(new EntityDefinition(trigger.SecondaryPropertyEntityName), trigger.SecondaryPropertyName);
				}
				else
				{
					secondaryProperty = notSet;
				}

				PropertyDefinition tertiaryProperty = null;

				if (trigger.TertiaryPropertyName != NOTSET)
				{
					tertiaryProperty = new PropertyDefinition(new EntityDefinition(trigger.TertiaryPropertyEntityName), trigger.TertiaryPropertyName);
				}
				else
				{
					tertiaryProperty = notSet;
				}

				PropertyDefinition unitProperty = null;

				if (trigger.TriggerUnitPropertyName != NOTSET)
				{
					unitProperty = new PropertyDefinition(definition, trigger.TriggerUnitPropertyName);
				}
				else
				{
					unitProperty = notSet;
				}
				// Tuple order matters to readers: Item1 value, Item2 set Id, Item3 primary, Item4
				// secondary, Item5 tertiary, Item6 unit.
				response.Add(propertyDef, Tuple.Create<IPropertyDefinition, Guid, IPropertyDefinition, IPropertyDefinition, IPropertyDefinition, IPropertyDefinition>(triggerValue, trigger.Id, primaryProperty, secondaryProperty, tertiaryProperty, unitProperty));
			}
			return response;
		}

		/// <summary>
		/// Exports every cached set, pick lists included.
		/// </summary>
		public Dictionary<Type, List<CPMEntity>> GetExportItems()
		{
			IList<TriggerSetDefinition> definitions = this.GetTriggerSets();

			return this.GetExportItems(true, definitions.ToArray());
		}

		/// <summary>
		/// Returns one list per export type, with all six types created first so callers can index
		/// any of them. For each set, the custom properties among its filter, unit and value
		/// properties go to the model's export, whose results are merged in. Next come the pick
		/// lists and groups named by level filters and the unit definitions of level units, and
		/// finally the levels, the themes and the set itself.
		/// </summary>
		public Dictionary<Type, List<CPMEntity>> GetExportItems(bool includePicklists, params TriggerSetDefinition[] triggerSets)
		{
			Dictionary<Type, List<CPMEntity>> response = new Dictionary<Type, List<CPMEntity>>();
			List<Guid> picklistIdsAdded = new List<Guid>();
			List<IEntityDefinition> dynamicEntityProperties = new List<IEntityDefinition>();

			response.Add(typeof(TriggerSetDefinition), new List<CPMEntity>());
			response.Add(typeof(TriggerLevelDefinition), new List<CPMEntity>());
			response.Add(typeof(TriggerThemeDefinition), new List<CPMEntity>());
			response.Add(typeof(PickList), new List<CPMEntity>());
			response.Add(typeof(Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup.PickListGroupDefinition), new List<CPMEntity>());
			response.Add(typeof(Cydaria.HolebaseSI.Model.ConfigurationPack.Units.UnitDefinition), new List<CPMEntity>());

			foreach (TriggerSetDefinition ts in triggerSets)
			{
				if (!string.IsNullOrEmpty(ts.PrimaryPropertyEntityName) && !string.IsNullOrEmpty(ts.PrimaryPropertyName) && ts.PrimaryPropertyName != NOTSET)
				{
					PropertyDefinition primaryProp = ServiceLocator.CPM.Model.GetProperty(ts.PrimaryPropertyEntityName, ts.PrimaryPropertyName);
					if (primaryProp.IsCustom)
					{
						dynamicEntityProperties.Add(primaryProp);
					}
				}

				if (!string.IsNullOrEmpty(ts.SecondaryPropertyEntityName) && !string.IsNullOrEmpty(ts.SecondaryPropertyName) && ts.SecondaryPropertyName != NOTSET)
				{
					PropertyDefinition secondaryProp = ServiceLocator.CPM.Model.GetProperty(ts.SecondaryPropertyEntityName, ts.SecondaryPropertyName);
					if (secondaryProp.IsCustom)
					{
						dynamicEntityProperties.Add(secondaryProp);
					}
				}

				if (!string.IsNullOrEmpty(ts.TertiaryPropertyEntityName) && !string.IsNullOrEmpty(ts.TertiaryPropertyName) && ts.TertiaryPropertyName != NOTSET)
				{
					PropertyDefinition tertiaryProp = ServiceLocator.CPM.Model.GetProperty(ts.TertiaryPropertyEntityName, ts.TertiaryPropertyName);
					if (tertiaryProp.IsCustom)
					{
						dynamicEntityProperties.Add(tertiaryProp);
					}
				}

				if (!string.IsNullOrEmpty(ts.EntityName) && !string.IsNullOrEmpty(ts.TriggerUnitPropertyName) && ts.TriggerUnitPropertyName != NOTSET)
				{
					PropertyDefinition triggerUnitProp = ServiceLocator.CPM.Model.GetProperty(ts.EntityName, ts.TriggerUnitPropertyName);
					if (triggerUnitProp.IsCustom)
					{
						dynamicEntityProperties.Add(triggerUnitProp);
					}
				}

				if (!string.IsNullOrEmpty(ts.EntityName) && !string.IsNullOrEmpty(ts.TriggerValuePropertyName) && ts.TriggerValuePropertyName != NOTSET)
				{
					PropertyDefinition triggerValueProp = ServiceLocator.CPM.Model.GetProperty(ts.EntityName, ts.TriggerValuePropertyName);
					if (triggerValueProp.IsCustom)
					{
						dynamicEntityProperties.Add(triggerValueProp);
					}
				}

				// The model's export is asked for the custom properties and receives
				// includePicklists; MergeExportDictionaries merges its result into the response.
				Dictionary<Type, List<CPMEntity>> dynamicProperty = ServiceLocator.CPM.Model.GetExportItems(includePicklists, dynamicEntityProperties.ToArray());

				CPMImportFunctions.MergeExportDictionaries(response, dynamicProperty);

				List<TriggerLevelDefinition> triggerSetLevels = this.GetTriggerLevelsForTriggerSet(ts);
				foreach (TriggerLevelDefinition tLevel in triggerSetLevels)
				{
					if (!string.IsNullOrWhiteSpace(tLevel.PrimaryFilter))
					{
						this.PickListIntoExportItems(tLevel.PrimaryFilter, response);
					}

					if (!string.IsNullOrWhiteSpace(tLevel.SecondaryFilter))
					{
						this.PickListIntoExportItems(tLevel.SecondaryFilter, response);
					}

					if (!string.IsNullOrWhiteSpace(tLevel.TertiaryFilter))
					{
						this.PickListIntoExportItems(tLevel.TertiaryFilter, response);
					}

					if (tLevel.uui_Unit.HasValue)
					{
						// Each unit a level uses is looked up through the unit manager and added
						// to the unit list.
						Cydaria.HolebaseSI.Model.ConfigurationPack.Units.UnitDefinition unitDef = ServiceLocator.CPM.Unit.GetUnitDefinition(tLevel.uui_Unit.Value);
						response[typeof(Cydaria.HolebaseSI.Model.ConfigurationPack.Units.UnitDefinition)].Add(unitDef);
					}
				}
				response[typeof(TriggerLevelDefinition)].AddRange(triggerSetLevels);
				response[typeof(TriggerThemeDefinition)].AddRange(this.GetTriggerThemesForTriggerSet(ts));
				response[typeof(TriggerSetDefinition)].Add(ts);
			}

			return response;
		}

		/// <summary>
		/// Values that are not a Guid, such as free text or "Empty", are skipped.
		/// </summary>
		private void PickListIntoExportItems(string plStringId, Dictionary<Type, List<CPMEntity>> exportItems)
		{
			Guid id;
			if (!Guid.TryParse(plStringId, out id))
			{
				return;
			}
			// A Guid id adds its pick list, and the pick list's uui_pickListGroupDefinition is
			// used to add its group definition as well.
			PickList pl = ServiceLocator.CPM.PickList.GetFromId(id);
			exportItems[typeof(PickList)].Add(pl);
			Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup.PickListGroupDefinition pdDef = ServiceLocator.CPM.PickList.GetGroupDefinition(pl.uui_pickListGroupDefinition);
			exportItems[typeof(Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup.PickListGroupDefinition)].Add(pdDef);
		}

		/// <summary>
		/// Finds the model property under the cached set's entity and name, which are the old
		/// values, and writes the incoming set's name, order, description and active flag into that
		/// object, so a rename renames the property. An Order above 1000 is set to 999 on the
		/// incoming set itself; 1000 stays. Returns null when the model has no such property.
		/// </summary>
		public PropertyDefinition GetExistingProperty(TriggerSetDefinition triggerSet)
		{
			TriggerSetDefinition checkTriggerSet = this.GetTriggerSet(triggerSet.Id);
			PropertyDefinition existingProperty = ServiceLocator.CPM.Model.GetProperty(checkTriggerSet.EntityName, checkTriggerSet.Name);
			if (existingProperty != null)
			{
				existingProperty.PropertyName = triggerSet.Name;
				if (triggerSet.Order > 1000)
				{
					triggerSet.Order = 999;
				}
				existingProperty.DisplayNameShort = triggerSet.Name;
				existingProperty.Order = triggerSet.Order;
				existingProperty.Description = triggerSet.Description;
				existingProperty.IsActive = triggerSet.IsActive;
			}
			return existingProperty;
		}

		/// <summary>
		/// Builds the result property for a new set on its entity under the set's name. It is a
		/// custom decimal with Number display, length 9, 3 decimal places and display format F2,
		/// flagged as a trigger result and as depth, and stamped with the config-pack id. An Order
		/// above 1000 is first clamped to 999 on the set.
		/// </summary>
		public PropertyDefinition GetNewProperty(TriggerSetDefinition triggerSet)
		{
			PropertyDefinition property = new PropertyDefinition(ServiceLocator.CPM.Model.GetEntity(triggerSet.EntityName), triggerSet.Name);
			property.IsTriggerResult = true;
			if (triggerSet.Order > 1000)
			{
				triggerSet.Order = 999;
			}
			property.DisplayNameShort = triggerSet.Name;
			property.Order = triggerSet.Order;
			property.Description = triggerSet.Description;
			property.DisplayType = DisplayType.Number;
			property.Type = DataType.Decimal;
			property.Length = 9;
			property.DecimalPlaces = 3;
			property.DisplayFormat = "F2";
			property.IsCustom = true;
			property.IsDepth = true;
			ServiceLocator.CPM.Manager.SetConfigPackId(property);
			return property;
		}

		/// <summary>
		/// Adds one critical error for each cached level that uses this theme and none when the
		/// theme is unused; a missing bound is shown as 0 in the message.
		/// </summary>
		public ValidationErrors ValidateDeleteTriggerTheme(TriggerThemeDefinition triggerThemeDefinition)
		{
			ValidationErrors errors = new ValidationErrors();
			foreach(TriggerLevelDefinition level in this._triggerLevels.Where(t => t.uui_TriggerThemeDefinition == triggerThemeDefinition.Id).ToList())
			{
				errors.Add(new ValidationError(string.Format("Trigger Theme in use on From - {0}, To - {1}", level.From != null ? level.From.Value / 1.0000000000000000000000M : 0 , level.To != null ? level.To.Value / 1.0000000000000000000000M : 0), ValidationStatus.Critical));
			}
			return errors;
         }

	}
}
