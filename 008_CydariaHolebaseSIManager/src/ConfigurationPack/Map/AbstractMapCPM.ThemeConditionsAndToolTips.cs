/*
 * Validates map layer themes, theme conditions and theme tooltips, and saves, updates and deletes
 * conditions and tooltips. Each validator adds its errors to a shared ValidationErrors and keeps
 * going instead of stopping at the first one. Save and Update validate first and throw
 * HBValidationFailedException before anything is written. After a write, each write method passes
 * the owning theme's id to TouchMapLayerTheme. Condition and tooltip checks run in two stages:
 * common checks here, then a visitor that calls the overload for the concrete type. Static members
 * reach instance checks such as the zoom range check through ServiceLocator.CPM.Map.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NHibernate.Criterion;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Map;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Map
{

	public abstract partial class AbstractMapCPM
	{
		/// <summary>
		/// A definition of the wrong kind adds one error and returns at once, so none of the other
		/// checks run. Otherwise every failed check adds its own error, and several can be reported
		/// together. Label themes check their property reference with
		/// ValidateIMapLayerPropertyReference. They get no tooltip-theme check.
		/// </summary>
		protected internal static void ValidateMapLayerTheme(LabelMapLayerTheme labelMapLayerTheme, IMapLayerDefinition iMapLayerDefinition, ValidationErrors validationErrors)
		{
			if (!(iMapLayerDefinition is IMapLayerThemeMapLayerDefinition))
			{
				validationErrors.Add("MapLayerDefinition", "MapLayerDefinition is not IMapLayerThemeMapLayerDefinition", null);
				return;
			}
			if (string.IsNullOrWhiteSpace(labelMapLayerTheme.Name))
			{
				validationErrors.Add("Name", "Name is not set", null);
			}
			if (!labelMapLayerTheme.OffsetPosition.HasValue)
			{
				validationErrors.Add("Offset", "Offset is not set", null);
			}
			// The last argument is false here and for every main colour and size check. Only the
			// outline checks in the point overload pass true.
			Validate(labelMapLayerTheme.Opacity, labelMapLayerTheme.Colour, validationErrors, false);
			ValidateIMapLayerPropertyReference(iMapLayerDefinition, labelMapLayerTheme, validationErrors);
			ServiceLocator.CPM.Map.ValidateIMapZoomLevelRange(labelMapLayerTheme, validationErrors);
		}

		protected internal static void ValidateMapLayerTheme(LineMapLayerTheme lineMapLayerTheme, IMapLayerDefinition iMapLayerDefinition, ValidationErrors validationErrors)
		{
			// The as-cast keeps a typed reference because ValidateIToolTipMapLayerTheme needs the
			// definition as IMapLayerThemeMapLayerDefinition. A null result means the definition
			// is of the wrong kind.
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition = iMapLayerDefinition as IMapLayerThemeMapLayerDefinition;
			if (iMapLayerThemeMapLayerDefinition == null)
			{
				validationErrors.Add("MapLayerDefinition", "MapLayerDefinition is not IMapLayerThemeMapLayerDefinition", null);
				return;
			}
			if (string.IsNullOrWhiteSpace(lineMapLayerTheme.Name))
			{
				validationErrors.Add("Name", "Name is not set", null);
			}
			Validate(lineMapLayerTheme.Opacity, lineMapLayerTheme.Colour, validationErrors, false);
			Validate(lineMapLayerTheme.Size, lineMapLayerTheme.SizeUnit, validationErrors, false);
			// This adds an error only when the theme points at a tooltip theme that belongs to a
			// different layer definition.
			ValidateIToolTipMapLayerTheme(lineMapLayerTheme, iMapLayerThemeMapLayerDefinition, validationErrors);
			ServiceLocator.CPM.Map.ValidateIMapZoomLevelRange(lineMapLayerTheme, validationErrors);
		}

		protected internal static void ValidateMapLayerTheme(PointMapLayerTheme pointMapLayerTheme, IMapLayerDefinition iMapLayerDefinition, ValidationErrors validationErrors)
		{
			IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition = iMapLayerDefinition as IMapLayerThemeMapLayerDefinition;
			if (iMapLayerThemeMapLayerDefinition == null)
			{
				validationErrors.Add("MapLayerDefinition", "MapLayerDefinition is not IMapLayerThemeMapLayerDefinition", null);
				return;
			}
			if (string.IsNullOrWhiteSpace(pointMapLayerTheme.Name))
			{
				validationErrors.Add("Name", "Name is not set", null);
			}
			if (!pointMapLayerTheme.OffsetPosition.HasValue)
			{
				validationErrors.Add("Offset", "Offset is not set", null);
			}
			// A point theme takes one of two forms, chosen by whether Property is blank. With no
			// Property it needs its own colour and size, and its outline is checked only when
			// OutlineColour is set. With a Property, only the property link is checked here and
			// the styling fields are ignored.
			if (string.IsNullOrWhiteSpace(pointMapLayerTheme.Property))
			{
				Validate(pointMapLayerTheme.Opacity, pointMapLayerTheme.Colour, validationErrors, false);
				Validate(pointMapLayerTheme.Size, pointMapLayerTheme.SizeUnit, validationErrors, false);
				if (pointMapLayerTheme.OutlineColour != null)
				{
					Validate(pointMapLayerTheme.OutlineOpacity, pointMapLayerTheme.OutlineColour, validationErrors, true);
					Validate(pointMapLayerTheme.OutlineSize, pointMapLayerTheme.OutlineSizeUnit, validationErrors, true);
				}
			}
			else
			{
				// The link must resolve to a property definition of type PickList. A missing
				// definition and a non-PickList definition each add their own error, with the
				// Property text as the third argument.
				PropertyDefinitionMapLayerProperty propertyDefinitionMapLayerProperty = ServiceLocator.Manager.Map.GetPropertyDefinitionMapLayerProperty(iMapLayerDefinition, pointMapLayerTheme);
				if (propertyDefinitionMapLayerProperty == null)
				{
					validationErrors.Add("Property", "Property does not refer to a Property Definition", pointMapLayerTheme.Property);
				}
				else if (propertyDefinitionMapLayerProperty.PropertyDefinition.Type != DataType.PickList)
				{
					validationErrors.Add("Property", "Property does not refer to a Pickist type Property Definition", pointMapLayerTheme.Property);
				}
			}
			// SymbolType is required only in the fixed-style form. For example, Property blank
			// with SymbolType null adds this error. Property set with SymbolType null passes this
			// check.
			if (!pointMapLayerTheme.SymbolType.HasValue && string.IsNullOrWhiteSpace(pointMapLayerTheme.Property))
			{
				validationErrors.Add("SymbolType", "SymbolType is not set when Point Property is not set", null);
			}
			ValidateIToolTipMapLayerTheme(pointMapLayerTheme, iMapLayerThemeMapLayerDefinition, validationErrors);
			ServiceLocator.CPM.Map.ValidateIMapZoomLevelRange(pointMapLayerTheme, validationErrors);
		}

		/// <summary>
		/// This is an instance method, unlike the other theme overloads. Tooltips are loaded
		/// without validation so that a bad tooltip adds its errors to the list.
		/// LoadMapLayerThemeToolTips would throw on the first bad one and hide the rest.
		/// </summary>
		protected internal void ValidateMapLayerTheme(ToolTipMapLayerTheme toolTipMapLayerTheme, IMapLayerDefinition iMapLayerDefinition, ValidationErrors validationErrors)
		{
			IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition = iMapLayerDefinition as IToolTipMapLayerThemeMapLayerDefinition;
			if (iToolTipMapLayerThemeMapLayerDefinition == null)
			{
				validationErrors.Add("MapLayerDefinition", "MapLayerDefinition is not IToolTipMapLayerThemeMapLayerDefinition", null);
				return;
			}
			if (string.IsNullOrWhiteSpace(toolTipMapLayerTheme.Name))
			{
				validationErrors.Add("Name", "Name is not set", null);
			}
			ServiceLocator.CPM.Map.ValidateIMapZoomLevelRange(toolTipMapLayerTheme, validationErrors);
			ICollection<MapLayerThemeToolTip> mapLayerThemeToolTips;
			LoadMapLayerThemeToolTipsWithoutValidation(toolTipMapLayerTheme, out mapLayerThemeToolTips);
			foreach (MapLayerThemeToolTip mapLayerThemeToolTip in mapLayerThemeToolTips)
			{
				// The definition loaded once above is passed to every tooltip. That skips the
				// per-tooltip definition load done by the two-argument public overload.
				ServiceLocator.CPM.Map.ValidateMapLayerThemeToolTip(mapLayerThemeToolTip, iToolTipMapLayerThemeMapLayerDefinition, validationErrors);
			}
		}

		/// <summary>
		/// Nothing is checked when the theme references no tooltip theme. Otherwise the referenced
		/// theme is loaded by its id, and its uui_MapLayerDefinition must equal this theme's own.
		/// </summary>
		protected static void ValidateIToolTipMapLayerTheme(IToolTipMapLayerTheme iToolTipMapLayerTheme, IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition, ValidationErrors validationErrors)
		{
			if (iToolTipMapLayerTheme.uui_ToolTipMapLayerTheme != null)
			{
				ToolTipMapLayerTheme toolTipMapLayerTheme;
				ServiceLocator.CPM.Map.LoadMapLayerTheme<ToolTipMapLayerTheme>(iToolTipMapLayerTheme.uui_ToolTipMapLayerTheme.Value, out toolTipMapLayerTheme);
				Guid? uuiMapLayerDefinition = iToolTipMapLayerTheme.uui_MapLayerDefinition;
				Guid? uuiMapLayerDefinition2 = toolTipMapLayerTheme.uui_MapLayerDefinition;
				// This is a lifted nullable comparison: two nulls count as equal, and null against
				// a value counts as a mismatch.
				if (uuiMapLayerDefinition != uuiMapLayerDefinition2)
				{
					validationErrors.Add("ToolTipTheme", "The referenced ToolTipTheme does not belong to the same MapLayerDefinition", null);
				}
			}
		}

		/// <summary>
		/// The check runs through the located CPM instance. Any error at all throws, and the whole
		/// error list is carried in the exception.
		/// </summary>
		protected void ValidateMapLayerThemeAndThrow(MapLayerTheme mapLayerTheme)
		{
			ValidationErrors validationErrors = ServiceLocator.CPM.Map.ValidateMapLayerTheme(mapLayerTheme);
			if (validationErrors.HasValidationErrors)
			{
				throw new HBValidationFailedException("Validation failed", validationErrors);
			}
		}
		
		/// <summary>
		/// Delete runs no validation. The owning theme id is read from the in-memory object after
		/// the row is deleted, so the theme is touched even though its condition is gone.
		/// </summary>
		public void DeleteMapLayerThemeCondition(MapLayerThemeCondition mapLayerThemeCondition)
		{
			MapCPMDelete(mapLayerThemeCondition);
			TouchMapLayerTheme(mapLayerThemeCondition.uui_MapLayerTheme);
		}

		/// <summary>
		/// Validation runs before MapCPMSave, so an invalid condition throws and neither the save
		/// nor the touch happens.
		/// </summary>
		public void SaveMapLayerThemeCondition(MapLayerThemeCondition mapLayerThemeCondition)
		{
			ValidationErrors validationErrors = ValidateMapLayerThemeCondition(mapLayerThemeCondition);
			if (validationErrors.HasValidationErrors)
			{
				throw new HBValidationFailedException("Save validation failed", validationErrors);
			}
			MapCPMSave(mapLayerThemeCondition);
			TouchMapLayerTheme(mapLayerThemeCondition.uui_MapLayerTheme);
		}

		/// <summary>
		/// Same order as Save: validate, throw on any error, then write and touch the owning theme.
		/// Only the exception message differs.
		/// </summary>
		public void UpdateMapLayerThemeCondition(MapLayerThemeCondition mapLayerThemeCondition)
		{
			ValidationErrors validationErrors = ValidateMapLayerThemeCondition(mapLayerThemeCondition);
			if (validationErrors.HasValidationErrors)
			{
				throw new HBValidationFailedException("Update validation failed", validationErrors);
			}
			MapCPMUpdate(mapLayerThemeCondition);
			TouchMapLayerTheme(mapLayerThemeCondition.uui_MapLayerTheme);
		}

		/// <summary>
		/// Starts a fresh error list for each call, so the result holds only this condition's
		/// errors.
		/// </summary>
		public ValidationErrors ValidateMapLayerThemeCondition(MapLayerThemeCondition mapLayerThemeCondition)
		{
			ValidationErrors validationErrors = new ValidationErrors();
			ValidateMapLayerThemeCondition(mapLayerThemeCondition, validationErrors);
			return validationErrors;
		}

		/// <summary>
		/// A condition with no theme id gets one error and no further checks. Otherwise the theme
		/// is loaded by that id and the three-argument overload runs against it.
		/// </summary>
		public void ValidateMapLayerThemeCondition(MapLayerThemeCondition mapLayerThemeCondition, ValidationErrors validationErrors)
		{
			if (mapLayerThemeCondition.uui_MapLayerTheme.HasValue)
			{
				MapLayerTheme mapLayerTheme;
				LoadMapLayerTheme(mapLayerThemeCondition.uui_MapLayerTheme.Value, out mapLayerTheme);
				ValidateMapLayerThemeCondition(mapLayerThemeCondition, mapLayerTheme, validationErrors);
				return;
			}
			validationErrors.Add("MapLayerTheme", "MapLayerThemeCondition is not linked to a MapLayerTheme", null);
		}

		/// <summary>
		/// The theme is passed in directly, so the condition's own uui_MapLayerTheme must be
		/// checked against it rather than assumed.
		/// </summary>
		public void ValidateMapLayerThemeCondition(MapLayerThemeCondition mapLayerThemeCondition, MapLayerTheme mapLayerTheme, ValidationErrors validationErrors)
		{
			if (mapLayerTheme == null)
			{
				validationErrors.Add("MapLayerTheme", "MapLayerThemeCondition passed with null MapLayerTheme", null);
				return;
			}
			Guid? uuiMapLayerTheme = mapLayerThemeCondition.uui_MapLayerTheme;
			Guid id = mapLayerTheme.Id;
			// Continues only when the condition's theme id is set and equals mapLayerTheme.Id. For
			// example, a null id or a different id both end in the "incorrect MapLayerTheme"
			// error, and Entity and Property are not checked.
			if (uuiMapLayerTheme != null && (uuiMapLayerTheme == null || uuiMapLayerTheme.GetValueOrDefault() == id))
			{
				if (string.IsNullOrWhiteSpace(mapLayerThemeCondition.Entity))
				{
					validationErrors.Add("Entity", "Entity is not set", null);
				}
				if (string.IsNullOrWhiteSpace(mapLayerThemeCondition.Property))
				{
					validationErrors.Add("Property", "Property is not set", null);
				}
				// Accept passes this visitor, built from the theme and the error list, to the
				// condition, so the condition's concrete type chooses which extra checks run.
				ValidationMapLayerThemeConditionVisitor validationMapLayerThemeConditionVisitor = new ValidationMapLayerThemeConditionVisitor(mapLayerTheme, validationErrors);
				mapLayerThemeCondition.Accept(validationMapLayerThemeConditionVisitor);
				return;
			}
			validationErrors.Add("MapLayerTheme", "MapLayerThemeCondition passed with incorrect MapLayerTheme", null);
		}

		/// <summary>
		/// Stops at the first invalid condition, because each call throws. Conditions after it are
		/// not validated.
		/// </summary>
		protected void ValidateMapLayerThemeConditionAndThrow(IEnumerable<MapLayerThemeCondition> mapLayerThemeConditions)
		{
			foreach (MapLayerThemeCondition mapLayerThemeCondition in mapLayerThemeConditions)
			{
				ValidateMapLayerThemeConditionAndThrow(mapLayerThemeCondition);
			}
		}

		protected void ValidateMapLayerThemeConditionAndThrow(MapLayerThemeCondition mapLayerThemeCondition)
		{
			ValidationErrors validationErrors = ValidateMapLayerThemeCondition(mapLayerThemeCondition);
			if (validationErrors.HasValidationErrors)
			{
				throw new HBValidationFailedException("Validation failed", validationErrors);
			}
		}

		/// <summary>
		/// The begins-with, contains, ends-with and not-contains checks each require a non-blank
		/// Value, so whitespace alone fails.
		/// </summary>
		protected internal static void ValidateMapLayerThemeCondition(BeginsWithMapLayerThemeCondition beginsWithMapLayerThemeCondition, MapLayerTheme mapLayerTheme, ValidationErrors validationErrors)
		{
			if (string.IsNullOrWhiteSpace(beginsWithMapLayerThemeCondition.Value))
			{
				validationErrors.Add("Value", "Value must be set", null);
			}
		}

		protected internal static void ValidateMapLayerThemeCondition(ContainsMapLayerThemeCondition containsMapLayerThemeCondition, MapLayerTheme mapLayerTheme, ValidationErrors validationErrors)
		{
			if (string.IsNullOrWhiteSpace(containsMapLayerThemeCondition.Value))
			{
				validationErrors.Add("Value", "Value must be set", null);
			}
		}

		protected internal static void ValidateMapLayerThemeCondition(EndsWithMapLayerThemeCondition endsWithMapLayerThemeCondition, MapLayerTheme mapLayerTheme, ValidationErrors validationErrors)
		{
			if (string.IsNullOrWhiteSpace(endsWithMapLayerThemeCondition.Value))
			{
				validationErrors.Add("Value", "Value must be set", null);
			}
		}

		/// <summary>
		/// Equal-to adds no errors, so such a condition passes once the common Entity and Property
		/// checks succeed.
		/// </summary>
		protected internal static void ValidateMapLayerThemeCondition(EqualToMapLayerThemeCondition equalityMapLayerThemeCondition, MapLayerTheme mapLayerTheme, ValidationErrors validationErrors)
		{
		}

		/// <summary>
		/// A lower-bound comparison needs only Minimum. Maximum is never looked at.
		/// </summary>
		protected internal static void ValidateMapLayerThemeCondition(GreaterThanMapLayerThemeCondition greaterThanMapLayerThemeCondition, MapLayerTheme mapLayerTheme, ValidationErrors validationErrors)
		{
			if (!greaterThanMapLayerThemeCondition.Minimum.HasValue)
			{
				validationErrors.Add("Minimum", "Minimum must be set", null);
			}
		}

		protected internal static void ValidateMapLayerThemeCondition(GreaterThanOrEqualToMapLayerThemeCondition greaterThanOrEqualToMapLayerThemeCondition, MapLayerTheme mapLayerTheme, ValidationErrors validationErrors)
		{
			if (!greaterThanOrEqualToMapLayerThemeCondition.Minimum.HasValue)
			{
				validationErrors.Add("Minimum", "Minimum must be set", null);
			}
		}

		/// <summary>
		/// An upper-bound comparison needs only Maximum.
		/// </summary>
		protected internal static void ValidateMapLayerThemeCondition(LessThanMapLayerThemeCondition lessThanMapLayerThemeCondition, MapLayerTheme mapLayerTheme, ValidationErrors validationErrors)
		{
			if (!lessThanMapLayerThemeCondition.Maximum.HasValue)
			{
				validationErrors.Add("Maximum", "Maximum must be set", null);
			}
		}

		protected internal static void ValidateMapLayerThemeCondition(LessThanOrEqualToMapLayerThemeCondition lessThanOrEqualToMapLayerThemeCondition, MapLayerTheme mapLayerTheme, ValidationErrors validationErrors)
		{
			if (!lessThanOrEqualToMapLayerThemeCondition.Maximum.HasValue)
			{
				validationErrors.Add("Maximum", "Maximum must be set", null);
			}
		}

		protected internal static void ValidateMapLayerThemeCondition(NotContainsMapLayerThemeCondition notContainsMapLayerThemeCondition, MapLayerTheme mapLayerTheme, ValidationErrors validationErrors)
		{
			if (string.IsNullOrWhiteSpace(notContainsMapLayerThemeCondition.Value))
			{
				validationErrors.Add("Value", "Value must be set", null);
			}
		}

		/// <summary>
		/// Not-equal-to adds no errors beyond the common checks.
		/// </summary>
		protected internal static void ValidateMapLayerThemeCondition(NotEqualToMapLayerThemeCondition notEqualToMapLayerThemeCondition, MapLayerTheme mapLayerTheme, ValidationErrors validationErrors)
		{
		}

		/// <summary>
		/// Both bounds are required, and Minimum must be strictly below Maximum. For example, Min 5
		/// and Max 5 add two errors, one for each field. Min 5 with Max 10 passes. If only one
		/// bound is set, only the missing one is reported and the order check is skipped.
		/// </summary>
		protected internal static void ValidateMapLayerThemeCondition(RangeMapLayerThemeCondition rangeMapLayerThemeCondition, MapLayerTheme mapLayerTheme, ValidationErrors validationErrors)
		{
			if (!rangeMapLayerThemeCondition.Minimum.HasValue)
			{
				validationErrors.Add("Minimum", "Minimum must be set", null);
			}
			if (!rangeMapLayerThemeCondition.Maximum.HasValue)
			{
				validationErrors.Add("Maximum", "Maximum must be set", null);
			}
			if (rangeMapLayerThemeCondition.Maximum.HasValue && rangeMapLayerThemeCondition.Minimum.HasValue && rangeMapLayerThemeCondition.Maximum.Value <= rangeMapLayerThemeCondition.Minimum.Value)
			{
				validationErrors.Add("Minimum", "Minimum must be less than Maximum", null);
				validationErrors.Add("Maximum", "Maximum must be greater than Minimum", null);
			}
		}

		/// <summary>
		/// Like condition delete: no validation, then the owning theme is touched using the id
		/// still held on the deleted object.
		/// </summary>
		public void DeleteMapLayerThemeToolTip(MapLayerThemeToolTip mapLayerThemeToolTip)
		{
			MapCPMDelete(mapLayerThemeToolTip);
			TouchMapLayerTheme(mapLayerThemeToolTip.uui_MapLayerTheme);
		}

		/// <summary>
		/// Builds a detached NHibernate query over all tooltips, filtered by the config-pack filter
		/// with every argument null and sorted ascending by Order. It adds no restriction to a
		/// single theme.
		/// </summary>
		protected static DetachedCriteria GetLoadMapLayerThemeToolTips()
		{
			return DetachedCriteria.For<MapLayerThemeToolTip>().Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(null, null, null)).AddOrder(Order.Asc("Order"));
		}

		/// <summary>
		/// Each loaded tooltip must pass validation. The first invalid one throws, so the caller
		/// never gets the collection.
		/// </summary>
		public void LoadMapLayerThemeToolTips(ToolTipMapLayerTheme toolTipMapLayerTheme, out ICollection<MapLayerThemeToolTip> mapLayerThemeToolTips)
		{
			LoadMapLayerThemeToolTipsWithoutValidation(toolTipMapLayerTheme, out mapLayerThemeToolTips);
			foreach (MapLayerThemeToolTip mapLayerThemeToolTip in mapLayerThemeToolTips)
			{
				ValidateMapLayerThemeToolTipAndThrow(mapLayerThemeToolTip);
			}
		}

		/// <summary>
		/// Validation comes before MapCPMSave, so an invalid tooltip is never written and its theme
		/// is never touched.
		/// </summary>
		public void SaveMapLayerThemeToolTip(MapLayerThemeToolTip mapLayerThemeToolTip)
		{
			ValidationErrors validationErrors = ValidateMapLayerThemeToolTip(mapLayerThemeToolTip);
			if (validationErrors.HasValidationErrors)
			{
				throw new HBValidationFailedException("Save validation failed", validationErrors);
			}
			MapCPMSave(mapLayerThemeToolTip);
			TouchMapLayerTheme(mapLayerThemeToolTip.uui_MapLayerTheme);
		}

		/// <summary>
		/// Same flow as Save, with MapCPMUpdate as the write.
		/// </summary>
		public void UpdateMapLayerThemeToolTip(MapLayerThemeToolTip mapLayerThemeToolTip)
		{
			ValidationErrors validationErrors = ValidateMapLayerThemeToolTip(mapLayerThemeToolTip);
			if (validationErrors.HasValidationErrors)
			{
				throw new HBValidationFailedException("Update validation failed", validationErrors);
			}
			MapCPMUpdate(mapLayerThemeToolTip);
			TouchMapLayerTheme(mapLayerThemeToolTip.uui_MapLayerTheme);
		}

		/// <summary>
		/// Starts a fresh error list and fills it through the two-argument overload.
		/// </summary>
		public ValidationErrors ValidateMapLayerThemeToolTip(MapLayerThemeToolTip mapLayerThemeToolTip)
		{
			ValidationErrors validationErrors = new ValidationErrors();
			ValidateMapLayerThemeToolTip(mapLayerThemeToolTip, validationErrors);
			return validationErrors;
		}

		/// <summary>
		/// The layer definition is loaded from the tooltip itself and given as the tooltip-capable
		/// definition type. The visitor path below then uses it.
		/// </summary>
		public void ValidateMapLayerThemeToolTip(MapLayerThemeToolTip mapLayerThemeToolTip, ValidationErrors validationErrors)
		{
			IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition;
			LoadMapLayerDefinition(mapLayerThemeToolTip, out iToolTipMapLayerThemeMapLayerDefinition);
			ValidateMapLayerThemeToolTip(mapLayerThemeToolTip, iToolTipMapLayerThemeMapLayerDefinition, validationErrors);
		}

		protected void ValidateMapLayerThemeToolTip(MapLayerThemeToolTip mapLayerThemeToolTip, IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition, ValidationErrors validationErrors)
		{
			// The visitor sends the tooltip to the overload for its concrete type. Each of those
			// overloads begins by running the generic checks below.
			ValidationMapLayerThemeToolTipMapLayerThemeToolTipVisitor.Visit(mapLayerThemeToolTip, iToolTipMapLayerThemeMapLayerDefinition, validationErrors);
		}

		/// <summary>
		/// Checks shared by every tooltip type. A blank Format is allowed and skipped, while a null
		/// Order is always an error.
		/// </summary>
		protected static void ValidateMapLayerThemeToolTip<T>(T mapLayerThemeToolTip, ValidationErrors validationErrors) where T : MapLayerThemeToolTip
		{
			if (mapLayerThemeToolTip.Order == null)
			{
				validationErrors.Add("Order", "Order is not set", null);
			}
			if (!string.IsNullOrWhiteSpace(mapLayerThemeToolTip.Format))
			{
				try
				{
					// The format is tried with one empty-string argument, and the result is thrown
					// away. For example, "{0}" passes, while "{1}" or "{0" throws FormatException,
					// and its message is recorded as the error's third argument.
					string.Format(CultureInfo.CurrentUICulture, mapLayerThemeToolTip.Format, string.Empty);
				}
				catch (FormatException ex)
				{
					validationErrors.Add("Format", "Format is not valid", ex.Message);
				}
			}
		}

		/// <summary>
		/// After the shared checks, a property-definition tooltip needs both Entity and Property.
		/// It must also reference a property known to the layer definition.
		/// </summary>
		protected internal static void ValidateMapLayerThemeToolTip(PropertyDefinitionMapLayerThemeToolTip propertyDefinitionMapLayerThemeToolTip, IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition, ValidationErrors validationErrors)
		{
			AbstractMapCPM.ValidateMapLayerThemeToolTip<PropertyDefinitionMapLayerThemeToolTip>(propertyDefinitionMapLayerThemeToolTip, validationErrors);
			if (string.IsNullOrWhiteSpace(propertyDefinitionMapLayerThemeToolTip.Entity))
			{
				validationErrors.Add("Entity", "Entity is not set", null);
			}
			if (string.IsNullOrWhiteSpace(propertyDefinitionMapLayerThemeToolTip.Property))
			{
				validationErrors.Add("Property", "Property is not set", null);
			}
			ValidateIMapLayerPropertyReference(iToolTipMapLayerThemeMapLayerDefinition, propertyDefinitionMapLayerThemeToolTip, validationErrors);
		}

		/// <summary>
		/// A table-column tooltip needs a non-blank Column and passes the same property-reference
		/// check against the layer definition.
		/// </summary>
		protected internal static void ValidateMapLayerThemeToolTip(TableColumnMapLayerThemeToolTip tableColumnMapLayerThemeToolTip, IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition, ValidationErrors validationErrors)
		{
			AbstractMapCPM.ValidateMapLayerThemeToolTip<TableColumnMapLayerThemeToolTip>(tableColumnMapLayerThemeToolTip, validationErrors);
			if (string.IsNullOrWhiteSpace(tableColumnMapLayerThemeToolTip.Column))
			{
				validationErrors.Add("Column", "Column is not set", null);
			}
			ValidateIMapLayerPropertyReference(iToolTipMapLayerThemeMapLayerDefinition, tableColumnMapLayerThemeToolTip, validationErrors);
		}

		/// <summary>
		/// An XML tooltip needs a non-blank Name and XPath. The XPath text is not parsed, and no
		/// property-reference check is made.
		/// </summary>
		protected internal static void ValidateMapLayerThemeToolTip(XmlMapLayerThemeToolTip xmlMapLayerThemeToolTip, IToolTipMapLayerThemeMapLayerDefinition iToolTipMapLayerThemeMapLayerDefinition, ValidationErrors validationErrors)
		{
			AbstractMapCPM.ValidateMapLayerThemeToolTip<XmlMapLayerThemeToolTip>(xmlMapLayerThemeToolTip, validationErrors);
			if (string.IsNullOrWhiteSpace(xmlMapLayerThemeToolTip.Name))
			{
				validationErrors.Add("Name", "Name is not set", null);
			}
			if (string.IsNullOrWhiteSpace(xmlMapLayerThemeToolTip.XPath))
			{
				validationErrors.Add("XPath", "XPath is not set", null);
			}
		}
	}
}
