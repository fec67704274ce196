/*
 * Holds shared state for reading or writing the CSV of one trigger set; each column class calls
 * into it to turn cell text into stored values and back. It resolves picklist filter values by
 * display text or by Guid, turns theme codes into theme ids, and formats and parses decimals.
 * Themes created for codes not yet known go into a pending list, exposed as
 * TriggerThemeDefinitions and searched on later lookups, so one new code maps to one theme. The
 * filter-enabled flags are read from the trigger-set service once, when the context is
 * constructed.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.TriggerSet
{
    internal sealed class TriggerLevelCsvContext
    {
        private readonly TriggerSetDefinition _triggerSetDefinition;

        /// <summary>
        /// These flags are captured in the constructor, so later changes to the trigger set's
        /// filter properties do not show up here.
        /// </summary>
        private readonly bool _isPrimaryFilterEnabled;
        private readonly bool _isSecondaryFilterEnabled;
        private readonly bool _isTertiaryFilterEnabled;
        private readonly bool _isUnitFilterEnabled;

        /// <summary>
        /// Holds the themes created by GetTriggerThemeDefinitionId during this context's life, in
        /// the order they were created.
        /// </summary>
        private readonly ICollection<TriggerThemeDefinition> _triggerThemeDefinitions;

        public TriggerLevelCsvContext(TriggerSetDefinition triggerSetDefinition)
        {
            this._isPrimaryFilterEnabled = ServiceLocator.CPM.TriggerSet.GetIsPrimaryFilterSet(triggerSetDefinition);
            this._isSecondaryFilterEnabled = ServiceLocator.CPM.TriggerSet.GetIsSecondaryFilterSet(triggerSetDefinition);
            this._isTertiaryFilterEnabled = ServiceLocator.CPM.TriggerSet.GetIsTertiaryFilterSet(triggerSetDefinition);
            this._isUnitFilterEnabled = ServiceLocator.CPM.TriggerSet.GetIsUnitFilterSet(triggerSetDefinition);

            this._triggerSetDefinition = triggerSetDefinition;

            this._triggerThemeDefinitions = new LinkedList<TriggerThemeDefinition>();
        }

        public bool IsPrimaryFilterEnabled { get { return _isPrimaryFilterEnabled; } }

        public bool IsSecondaryFilterEnabled { get { return _isSecondaryFilterEnabled; } }

        public bool IsTertiaryFilterEnabled { get { return _isTertiaryFilterEnabled; } }

        public bool IsUnitFilterEnabled { get { return _isUnitFilterEnabled; } }

        public IEnumerable<TriggerThemeDefinition> TriggerThemeDefinitions { get { return _triggerThemeDefinitions; } }

        /// <summary>
        /// Finds the picklist entry whose value matches the cell text for the given entity
        /// property. Returns its Id, or null when nothing matches.
        /// </summary>
        private Guid? GetFilterPicklistId(PropertyDefinition propertyDefinition, string value)
        {
            var filterPickist = ServiceLocator.CPM.PickList.GetPickListFromValue(propertyDefinition, value);
            return filterPickist != null ? new Guid?(filterPickist.Id) : default(Guid?);
        }

        /// <summary>
        /// Takes the Guid as it is stored in text on a filter. Null, empty or malformed text
        /// returns null without calling the service.
        /// </summary>
        private string GetFilterPicklistValue(string picklistIdString)
        {
            var picklistValue = default(string);
            Guid picklistId;
            if(Guid.TryParse(picklistIdString, out picklistId))
            {
                picklistValue = GetFilterPicklistValue(picklistId);
            }
            return picklistValue;
        }

        /// <summary>
        /// Returns null for a null id or for an id the picklist service cannot find. Otherwise
        /// returns the entry's display value.
        /// </summary>
        private string GetFilterPicklistValue(Guid? picklistId)
        {
            var picklistValue = default(string);
            if(picklistId != null)
            {
                var filterPickList = ServiceLocator.CPM.PickList.GetFromId(picklistId.Value);
                if(filterPickList != null)
                {
                    picklistValue = filterPickList.Value;
                }
            }
            return picklistValue;
        }

        public Guid? GetPrimaryFilterPicklistId(string value)
        {
            // Looks up the set's entity with its primary property name. The secondary, tertiary
            // and unit methods differ only in the property name they use.
            var propertyDefinition = new PropertyDefinition()
            {
                EntityName = _triggerSetDefinition.EntityName,
                PropertyName = _triggerSetDefinition.PrimaryPropertyName,
            };

            return GetFilterPicklistId(propertyDefinition, value);
        }

        public string GetPrimaryFilterPicklistValue(TriggerLevelDefinition triggerLevelDefinition)
        {
            var primaryFilter = triggerLevelDefinition.PrimaryFilter;
            return GetFilterPicklistValue(primaryFilter);
        }

        public Guid? GetSecondaryFilterPicklistId(string value)
        {
            var propertyDefinition = new PropertyDefinition()
            {
                EntityName = _triggerSetDefinition.EntityName,
                PropertyName = _triggerSetDefinition.SecondaryPropertyName,
            };

            return GetFilterPicklistId(propertyDefinition, value);
        }

        public string GetSecondaryFilterPicklistValue(TriggerLevelDefinition triggerLevelDefinition)
        {
            var secondaryFitler = triggerLevelDefinition.SecondaryFilter;
            return GetFilterPicklistValue(secondaryFitler);
        }

        public Guid? GetTertiaryFilterPicklistId(string value)
        {
            var propertyDefinition = new PropertyDefinition()
            {
                EntityName = _triggerSetDefinition.EntityName,
                PropertyName = _triggerSetDefinition.TertiaryPropertyName
            };

            return GetFilterPicklistId(propertyDefinition, value);
        }

        public string GetTertiaryFilterPicklistValue(TriggerLevelDefinition triggerLevelDefinition)
        {
            var tertiaryFilter = triggerLevelDefinition.TertiaryFilter;
            return GetFilterPicklistValue(tertiaryFilter);
        }

        public TriggerLevelDefinition GetTriggerLevelDefinition()
        {
            // New rows start bound to this trigger set and marked active.
            return new TriggerLevelDefinition(_triggerSetDefinition) { IsActive = true };
        }

        public Guid GetTriggerThemeDefinitionId(decimal themeCode)
        {
            var triggerThemeDefinitionId = default(Guid?);

            // Stored themes are searched first, then themes created earlier in this context. So a
            // stored code wins, and a code seen twice in the file reuses the theme made for its
            // first row. Matching uses decimal equality, so 2 and 2.0 match.
            var triggerThemeDefinitions = ServiceLocator.CPM.TriggerSet
                .GetTriggerThemesForTriggerSet(_triggerSetDefinition.Id)
                .Concat(_triggerThemeDefinitions);

            foreach(var triggerThemeDefinition in triggerThemeDefinitions)
            {
                if(triggerThemeDefinition.Code == themeCode)
                {
                    triggerThemeDefinitionId = triggerThemeDefinition.Id;
                    break;
                }
            }

            // With no match, a theme is created for this code. Its #RRGGBB colour comes from three
            // random bytes, with the generator seeded by the current millisecond. It is added to
            // the pending list so later rows find it; code 7, for example, gets the description
            // "Auto generated theme for 7".
            if(triggerThemeDefinitionId == null)
            {
                var colourBytes = new byte[3];
                var random = new Random(DateTime.UtcNow.Millisecond);
                random.NextBytes(colourBytes);

                var themeDefinition = new TriggerThemeDefinition(_triggerSetDefinition)
                {
                    Code = themeCode,
                    Colour = string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}", colourBytes[0], colourBytes[1], colourBytes[2]),
                    Description = string.Format(CultureInfo.InvariantCulture, "Auto generated theme for {0}", themeCode),
                    IsActive = true,
                };
                _triggerThemeDefinitions.Add(themeDefinition);
                triggerThemeDefinitionId = themeDefinition.Id;
            }

            return triggerThemeDefinitionId.Value;
        }

        public decimal? GetTriggerThemeDefinitionThemeCode(TriggerLevelDefinition triggerLevelDefinition)
        {
            var themeCode = default(decimal?);
            if(triggerLevelDefinition.uui_TriggerThemeDefinition.HasValue)
            {
                // Resolves the id through the trigger-set service only, without searching the
                // pending list. An id the service does not know gives null.
                var triggerThemeDefinition = ServiceLocator.CPM.TriggerSet.GetTriggerTheme(triggerLevelDefinition.uui_TriggerThemeDefinition.Value);
                if(triggerThemeDefinition != null)
                {
                    themeCode = triggerThemeDefinition.Code;
                }
            }
            return themeCode;
        }

        public Guid? GetUnitFilterPicklistId(string value)
        {
            var propertyDefinition = new PropertyDefinition()
            {
                EntityName = _triggerSetDefinition.EntityName,
                PropertyName = _triggerSetDefinition.TriggerUnitPropertyName
            };

            return GetFilterPicklistId(propertyDefinition, value);
        }

        public string GetUnitFilterPicklistValue(TriggerLevelDefinition triggerLevelDefinition)
        {
            // uui_Unit already holds a Guid?, so it goes straight to the Guid? overload with no
            // text parsing.
            var unitFilter = triggerLevelDefinition.uui_Unit;
            return GetFilterPicklistValue(unitFilter);
        }

        public decimal? ParseDecimal(string value)
        {
            // Blank, whitespace-only and unparseable text all give null, so an empty cell and a
            // bad number look the same to callers.
            if(string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            var decimalValue = 0m;
            // Parses with the current culture, as ToStringDecimal formats. A file therefore reads
            // back the same only under matching number formatting.
            if(decimal.TryParse(value, out decimalValue))
            {
                return decimalValue;
            }

            return null;
        }

        public string ToStringDecimal(decimal? @decimal)
        {
            // A null value goes through Convert.ToString(object) and comes back as an empty
            // string, not null.
            return Convert.ToString(@decimal);
        }
    }
}
