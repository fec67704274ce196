/*
 * Turns the rows of one entity, fetched from the batch maker, into depth-positioned log items:
 * plain and centred depth items, bar chart bars, connector bars and graph sections. Each public
 * method first resolves column indexes with IsValid or IsNumeric. It then walks the entity's rows
 * as object arrays indexed by those positions. Legends and values come either from a property cell
 * or from an expression run on the shared evaluator, which must be initialised before each
 * evaluation pass. When an aggregate expression is supplied, GetAggregatedItems reduces the
 * finished list to one item per top depth, using a separate aggregate evaluator.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
	using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
	using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
	using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Splitters;
	using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
	using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
	using Cydaria.HolebaseSI.Model;
	using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

	public partial class DataReader
	{
		/// <summary>
		/// Builds one centred item per row that passes the optional value filter and has a decimal
		/// top depth. Returns an empty list when the depth properties do not resolve.
		/// </summary>
		public List<DepthRelatedItem> GetCentredDepthRelatedItems(
			DepthRelatedItemStyle style,
			string entity, string property,
			List<ISplitter> splitters,
			LogProperty topDepthProperty,
			int order,
			List<ITemplateListItem> innerList = null,
			LogProperty baseDepthProperty = null,
			Dictionary<string, object> propertyToValue = null,
			IDepthItemExpression expressionItem = null)
		{
			Common.Logging.Log.Debug("[Borehole Logs, DataReader] Getting items for {0}", entity);
			var items = new List<DepthRelatedItem>();

			int baseDepthPropertyIndex, topDepthPropertyIndex;

			// IsValid supplies both column indexes. On failure nothing is read and the empty list
			// from above is returned.
			if (IsValid(
				entity, topDepthProperty, baseDepthProperty,
				out topDepthPropertyIndex, out baseDepthPropertyIndex) == true)
			{
				// Each row is an object array whose positions match the property indexes kept in
				// _entities for this entity.
				var collection = this._batchMaker.GetEntity(this._entities[entity].EntityIndex) as System.Collections.IList;
				// Capacity is the unfiltered row count. TrimExcess below releases what filtering
				// leaves unused.
				items = new List<DepthRelatedItem>(collection.Count);

				TypeAndFormat groupFormatAndType = GetFormatAndType(entity, property);

				// The expression is only used for the legend when no property is named. It is
				// initialised once here rather than per row.
				var expression = expressionItem == null ? null : expressionItem.Expression;
				bool hasExpression = expression != null;
				if (hasExpression)
				{
					InitialiseExpression(expression, this._evaluator);
				}

				foreach (object[] row in collection)
				{
					bool valueWithinScope = true;

					// special filtering where a proeprty must be a certain value
					if (propertyToValue != null)
					{
						// A row is kept only when IsCriteriaSatisfied accepts every property/value
						// pair in the dictionary for that row.
						valueWithinScope = IsCriteriaSatisfied(entity, row, propertyToValue);
					}

					// Rows whose top depth cell is null or not a decimal are dropped without an
					// item, which makes the cast on the next line sound.
					if (valueWithinScope == true && IsDecimal(row[topDepthPropertyIndex]))
					{
						decimal top = (decimal)row[topDepthPropertyIndex];
						var item = this.BuildEmptyCentredItem(entity, row, top, topDepthProperty, baseDepthProperty, baseDepthPropertyIndex, order);
						item.Style = style;

						// A named property takes precedence over the expression. If its cell is
						// null, the item keeps whatever legend BuildEmptyCentredItem gave it.
						if (property != null)
						{
							object itemObject = row[this._entities[entity].GetPropertyIndex(property)];
							if (itemObject != null)
							{
								item.LegendSource = itemObject;
								item.Legend = GetItemContext(itemObject, groupFormatAndType, splitters);
							}
						}
						else
						{
							if (hasExpression)
							{
								item.LegendSource = EvaluateExpression(this._evaluator, expression, entity, row);
								// A null expression result becomes an empty legend, while
								// LegendSource keeps the raw null.
								item.Legend = (item.LegendSource ?? string.Empty).ToString();
							}
						}

						if (innerList != null)
						{
							BuildInnerListForCompositeItems(item, innerList, row, entity);
							if (hasExpression)
							{
								InitialiseExpression(expression, this._evaluator); // because innerlist does an eval, reset to start.
							}
						}

						items.Add(item);
					}
				}

				items.TrimExcess();

				// Aggregation replaces the whole list, so callers receive at most one item per
				// distinct top depth.
				if (expressionItem != null && expressionItem.AggregateExpression != null)
				{
					//aggregate
					items = this.GetAggregatedItems(entity, items, expressionItem.AggregateExpression);

				}
			}
			return items;
		}

		/// <summary>
		/// Returns an empty TypeAndFormat when no property is named. GetItemContext then formats
		/// the value without a known type or display format.
		/// </summary>
		private TypeAndFormat GetFormatAndType(
			string aliasOrEntity,
			string property)
		{
			var groupFormatAndType = new TypeAndFormat();

			if (string.IsNullOrEmpty(property) == false)
			{
				groupFormatAndType.Format = GetDisplayFormat(aliasOrEntity, property);
				groupFormatAndType.Type = GetDataType(aliasOrEntity, property);
			}

			return groupFormatAndType;
		}

		/// <summary>
		/// Works like GetCentredDepthRelatedItems but builds items with BuildEmptyItem. It falls
		/// back to default presentation when neither property nor expression supplies a legend, and
		/// it can copy a boundary value from the style.
		/// </summary>
		public List<DepthRelatedItem> GetDepthRelatedItems(
			DepthRelatedItemStyle style,
			string entity, string property,
			List<ISplitter> splitters,
			LogProperty topDepthProperty,
			int order,
			List<ITemplateListItem> innerList = null,
			LogProperty baseDepthProperty = null,
			Dictionary<string, object> propertyToValue = null,
			IDepthItemExpression expressionItem = null)
		{
			Common.Logging.Log.Debug("[Borehole Logs, DataReader] Getting items for {0}", entity);
			var items = new List<DepthRelatedItem>();
			int baseDepthPropertyIndex;
			int topDepthPropertyIndex;

			if (IsValid(entity, topDepthProperty, baseDepthProperty, out topDepthPropertyIndex,
				out baseDepthPropertyIndex) == true)
			{
				var collection = this._batchMaker.GetEntity(this._entities[entity].EntityIndex) as System.Collections.IList;
				items = new List<DepthRelatedItem>(collection.Count);
				// The expression is initialised before the format lookup here. Either order works
				// because GetFormatAndType does not touch the evaluator.
				var expression = expressionItem != null ? expressionItem.Expression : null;
				bool hasExpression = expression != null;
				if (hasExpression)
				{
					InitialiseExpression(expression, this._evaluator);
				}

				TypeAndFormat groupFormatAndType = GetFormatAndType(entity, property);

				foreach (object[] row in collection)
				{
					bool valueWithinScope = true;

					// special filtering where a proeprty must be a certain value
					if (propertyToValue != null)
					{
						valueWithinScope = IsCriteriaSatisfied(entity, row, propertyToValue);
					}

					if (valueWithinScope == true && IsDecimal(row[topDepthPropertyIndex]))
					{
						decimal top = (decimal)row[topDepthPropertyIndex];
						var item = this.BuildEmptyItem(entity, row, top, topDepthProperty, baseDepthProperty, baseDepthPropertyIndex, order);

						item.Style = style;

						if (property != null)
						{
							object itemObject = row[this._entities[entity].GetPropertyIndex(property)];
							if (itemObject != null)
							{
								item.LegendSource = itemObject;
								item.Legend = GetItemContext(itemObject, groupFormatAndType, splitters);
							}
						}
						else
						{
							// Expression output wins over default presentation. The type checks
							// below compare exact runtime types, so subclasses of RangeDataItem or
							// SingleDepthDataItem get no default presentation.
							if (hasExpression)
							{
								item.LegendSource = EvaluateExpression(this._evaluator, expression, entity, row);
								item.Legend = (item.LegendSource ?? string.Empty).ToString();
							}
							else if (item.GetType() == typeof(RangeDataItem))
							{
								//should already have 'Linewidth' and 'Legend' from style.
								((RangeDataItem)item).SetDefaultPresentation();
							}
							else if (item.GetType() == typeof(SingleDepthDataItem))
							{
								//should already have 'Linewidth' and 'Legend' from style.
								((SingleDepthDataItem)item).SetDefaultPresentation();
							}
						}
						// The style may be null; the null-conditional skips boundary handling in
						// that case. A null boundary cell leaves Boundary unset rather than
						// setting it to an empty string.
						if (style?.Boundary != null)
						{
							object boundaryObject = row[this._entities[entity].GetPropertyIndex(style.Boundary)];
							if (boundaryObject != null)
							{
								item.Boundary = boundaryObject.ToString();
							}
						}

						if (innerList != null)
						{
							// Inner items are built after the legend and boundary, so any
							// evaluation they do cannot disturb this row's legend.
							BuildInnerListForCompositeItems(item, innerList, row, entity);
							if (hasExpression)
							{
								InitialiseExpression(expression, this._evaluator); // because innerlist does an eval, reset to start.
							}
						}
						items.Add(item);
					}
				}

				items.TrimExcess();

				if (expressionItem != null && expressionItem.AggregateExpression != null)
				{
					//aggregate
					items = this.GetAggregatedItems(entity, items, expressionItem.AggregateExpression);

				}
			}
			return items;
		}

		/// <summary>
		/// Collapses items sharing a top depth into the first of them, with a legend computed by
		/// the aggregate expression over that group's values. The aggregate evaluator is
		/// initialised once for all groups.
		/// </summary>
		private List<DepthRelatedItem> GetAggregatedItems(string entity, List<DepthRelatedItem> results, ExpressionContainer aggregateExpression)
		{
			var selected = new List<DepthRelatedItem>();
			InitialiseExpression(aggregateExpression, this._aggregateEvaluator);

			// GroupBy keeps the order in which each top depth first appears. The output therefore
			// follows the input order of first occurrences.
			foreach (var againstTop in results.GroupBy(x => x.TopDepth))
			{
				// Every item must implement IRangeDataItem; the cast fails for items that do not.
				var againstBase = againstTop.GroupBy(x => ((IRangeDataItem)x).BaseDepth).ToList();

				var values = new List<object>();
				foreach (var group in againstBase)
				{
					// A base depth shared by one item contributes its formatted Legend. Several
					// items sharing top and base contribute their raw LegendSource values instead.
					// Example: items at 1–2 "A", 1–3 "B" and 1–3 "C" give the values ["A",
					// sourceB, sourceC] for top depth 1.
					if (group.Count() == 1)
					{
						values.Add(group.FirstOrDefault()?.Legend);
					}
					else
					{
						foreach (var item in group)
						{
							values.Add(item.LegendSource);
						}
					}
				}

				// The first item of the group is reused and mutated, so the input list's item is
				// changed in place.
				var keep = againstTop.FirstOrDefault();
				keep.Legend = (EvaluateAggregateExpression(this._aggregateEvaluator, aggregateExpression, entity, values) ?? string.Empty).ToString();
				selected.Add(keep);
			}
			return selected;
		}

		/// <summary>
		/// Builds one bar per row that has both a decimal top and a decimal base depth. It reports
		/// the smallest and largest bar value actually read through min and max.
		/// </summary>
		public List<DepthRelatedItem> GetDepthRelatedBarChartItems(
			TemplateDepthRelatedBarChartItem chartItem,
			out decimal min,
			out decimal max)
		{
			string entity = chartItem.ReferenceObject;
			var labels = chartItem.Labels;
			var topDepthProperty = chartItem.TopDepth;
			var baseDepthProperty = chartItem.BaseDepth;
			var value = chartItem.Value;
			var valueExpression = chartItem.Expression;
			var xOffSetPropertyName = chartItem.xOffset;
			var xOffSetExpression = chartItem.XOffsetExpression;

			Common.Logging.Log.Debug("[Borehole Logs, DataReader] Getting items for {0}", entity);
			var items = new List<DepthRelatedItem>();
			// Starting at the extremes means that, when no value is read, min is left greater than
			// max. Callers can use that to detect an empty range.
			min = decimal.MaxValue;
			max = decimal.MinValue;

			int baseDepthPropertyIndex;
			int topDepthPropertyIndex;
			int themePropertyIndex = -1;

			DataType themeDataType = default(DataType);
			if (IsValid(
				entity, topDepthProperty, baseDepthProperty,
				out topDepthPropertyIndex, out baseDepthPropertyIndex))
			{
				int valueIndex = -1;
				DataType valueDataType = default(DataType);

				// A named value property must be numeric; a value expression is accepted as is.
				// With neither, moveOn stays false and an empty list is returned.
				bool moveOn = false;
				if (string.IsNullOrWhiteSpace(value) == false)
				{
					if (IsNumeric(entity, value,
						out valueIndex, out valueDataType))
					{
						moveOn = true;
					}
				}
				else if (valueExpression != null)
				{
					moveOn = true;
				}

				ThemeBy themeBy = ThemeBy.None;
				bool themePropertyExists = false;

				if (moveOn && chartItem.Classification != null)
				{
					themeBy = chartItem.Classification.ThemeBy;

					// A numeric theme property that is missing or not numeric stops the whole
					// chart, with an informational log. A text theme property only sets the index,
					// and themePropertyExists records whether it was found.
					if (themeBy == ThemeBy.NumericProperty)
					{
						themePropertyExists =
							IsNumeric(
								entity,
								chartItem.Classification.ThemeProperty,
								out themePropertyIndex,
								out themeDataType);

						moveOn = themePropertyExists;
						if (!moveOn)
						{
							Common.Logging.Log.Information("[Borehole Logs, DataReader] BarChart's Themed Property is not numeric. Property: '{0}'", chartItem.Classification.ThemeProperty);
						}
					}

					if (themeBy == ThemeBy.TextProperty)
					{
						themePropertyIndex = this._entities[entity].GetPropertyIndex(chartItem.Classification.ThemeProperty);
						themePropertyExists = themePropertyIndex > -1;
					}
				}

				if (moveOn)
				{
					int xOffSetIndex = -1;
					var xOffSetDataType = default(DataType);
					bool moveOnXOffset = false;
					// An x offset is optional. Failing to resolve it only disables offsets and
					// never stops the chart.
					if (string.IsNullOrWhiteSpace(xOffSetPropertyName) == false)
					{
						moveOnXOffset
							= IsNumeric(entity, xOffSetPropertyName,
								out xOffSetIndex, out xOffSetDataType);
					}
					else if (xOffSetExpression != null)
					{
						moveOnXOffset = true;
					}



					var collection = this._batchMaker.GetEntity(this._entities[entity].EntityIndex) as System.Collections.IList;
					items = new List<DepthRelatedItem>(collection.Count);

					// Format and type are resolved once per label here, so the row loop only
					// formats values.
					TypeAndFormat[] labelFormatAndType = null;
					if (labels != null)
					{
						labelFormatAndType = new TypeAndFormat[labels.Length];
						for (int i = 0; i < labels.Length; i++)
						{
							labelFormatAndType[i] = GetFormatAndType(entity, labels[i]?.Reference);
						}
					}

					foreach (object[] row in collection)
					{
						if (IsDecimal(row[topDepthPropertyIndex]))
						{
							// A row whose value cannot be read still produces a bar, with value 0.
							// That 0 is not counted in min or max.
							decimal barValue = 0;

							if (!string.IsNullOrWhiteSpace(value))
							{
								object tVal = row[valueIndex];
								if (TryGetDecimal(tVal, valueDataType, out barValue))
								{
									if (barValue > max)
									{
										max = barValue;
									}
									if (barValue < min)
									{
										min = barValue;
									}
								}
							}
							else if (valueExpression != null)
							{
								// The expression is initialised for every row because the same
								// evaluator is also used for labels and the x offset later in the
								// loop.
								this.InitialiseExpression(valueExpression, this._evaluator);
								var res = this.EvaluateExpression(this._evaluator, valueExpression, entity, row);
								// Only decimal, int and finite, non-NaN double results count as
								// bar values. Any other result leaves the bar at 0.
								if (res is decimal || (res is double && double.IsInfinity((double)res) == false && double.IsNaN((double)res) == false) || res is int)
								{
									barValue = Convert.ToDecimal(res);
									if (barValue > max)
									{
										max = barValue;
									}
									if (barValue < min)
									{
										min = barValue;
									}
								}
							}



							string[] labelText = null;
							if (labels != null)
							{
								labelText = new string[labels.Length];
								for (int i = 0; i < labels.Length; i++)
								{
									// Each label comes from its reference property first, then
									// from its expression. A label with neither, or a null cell,
									// stays null in the array.
									if (labels[i].Reference != null)
									{
										object itemObject = row[this._entities[entity].GetPropertyIndex(labels[i].Reference)];
										if (itemObject != null)
										{
											labelText[i] = this.GetItemContext(itemObject, labelFormatAndType[i], null);
										}
									}
									else if (labels[i].Expression != null)
									{
										this.InitialiseExpression(labels[i].Expression, this._evaluator);
										labelText[i] = (this.EvaluateExpression(this._evaluator, labels[i].Expression, entity, row) ?? string.Empty).ToString();
									}
								}
							}

							// Min and max are updated before the base depth check below. A row
							// dropped for a non-decimal base can therefore still widen the
							// reported range.
							var topDepth = (decimal)row[topDepthPropertyIndex];

							// base
							if (IsDecimal(row[baseDepthPropertyIndex]))
							{
								var scalingItem = new BarChartDataItem(
									topDepth,
									(decimal)row[baseDepthPropertyIndex],
									barValue,
									labelText)
								{

								};

								// ThemeValue and ThemeTextValue are only set for the case matching
								// themeBy. A theme value that cannot be read leaves them unset.
								if (chartItem.Classification != null)
								{
									switch (themeBy)
									{
										case ThemeBy.Value:
											// Theming by value reuses barValue, so unread values
											// theme as 0.
											scalingItem.ThemeValue = Convert.ToDouble(barValue);
											break;

										case ThemeBy.NumericProperty:
											{
												if (themePropertyExists == true)
												{
													decimal theValue = 0;
													if (TryGetDecimal(row[themePropertyIndex], themeDataType, out theValue))
													{
														scalingItem.ThemeValue = Convert.ToDouble(theValue);
													}
												}
												break;
											}
										case ThemeBy.TextProperty:
											{
												if (themePropertyExists == true && row[themePropertyIndex] != null)
												{
													scalingItem.ThemeTextValue = row[themePropertyIndex].ToString();
												}
												break;
											}
									}
								}

								// A property-based offset takes precedence over an offset
								// expression.
								if (moveOnXOffset)
								{
									decimal xOffSetValue = 0;

									if (string.IsNullOrWhiteSpace(xOffSetPropertyName) == false)
									{
										object tVal = row[xOffSetIndex];
										if (TryGetDecimal(tVal, xOffSetDataType, out xOffSetValue))
										{
											scalingItem.XOffset = Convert.ToDouble(xOffSetValue);
										}
									}
									else if (xOffSetExpression != null)
									{
										this.InitialiseExpression(xOffSetExpression, this._evaluator);
										var res = this.EvaluateExpression(this._evaluator, xOffSetExpression, entity, row);
										// Accepted results here are decimal, int and non-infinite
										// double.
										if (res is decimal || (res is double && double.IsInfinity((double)res) == false) || res is int)
										{
											scalingItem.XOffset = Convert.ToDouble(res);
										}
									}
								}

								items.Add(scalingItem);
							}
						}
					}
					items.TrimExcess();
					// Aggregation runs once on the complete list after all rows are read.
					if (chartItem.AggregateExpression != null)
					{
						//aggregate
						items = this.GetAggregatedItems(entity, items, chartItem.AggregateExpression);

					}
				}
			}
			return items;
		}

		/// <summary>
		/// Produces at most one RangeDataItem that spans the connector section and holds the
		/// section items as its single inner list.
		/// </summary>
		public List<DepthRelatedItem> GetConnectorBarItems(
			TemplateConnectorBarItem connectorItem)
		{
			string entity = connectorItem.ReferenceObject;
			var yProp = connectorItem.YPos;
			var expression = connectorItem.Expression;
			var expression2 = connectorItem.Expression2;

			Common.Logging.Log.Debug("[Borehole Logs, DataReader] Getting graph items for {0}", entity);
			var items = new List<DepthRelatedItem>();

			// Get y Index.
			int yIndex;
			DataType yDataType;
			int x1Index = -1;
			int x2Index = -1;
			DataType x1DataType = default(DataType);
			DataType x2DataType = default(DataType);
			// The y property must be numeric or the result is empty. The x properties are
			// optional, and their indexes stay -1 when not given.
			if (IsNumeric(
				yProp, out yIndex, out yDataType))
			{
				if (connectorItem.XPos != null)
				{
					IsNumeric(
						entity, connectorItem.XPos, out x1Index, out x1DataType);
				}
				if (connectorItem.X2Pos != null)
				{
					IsNumeric(
						entity, connectorItem.X2Pos, out x2Index, out x2DataType);
				}

				// The y display format is used both for the section points and for the connector's
				// top and base; a missing format becomes empty.
				string format = GetProperty(yProp).DisplayFormat;
				format = format ?? string.Empty;

				var collection = this._batchMaker.GetEntity(this._entities[entity].EntityIndex);

				if (expression != null)
				{
					this.InitialiseExpression(expression, this._evaluator);
				}

				if (expression2 != null)
				{
					// The second evaluator is only created the first time a second expression is
					// needed, and is reused afterwards.
					if (this._evaluator2 == null)
					{
						this.CreateEvaluator(ref this._evaluator2);
					}
					this.InitialiseExpression(expression2, this._evaluator2);
				}
				var sectionItems = GetDoubleGraphSection(collection, entity, x1Index, x1DataType, x2Index, x2DataType, yIndex, format, expression, expression2);
				if (sectionItems.Count > 0)
				{
					// The connector runs from the first to the last section item's TopDepth. It
					// assumes GetDoubleGraphSection returns items in depth order.
					var connector = new RangeDataItem(Convert.ToDecimal(sectionItems.First().TopDepth), format, Convert.ToDecimal(sectionItems.Last().TopDepth), format)
					{
						InnerItems = new List<List<DepthRelatedItem>>()
					};
					connector.InnerItems.Add(sectionItems);

					items.Add(connector);
				}
			}
			return items;
		}

		/// <summary>
		/// get data to constuct a plot
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="xProperty"></param>
		/// <param name="yProperty"></param>
		/// <param name="groupByProperty">when not null the result will group the values executing a line for each unique group in this property</param>
		/// <returns></returns>
		public List<DepthRelatedItem> GetGraphItems(
			string entity,
			string xProperty,
			LogProperty yProperty,
			string groupByProperty,
			IDepthItemExpression expressionItem)
		{
			Common.Logging.Log.Debug("[Borehole Logs, DataReader] Getting graph items for {0}", entity);
			var items = new List<DepthRelatedItem>();

			// Get y Index.
			int yIndex;
			DataType yDataType;
			int xIndex = -1;
			DataType xDataType = default(DataType);
			// As with connectors, a non-numeric y property yields an empty list and the x index
			// stays -1 without an x property.
			if (IsNumeric(
				yProperty, out yIndex, out yDataType))
			{
				if (xProperty != null)
				{
					IsNumeric(
						entity, xProperty, out xIndex, out xDataType);
				}

				string format = GetProperty(yProperty).DisplayFormat;
				format = format ?? string.Empty;

				var collection = this._batchMaker.GetEntity(this._entities[entity].EntityIndex);

				items = new List<DepthRelatedItem>();

				var expression = expressionItem != null ? expressionItem.Expression : null;
				if (expression != null)
				{
					// The expression is initialised once and the same evaluator is shared across
					// every group's section.
					this.InitialiseExpression(expression, this._evaluator);
				}

				if (string.IsNullOrWhiteSpace(groupByProperty) == false)
				{

					// Rows are split by the raw value of the group-by cell. Each distinct value
					// becomes its own section, in order of first appearance. Rows with a null
					// value form one group of their own.
					int groupByPropertyIndex = this._entities[entity].GetPropertyIndex(groupByProperty);
					var groups = collection.GroupBy(row => row[groupByPropertyIndex]);

					foreach (var group in groups)
					{
						var sectionItems = GetGraphSection(group.ToList(), entity, xIndex, xDataType, yIndex, format, expression);
						// Groups that yield no section items are skipped, so the list can hold
						// fewer sections than groups.
						if (sectionItems.Count > 0)
						{
							var section = new RangeDataItem(Convert.ToDecimal(sectionItems.First().TopDepth), format, Convert.ToDecimal(sectionItems.Last().TopDepth), format)
							{
								InnerItems = new List<List<DepthRelatedItem>>()
							};
							section.InnerItems.Add(sectionItems);

							items.Add(section);
						}
					}
				}
				else
				{
					// Without a group-by property, all rows form one section spanning its first to
					// last item.
					var sectionItems = GetGraphSection(collection, entity, xIndex, xDataType, yIndex, format, expression);
					if (sectionItems.Count > 0)
					{
						var section = new RangeDataItem(Convert.ToDecimal(sectionItems.First().TopDepth), format, Convert.ToDecimal(sectionItems.Last().TopDepth), format)
						{
							InnerItems = new List<List<DepthRelatedItem>>()
						};
						section.InnerItems.Add(sectionItems);

						items.Add(section);
					}
				}

				// Aggregation here groups the section items themselves, not the points inside
				// them.
				if (expressionItem != null && expressionItem.AggregateExpression != null)
				{
					//aggregate
					items = this.GetAggregatedItems(entity, items, expressionItem.AggregateExpression);

				}
			}
			return items;
		}
	}
}
