/*
 * Validates dynamic model entities before they are saved and runs the calculated-field and trigger
 * logic tied to their properties. The batch Validate method groups entities by type and checks
 * each property value against its definition's type, size, precision, scale and nullability.
 * Pick-list values are then checked together in batched SQL against a temporary table, and the
 * caller's validator and the config-pack form-field rules run last over the same error map.
 * ValidateEntityExists finds missing ids through a temporary session that it creates and deletes
 * around a single query. The trigger methods look up trigger sets in the CPM model by entity type
 * or property name and run them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Media.Imaging;
using Cydaria.HolebaseSI.Manager.Common.Validation;
using Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.TriggerSet;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Persistance;
using Microsoft.SqlServer.Types;

namespace Cydaria.HolebaseSI.Manager.Model
{
	/// <summary>
	/// Generic Model Manager.
	/// </summary>
	[Serializable]
	public partial class ModelManager : IDisposable
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ModelManager()
		{
			// Each manager subscribes DynamicModel_PropertyChanged to DynamicModel.PropertyChanged
			// as soon as it is constructed.
			DynamicModel.PropertyChanged += DynamicModel_PropertyChanged;
		}

		#endregion

		#region Validation

		/// <summary>
		/// Builds criteria for the named entity with alias "e", which the join text in the shared
		/// overload relies on.
		/// </summary>
		public ValidationErrors ValidateEntityExists(string entityName, IEnumerable<Guid> entityIds) =>
			ValidateEntityExists(entityIds, SQLCriteria.ForEntity(entityName, "e"));

		public ValidationErrors ValidateEntityExists<T>(IEnumerable<Guid> entityIds) =>
			ValidateEntityExists(entityIds, SQLCriteria.For<T>("e"));

		/// <summary>
		/// Returns one error for each supplied id that has no entity row, or whose row has
		/// sysAction 'delete'; for example, ids {A, B} where A exists and B is marked deleted give
		/// one error, for B.
		/// </summary>
		protected ValidationErrors ValidateEntityExists(IEnumerable<Guid> entityIds, SQLCriteria criteria)
		{
			ValidationErrors ret = new ValidationErrors();

			// The ids are stored as temporary rows under a new session id so the query can join
			// against them instead of listing them in SQL.
			Guid sessionId = ServiceLocator.DirectSQLManager.CreateTemporarySession(entityIds);
			
			// The delete test sits in the join condition, not the WHERE clause, so a deleted
			// entity fails to match and its key comes back with a null e.Id, just like a key with
			// no row at all.
			criteria.AddJoin("RIGHT OUTER JOIN SYS_Temporary t ON t.[Key] = e.Id AND e.[sysAction] != 'delete'");
			criteria.AddWhere("e.Id IS null", true);
			criteria.AddWhere("t.[Session] = @sessionId", true);
			criteria.Projections.Add(new SQLProjection("k", "t.[Key]"));
			criteria.AddParameter("@sessionId", sessionId);

			IList<Guid> results = ServiceLocator.DirectSQLManager.List<Guid>(criteria);

			// The temporary rows for this session are removed once the list is read, before the
			// results are turned into errors.
			ServiceLocator.DirectSQLManager.DeleteTemperaryItems(sessionId);

			foreach (Guid id in results)
			{
				ret.Add(new ValidationError(string.Format(@"{0}: {1} not found", criteria.ReturnType.Name, id), ValidationStatus.Error, ValidationSource.NotUpdatable));
			}

			return ret;
		}

		/// <summary>
		/// Validates a dynamic model.
		/// </summary>
		/// <param name="dynamicModel">The dynamic model to validate.</param>
		/// <returns></returns>
		public ValidationErrors Validate(DynamicModel dynamicModel, Validator validator)
		{
			// Single-entity form: it runs the batch overload on a one-item array and flattens the
			// per-entity map into a single error list.
			ValidationErrors ret = new ValidationErrors();
			var errors = Validate(new DynamicModel[] { dynamicModel }, validator);

			foreach (DynamicModel d in errors.Keys)
			{
				foreach (ValidationError error in errors[d])
				{
					// The entity title is written into each error's Message itself, so the
					// ValidationError objects returned by the batch call are changed in place.
					error.Message = ServiceLocator.CPM.Model.GetEntity(d).Title + " : " + error.Message;
					ret.Add(error);
				}
			}

			return ret;
		}

		/// <summary>
		/// Validates a collection of dynamic model entities.
		/// </summary>
		/// <param name="dynamicModels">The entities to be validated.</param>
		/// <param name="validator">The validator which will be used to validate the entities</param>
		/// <returns>Mapping of each entity to its validation result</returns>
		public virtual Dictionary<DynamicModel, ValidationErrors> Validate(IEnumerable<DynamicModel> dynamicModels, Validator validator)
		{
			// The count only sizes the two dictionaries; linked entities added below can make them
			// grow past it.
			int dynCount = dynamicModels.Count();

			// Create a mapping of each separate dynamic model type to a linked list of the associated model entities of that type
			Dictionary<string, LinkedList<DynamicModel>> modelMap = new Dictionary<string, LinkedList<DynamicModel>>(dynCount);
			foreach (DynamicModel model in dynamicModels)
			{
				LinkedList<DynamicModel> models = null;
				// Entities are grouped by their Type string so the property definitions are
				// fetched once per type rather than once per entity.
				if (!modelMap.TryGetValue(model.Type, out models))
				{
					modelMap[model.Type] = models = new LinkedList<DynamicModel>();
				}
				models.AddLast(model);
			}

			// Check if the entities being validated have any related entities (for merging validation)
			// Add associated model entities to the mapping of entity types, if they are not already present
			foreach (DynamicModel entity in dynamicModels.Where(d => d.LinkedData != null && d.LinkedData.Count > 0))
			{
				foreach (DynamicModel linkedEntity in entity.LinkedData)
				{
					// A linked entity is validated alongside the others only if it is not already
					// among the inputs; its errors go into the same result map.
					if (!dynamicModels.Contains(linkedEntity))
					{
						LinkedList<DynamicModel> models = null;
						if (!modelMap.TryGetValue(linkedEntity.Type, out models))
						{
							modelMap[linkedEntity.Type] = models = new LinkedList<DynamicModel>();
						}
						models.AddLast(linkedEntity);
					}
				}
			}

			// Iterate over the mapping of all required entity types
			Dictionary<DynamicModel, ValidationErrors> vErrors = new Dictionary<DynamicModel, ValidationErrors>(dynCount);
			// Each pick-list property maps to the models that used it (keyed by model Id) and the
			// values they supplied; this is what lets a returned invalid row be matched back to
			// its model.
			Dictionary<PropertyDefinition, Tuple<Dictionary<Guid, DynamicModel>, HashSet<Guid>>> picklists =
				new Dictionary<PropertyDefinition, Tuple<Dictionary<Guid, DynamicModel>, HashSet<Guid>>>();
			// Lets a property-definition Id read back from SQL be mapped to its
			// PropertyDefinition.
			Dictionary<Guid, PropertyDefinition> picklistIds = new Dictionary<Guid, PropertyDefinition>(picklists.Count);
			// Queue of (model Id, property-definition Id, pick-list value Id) triples, sent to the
			// database after every entity has been checked.
			LinkedList<Tuple<Guid, Guid, Guid>> invalidPicklist = new LinkedList<Tuple<Guid, Guid, Guid>>();
			foreach (KeyValuePair<string, LinkedList<DynamicModel>> modelMapKVP in modelMap)
			{
				// The definitions come from the group's first model, so every model in a group is
				// checked against the same property list.
				var properties = ServiceLocator.CPM.Model.GetPropertiesForEntity(modelMapKVP.Value.First.Value);

				foreach (DynamicModel model in modelMapKVP.Value)
				{
					// The error set is stored in the map now, so later pick-list errors can be
					// added to it by model.
					ValidationErrors e = vErrors[model] = new ValidationErrors();

					// Prepare the compound key (if there is one)
					var compoundKeyDefinitions = new List<PropertyDefinition>();
					var nullOrEmptyCompoundValues = 0;

					for (int i = 0; i < properties.Length; i++)
					{
						var propertyDefinition = properties[i];
						var value = ServiceLocator.Manager.Model.GetValue(propertyDefinition, model);

						//Validate that values appropriate to the data definition have been supplied.
						if (!propertyDefinition.IsCollection && !SYSTEM_COLUMNS_TO_SKIP_VALIDATION.Contains(propertyDefinition.PropertyName))
						{
							string propertyName = propertyDefinition.PropertyName;
							// Counts as empty when the value is null or a string that is empty or
							// whitespace only; the && binds tighter than ||.
							if (value is string && string.IsNullOrWhiteSpace(value as string) || value == null)
							{
								// Bank is an inherent property of a PropertyDefinition, however is blank for in context reads
								// Therefore need to additionally check the entity name is a Link
								// However, it is valid to have blanks in a Link for saving
								if (value != null && propertyDefinition.Type != DataType.String)
								{
									e.Add(propertyName, string.Format(Cydaria.HoleBASESI.CoreResources.Resources.Bank_text, propertyDefinition.DisplayNameShort), null);
								}
								else if (!propertyDefinition.IsNullable || propertyDefinition.IsParent)
								{
									if (propertyDefinition.IsParent)
									{
										// Parent properties must always be set, whatever
										// IsNullable says, and get their own message.
										e.Add(propertyName, Cydaria.HoleBASESI.CoreResources.Resources.Null_parent_property_validation_failed, ModelCPM.ToKeyFieldsString(model));
									}
									else
									{
										e.Add(propertyName, string.Format(Cydaria.HoleBASESI.CoreResources.Resources.PropertyName_cannot_be_null, propertyDefinition.DisplayNameShort), ModelCPM.ToKeyFieldsString(model));
									}
								}
							}
							else
							{
								// Requires an exact runtime type match, not a derived or
								// convertible type; the Guid, PickList, Image, Geometry and
								// Dynamic cases replace this result with their own type test.
								bool valid = propertyDefinition.CLRType.Equals(value.GetType());
								int precision, scale;

								switch (propertyDefinition.Type)
								{
									case DataType.DateTime:
										// 1753-01-01 is the smallest value SQL Server's datetime
										// type can store.
										if (valid && (DateTime)value < new DateTime(1753, 1, 1))
										{
											e.Add(propertyName, string.Format(Cydaria.HoleBASESI.CoreResources.Resources.PropertyName_is_too_small, propertyDefinition.DisplayNameShort), value);
										}
										break;
									case DataType.Decimal:
										if (valid)
										{
											decimal decimalValue = (decimal)value;

											precision = 0;
											scale = 0;

											GetPrecisionScale(decimalValue, out precision, out scale);

											// Digits left of the point are compared with Precision
											// minus Scale; for example, 123.45 gives precision 5,
											// scale 2 and 3 integer digits, so a column with
											// Precision 4 and Scale 2 (2 integer digits) rejects
											// it, while its scale of 2 passes.
											int integerDigits = precision - scale;
											if (integerDigits > (propertyDefinition.Precision - propertyDefinition.Scale))
											{
												e.Add(propertyName, string.Format(Cydaria.HoleBASESI.CoreResources.Resources.PropertyName_has_a_precision_that_is_too_large, propertyDefinition.DisplayNameShort), value);
											}

											if (scale > propertyDefinition.Scale)
											{
												e.Add(propertyName, string.Format(Cydaria.HoleBASESI.CoreResources.Resources.PropertyName_has_a_scale_that_is_too_large, propertyDefinition.DisplayNameShort), value);
											}
										}
										break;
									case DataType.Guid:
										valid = value is Guid;
										break;
									case DataType.Integer:
										if (valid)
										{
											int intValue = (int)value;

											precision = 0;
											scale = 0;
											// The int widens to decimal, so the precision is its
											// digit count with any sign dropped; for example,
											// -12345 gives 5 and fails when Size is 4.
											GetPrecisionScale(intValue, out precision, out scale);

											if (precision > propertyDefinition.Size)
											{
												e.Add(propertyName, string.Format(Cydaria.HoleBASESI.CoreResources.Resources.PropertyName_is_too_large, propertyDefinition.DisplayNameShort), value);
											}
										}
										break;
									case DataType.PickList:
										// The assignment inside the condition makes the type test
										// both set valid and guard the queueing.
										if (valid = value is Guid)
										{
											Guid pickListValueId = (Guid)value;
											Tuple<Dictionary<Guid, DynamicModel>, HashSet<Guid>> picklistContext = null;

											if (!picklists.TryGetValue(propertyDefinition, out picklistContext))
											{
												picklists[propertyDefinition] = picklistContext = new Tuple<Dictionary<Guid, DynamicModel>, HashSet<Guid>>(new Dictionary<Guid, DynamicModel>(), new HashSet<Guid>());
											}
											picklistIds[propertyDefinition.Id] = propertyDefinition;
											// Only the first model seen with a given Id is kept
											// for a property, and that model receives any
											// pick-list error for that Id.
											if (!picklistContext.Item1.ContainsKey(model.Id))
											{
												picklistContext.Item1.Add(model.Id, model);
											}
											// Each value is queued together with the model that
											// used it, so every model can receive its own error.
											picklistContext.Item2.Add(pickListValueId);
											invalidPicklist.AddLast(Tuple.Create(model.Id, propertyDefinition.Id, pickListValueId));
										}
										break;
									case DataType.String:
										if (valid)
										{
											int length = ((string)value).Length;
											if (length > propertyDefinition.Length)
											{
												e.Add(propertyName, string.Format(Cydaria.HoleBASESI.CoreResources.Resources.PropertyName_is_too_large, propertyDefinition.DisplayNameShort), value);
											}
										}
										break;
									case DataType.TimeSpan:
										if (valid)
										{
											// Durations are stored as a long tick count, so the
											// CLR type check above has already required a long.
											long ticks = (long)value;

											if (ticks < 0)
											{
												e.Add(propertyName, string.Format(Cydaria.HoleBASESI.CoreResources.Resources.PropertyName_is_too_small, propertyDefinition.DisplayNameShort), value);
											}
											else
											{
												// The first entry whose text appears in the display
												// format sets an exclusive upper bound; if no entry
												// matches, no upper limit is checked.
												for (int index = 0; index < TIMESPAN_MAX_VALUES.Length; index++)
												{
													Tuple<string, long> format = TIMESPAN_MAX_VALUES[index];
													if (propertyDefinition.DisplayFormat.Contains(format.Item1))
													{
														if (ticks >= format.Item2)
														{
															e.Add(propertyName, string.Format(Cydaria.HoleBASESI.CoreResources.Resources.PropertyName_is_too_large, propertyDefinition.DisplayNameShort), value);
														}
														break;
													}
												}
											}
										}
										break;
									case DataType.Image:
										if (valid = value is byte[])
										{
											try
											{
												// Any exception during decoding is treated as the
												// value not being an image.
												DecodeImage(value as byte[]);
											}
											catch (Exception)
											{
												e.Add(propertyName, string.Format(Cydaria.HoleBASESI.CoreResources.Resources.PropertyName_is_not_an_image, propertyDefinition.DisplayNameShort), value);
											}
										}
										break;
									case DataType.Geometry:
										valid = value is SqlGeometry;
										break;
									// Case order in a C# switch does not affect matching, so
									// Boolean and Dynamic below are still reached.
									default:
										// An unknown data type throws; Boolean is listed after
										// the default and needs no further check.
										throw new NotImplementedException();

									case DataType.Boolean:
										break;

									case DataType.Dynamic:
										// A link holds its parent's Id.
										valid = value is Guid;
										break;
								}

								// Reports a type mismatch, naming the kind of value expected for
								// the property's data type.
								if (!valid)
								{
									string expected = null;
									switch (propertyDefinition.Type)
									{
										case DataType.Boolean:
											expected = Cydaria.HoleBASESI.CoreResources.ValidationMessages.ModelResources.TrueOrFalse;
											break;
										case DataType.DateTime:
											expected = Cydaria.HoleBASESI.CoreResources.ValidationMessages.ModelResources.ADateTime;
											break;
										case DataType.Decimal:
										case DataType.Integer:
											expected = Cydaria.HoleBASESI.CoreResources.ValidationMessages.ModelResources.Number;
											break;
										case DataType.Guid:
											expected = Cydaria.HoleBASESI.CoreResources.ValidationMessages.ModelResources.SetCorrectly;
											break;
										case DataType.Dynamic:
											expected = Cydaria.HoleBASESI.CoreResources.ValidationMessages.ModelResources.AnIdentifier;
											break;
										case DataType.PickList:
											expected = Cydaria.HoleBASESI.CoreResources.ValidationMessages.ModelResources.APickList;
											break;
										case DataType.String:
											expected = Cydaria.HoleBASESI.CoreResources.ValidationMessages.ModelResources.Text;
											break;
										case DataType.TimeSpan:
											expected = Cydaria.HoleBASESI.CoreResources.ValidationMessages.ModelResources.ADuration;
											break;
										case DataType.Image:
											expected = Cydaria.HoleBASESI.CoreResources.ValidationMessages.ModelResources.AnImage;
											break;
										case DataType.Geometry:
											expected = Cydaria.HoleBASESI.CoreResources.ValidationMessages.ModelResources.AGeometry;
											break;
									}
									e.Add(propertyName, string.Format(Cydaria.HoleBASESI.CoreResources.Resources.PropertyName_is_not_of_the_correct_type, propertyDefinition.DisplayNameShort, expected), value);
								}
							}
						}

						// Build up the compound key
						if (propertyDefinition.IsKeyColumn && !propertyDefinition.IsParent)
						{
							compoundKeyDefinitions.Add(propertyDefinition);
							if (value is string && string.IsNullOrWhiteSpace(value as string) || value == null)
							{
								nullOrEmptyCompoundValues++;
							}
						}
					}

					// Errors already held on the model are added after the property checks.
					if (model.HasValidationErrors)
					{
						e.AddRange(model.ValidationErrors);
					}
				}
			}

			// The batched lookup runs only if at least one pick-list value was queued.
			if (picklistIds.Count > 0)
			{
				LinkedList<Tuple<Guid, Guid>> entityIdAndPropertyDefinitionIds = new LinkedList<Tuple<Guid, Guid>>();
				StringBuilder insertPicklists = new StringBuilder();
				DirectSQLQuery query = new DirectSQLQuery();
				// Sends the rows built so far as one command and collects the (entity Id,
				// property-definition Id) pairs it returns as invalid; parameters and row text are
				// then cleared, so the next batch starts again at @p0.
				Action invokeQuery = () =>
				{
					if (query.Parameters.Count > 0)
					{
						// Parameter names come from the current count, so they never clash with
						// the row parameters; for example, after two rows (@p0 to @p5) the delete
						// parameter is @p6 and the project parameter @p7.
						string deletedParameter = @"@p" + query.Parameters.Count;
						query.Parameters.Add(deletedParameter, SysAction.delete.ToString());

						string projectParameter = @"@p" + query.Parameters.Count;
						string configPackParameter = @"@p" + query.Parameters.Count + 1;

						// With no current project, Guid.Empty is passed for both the project and
						// the config pack.
						if (ServiceLocator.Manager.Project.HasCurrentProject)
						{
							query.Parameters.Add(projectParameter, ServiceLocator.Manager.Project.CurrentProjectID);
							query.Parameters.Add(configPackParameter, ServiceLocator.Manager.Project.CurrentProject["uui_ConfigPack"]);
						}
						else
						{
							query.Parameters.Add(projectParameter, Guid.Empty);
							query.Parameters.Add(configPackParameter, Guid.Empty);
						}

						query.Sql = TSQL_CREATE_PICKLIST_TEMP_TABLE +
							string.Format(TSQL_INSERT_PICKLIST_TEMP_TABLE_VALUES, insertPicklists.ToString()) +
							string.Format(TSQL_SELECT_PICKLIST_TEMP_TABLE_VALUES,
								ModelNames.Audit.SysAction, deletedParameter,
								"Project", projectParameter,
								configPackParameter);
						using (var reader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
						{
							while (reader.Read())
							{
								entityIdAndPropertyDefinitionIds.AddLast(Tuple.Create(reader.GetGuid(0), reader.GetGuid(1)));
							}
						}
					}

					query.Parameters.Clear();
					insertPicklists.Clear();
				};

				foreach (Tuple<Guid, Guid, Guid> tuple in invalidPicklist)
				{
					// Ensure there's room for another insert item.
					if (query.Parameters.Count + 6 > ServiceLocator.DirectSQLManager.MaxQueryParameters)
					{
						invokeQuery();
					}

					// Prepare for additional row
					if (insertPicklists.Length > 0)
					{
						// Separates row value lists with commas, so the insert text stays a single
						// VALUES list.
						insertPicklists.AppendLine(@",");
					}

					// Add in the new row
					string[] _p = new string[3];
					query.Parameters.Add(_p[0] = @"@p" + query.Parameters.Count, tuple.Item1);
					query.Parameters.Add(_p[1] = @"@p" + query.Parameters.Count, tuple.Item2);
					query.Parameters.Add(_p[2] = @"@p" + query.Parameters.Count, tuple.Item3);
					insertPicklists.AppendFormat(TSQL_INSERT_PICKLIST_TEMP_TABLE_VALUES_PARAMETERS, _p);
				}

				// Process any outstanding
				invokeQuery();

				foreach (Tuple<Guid, Guid> tuple in entityIdAndPropertyDefinitionIds)
				{
					// Maps each returned row back through property-definition Id and then model Id
					// to the error set of the model that supplied the value.
					var propertyDefinition = picklistIds[tuple.Item2];
					var model = picklists[propertyDefinition].Item1[tuple.Item1];
					vErrors[model].Add(propertyDefinition.PropertyName, string.Format(Cydaria.HoleBASESI.CoreResources.Resources.PropertyName_does_not_reference_a_valid_PickList_value, propertyDefinition.DisplayNameShort), null);
				}
			}

			// The caller's validator runs only when no entity has an error so far; the form-field
			// rules always run.
			if (!vErrors.Values.Any(x => x.HasValidationErrors))
			{
				validator.Validate(vErrors);
			}
			var ConfigPackFormFieldRules = new ConfigPackFormFieldRules();
			ConfigPackFormFieldRules.Validate(vErrors);
			return vErrors;
		}

		/// <summary>
		/// Decodes an image; bad data throws.
		/// </summary>
		private static void DecodeImage(byte[] buffer)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
			{
				// The decoded bitmap is never returned; the method is called only so that decoding
				// can throw.
				var bmp = new BitmapImage();

				bmp.BeginInit();
				bmp.StreamSource = ms;
				// OnLoad makes the whole image decode before the stream is closed, so any bad data
				// throws inside the caller's try and is reported as not an image.
				bmp.CacheOption = BitmapCacheOption.OnLoad;
				bmp.EndInit();
				bmp.Freeze();
			}
		}

		#region Protected Static Methods

		/// <summary>
		/// Retrieves the precision and scale of a decimal.
		/// </summary>
		/// <param name="decimal">Decimal to analyse.</param>
		/// <param name="precision">Number of significant digits within the number</param>
		/// <param name="scale">Number of digits to the right of the decimal point.</param>
		protected static void GetPrecisionScale(decimal @decimal, out int precision, out int scale)
		{
			// The sign is dropped, so a minus sign never reaches the character loop.
			if (@decimal < 0) @decimal *= -1M;
			// Dividing by one written with 28 decimal places strips trailing zeros from a decimal,
			// so 1.500M becomes 1.5 and gives precision 2 and scale 1 rather than 4 and 3.
			@decimal /= 1.0000000000000000000000000000M;
			scale = 0;
			precision = 0;
			bool decimalPoint = false;

			string significantDigits = @decimal.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
			// Every digit counts toward precision, including a leading zero, and those after the
			// point also count toward scale; for example, 0.05 gives precision 3 and scale 2.
			for (int i = 0; i < significantDigits.Length; i++)
			{
				switch (significantDigits[i])
				{
					case '0':
					case '1':
					case '2':
					case '3':
					case '4':
					case '5':
					case '6':
					case '7':
					case '8':
					case '9':
						if (decimalPoint) scale++;
						precision++;
						break;
					case '.':
						decimalPoint = true;
						break;
					default:
						// Any character other than a digit or the invariant '.' throws rather than
						// being skipped.
						throw new NotImplementedException();
				}
			}
		}

		#endregion
		#endregion

		#region CPM Trigger Handling
		/// <summary>
		/// Search the CPM model to find any triggers that contain the property being evaluated
		/// </summary>
		public void TriggerPropertyChanged(DynamicModel entity, string propertyName)
		{
			// Runs every trigger set registered for this entity type and property name; unlike
			// CalculateTriggers, a null lookup result is not skipped here.
			var triggerSets = ServiceLocator.CPM.Model.GetTriggerSetId(entity.Type, propertyName);

			foreach (var triggerSetId in triggerSets)
			{
				var td = ServiceLocator.CPM.TriggerSet.GetTriggerSet(triggerSetId);
				ServiceLocator.CPM.TriggerSet.RunTriggerSet(td, entity);
			}
		}

		public void CalculateTriggers(DynamicModel entity)
		{
			// Runs all trigger sets registered for the entity type, skipping ids for which no
			// trigger set is returned.
			var triggerSets = ServiceLocator.CPM.Model.GetTriggerSetsForEntity(entity.Type);

			foreach (var triggerSetId in triggerSets)
			{
				var td = ServiceLocator.CPM.TriggerSet.GetTriggerSet(triggerSetId);
				if (td != null)
					ServiceLocator.CPM.TriggerSet.RunTriggerSet(td, entity);
			}
		}

		protected void CalculateTriggersAllData(PropertyDefinition propertyDefinition, TriggerSetDefinition triggerSetDefinition)
		{
			try
			{
				// Failures are logged and then thrown again to the caller.
				ServiceLocator.CPM.TriggerSet.RunTriggerSetAllData(triggerSetDefinition);
			}
			catch (Exception ex)
			{
				Common.Logging.Log.Error(@"Unknown error running Trigger Set Recalculation", ex);
				throw ex;
			}
		}
		#endregion

		#region Recalculate Triggers

		public void RecalculateAllTriggers(List<string> entityNames)
		{
			foreach (var entityName in entityNames)
			{
				//Going to feed in the parent entity name, so get all associated attributes
				//It should be noted that the propertydefinition HAS A SEPARATE ENTITY returned
				var entityDefinition = new EntityDefinition(entityName);
				// For each entity name, it finds the properties produced by triggers and reruns,
				// over all data, the trigger set whose Name equals that property's name.
				var calcatedProperties = ServiceLocator.CPM.Model.GetTriggerResultPropertiesForEntity(entityDefinition);
				foreach (PropertyDefinition property in calcatedProperties)
				{
					//we are recalculating the property. Because we know the name of the field we get the trigger set staraightaway
					var triggerSetIds = ServiceLocator.CPM.Model.GetTriggerSetsForEntity(property.EntityName);
					foreach (Guid tId in triggerSetIds)
					{
						// The cast means a trigger set of another type throws InvalidCastException
						// here.
						var tsd = (TriggerSetDefinition)ServiceLocator.CPM.TriggerSet.GetTriggerSet(tId);

						if (tsd.Name == property.PropertyName)
						{
							CalculateTriggersAllData(property, tsd);
						}
					}
				}
			}
		}
		public bool CancelCalculationProcessing { get; set; }
		#endregion

		/// <summary>
		/// Handles processing changes to a dynamic model entities properties
		/// </summary>
		/// <param name="entity">The dynamic model entity</param>
		/// <param name="propertyname">The name of the property which has changed</param>
		public void ModelPropertyChanged(DynamicModel entity, string propertyname)
		{
			// A sysAction change is ignored unless the new action is delete or insert; changes to
			// any other property always go on to recalculation.
			if (propertyname == ModelNames.Audit.SysAction && entity.sysAction != SysAction.delete && entity.sysAction != SysAction.insert)
			{
				// Nothing doing
			}
			else
			{
				PropertyDefinition prop = ServiceLocator.CPM.Model.GetProperty(entity, propertyname);

				// Calls a process to look for calculated fields which are based on the property being changed, recalculates any found
				if (prop != null)
				{
					foreach (PropertyDefinition propertyDefinition in ServiceLocator.CPM.Model.GetCalculatedFieldsFromSourceParamater(prop))
					{
						CalculateField(entity, propertyDefinition);
					}

					ProcessFamilyCalculatedFeilds(entity, propertyname);
				}
			}
		}
	}
}
