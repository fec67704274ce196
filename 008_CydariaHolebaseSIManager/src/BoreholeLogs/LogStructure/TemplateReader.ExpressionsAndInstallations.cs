/*
 * Reads parts of a borehole log template from XML and turns them into template item objects. It
 * handles expression text, linked inner items, installation, well cap, pipe cover and water strike
 * elements, and splitter lists. Every expression and item also records the entity and property
 * pairs it needs in the shared _distinctReferences lookup, keyed by entity name, which creates an
 * entry on first use. Each reader method consumes its element's start and end tags, so the caller
 * must leave the reader on the expected start element, and the order of child elements in the XML
 * matters. GetTemplateListItem picks a reader by the current start element and advances a shared
 * order counter for depth-related items.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Xml;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Splitters;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using static Cydaria.HolebaseSI.Manager.Persistance.ModelNames;

#endregion

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public partial class TemplateReader
	{
		#region Private Methods

		/// <summary>
		/// Reads an Evaluate element's text and parses it as an expression bound to the given
		/// reference entity.
		/// </summary>
		private ExpressionContainer GetExpression(XmlReader xmlReader, string reference)
		{
			return GetElementExpression(xmlReader, XmlTag.Evaluate.ToString(), reference);
		}

		/// <summary>
		/// The element must hold only text, because ReadEndElement expects the end tag right after
		/// the text that ReadString consumed.
		/// </summary>
		private ExpressionContainer GetElementExpression(XmlReader xmlReader, string element, string reference)
		{
			xmlReader.ReadStartElement(element);
			string evaluation = xmlReader.ReadString();
			xmlReader.ReadEndElement();

			return GetExpression(evaluation, reference);
		}

		/// <summary>
		/// Bracketed tokens in the expression text name data fields. For
		/// "join([Aggregate.WaterStrikeDetails.DepthWater], '', ' ')", splitting on '[' gives two
		/// parts, and the text of the second part before ']' becomes the token
		/// "Aggregate.WaterStrikeDetails.DepthWater".
		/// </summary>
		private ExpressionContainer GetExpression(string evaluation, string reference)
		{
			ExpressionContainer expression = new ExpressionContainer { Entity = reference };

            expression.Expression = evaluation;

			// Element 0 is the text before the first '[', so the loop below starts at 1, and a
			// segment with no ']' is skipped.
			var arr = evaluation.Split('[');

			string part = null;

			// An expression without brackets, such as the constant "'0'", requests no properties
			// but still adds its reference entity to the lookup.
			if(arr.Length < 2 && !_distinctReferences.ContainsKey(reference))
			{
				_distinctReferences.Add(reference, new EntityLookup());
			}

			for (int i = 1; i < arr.Length; i++)
			{
				if (arr[i].IndexOf(']') > -1)
				{
					part = arr[i].Substring(0, arr[i].IndexOf(']'));
					AddEntityAndProperty(expression, part, reference);
				}
			}

			return expression;
		}

		/// <summary>
		/// Two-part tokens go to the plain mapping. Three-part tokens that start with Aggregate or
		/// AggregateAll go to the aggregate mapping, and three-part tokens that end in Value or
		/// Description are re-split into two parts. Tokens with any other part count are ignored.
		/// </summary>
		private void AddEntityAndProperty(ExpressionContainer expression, string entityDotProperty, string referenceObject)
		{
			var entityAndProperty = entityDotProperty.Split('.');

			if (entityAndProperty.Length == 2)
			{
				AddEntityAndProperty(expression, entityDotProperty, referenceObject, entityAndProperty);
			}

			if(entityAndProperty.Length == 3)
			{
				if (entityAndProperty[0] == "Aggregate" || entityAndProperty[0] == "AggregateAll")
				{
					AddAggregateEntityAndProperty(expression, entityDotProperty, referenceObject, entityAndProperty);
					return;
				}
				else if(entityAndProperty[2] == "Value" || entityAndProperty[2] == "Description")
				{
					// For example, "A.B.Value" becomes ["A", "B.Value"], so the suffix stays on
					// the property name, while the full token string remains the map key.
					entityAndProperty = new[] { entityAndProperty[0], string.Format("{0}.{1}", entityAndProperty[1], entityAndProperty[2]) };
					AddEntityAndProperty(expression, entityDotProperty, referenceObject, entityAndProperty);
				}
			}
		}

		/// <summary>
		/// For a token "Aggregate.E.P", property P is registered on entity E itself rather than on
		/// the expression's reference. If E already has a filtered lookup, the alias takes
		/// FilteredCollection.Entity in place of E as its second argument.
		/// </summary>
		private void AddAggregateEntityAndProperty(ExpressionContainer expression, string entityDotProperty, string referenceObject, string[] entityAndProperty)
		{
			if (!_distinctReferences.ContainsKey(entityAndProperty[1]))
			{
				_distinctReferences.Add(entityAndProperty[1], new EntityLookup());
			}

			AliasEntityProperty aliasEntityProperty;

			if(_distinctReferences[entityAndProperty[1]].IsFiltered)
			{
				aliasEntityProperty = new AliasEntityProperty(entityAndProperty[1],
					_distinctReferences[entityAndProperty[1]].FilteredCollection.Entity, entityAndProperty[2]);
			}
			else
			{
				aliasEntityProperty = new AliasEntityProperty(entityAndProperty[1], entityAndProperty[1], entityAndProperty[2]);
			}

			_distinctReferences[entityAndProperty[1]].AddProperty(new LogProperty(aliasEntityProperty));

			// Consider the reference "WaterStrikeGeneral" with the token
			// Aggregate.WaterStrikeDetails.DepthWater. The names differ and the prefix is not
			// AggregateAll, so the alias goes to AggregateMap.
			if (referenceObject.Equals(entityAndProperty[1]) || entityAndProperty[0] == "AggregateAll")
			{
				// The indexer assignment means a repeated token replaces the earlier alias instead
				// of throwing.
				expression.AggregateConstantMap[entityDotProperty] = aliasEntityProperty;
				return;
			}

			expression.AggregateMap[entityDotProperty] = aliasEntityProperty;
		}

		/// <summary>
		/// The property is registered under the expression's reference entity, not under the
		/// token's entity. The token's entity only shapes the alias, and a filtered collection's
		/// entity replaces it when a filtered lookup exists for it.
		/// </summary>
		private void AddEntityAndProperty(ExpressionContainer expression, string entityDotProperty, string referenceObject, string[] entityAndProperty)
		{

			if (!_distinctReferences.ContainsKey(referenceObject))
			{
				_distinctReferences.Add(referenceObject, new EntityLookup());
			}

			AliasEntityProperty aliasEntityProperty;

				// The ContainsKey test is needed because the token's entity may have no lookup
				// entry of its own.
				if (_distinctReferences.ContainsKey(entityAndProperty[0]) && _distinctReferences[entityAndProperty[0]].IsFiltered)
				{
					aliasEntityProperty = new AliasEntityProperty(referenceObject,
						_distinctReferences[entityAndProperty[0]].FilteredCollection.Entity, entityAndProperty[1]);
				}
				else
				{
					aliasEntityProperty = new AliasEntityProperty(referenceObject, entityAndProperty[0], entityAndProperty[1]);
				}

				_distinctReferences[referenceObject].AddProperty(new LogProperty(aliasEntityProperty));
			expression.PropertyMap[entityDotProperty] = aliasEntityProperty;
		}

		/// <summary>
		/// Reads consecutive LinkedInnerItem blocks. Each block may start with Link elements that
		/// pair a top item field with a bottom item field, and these pairs are shared by every
		/// InnerItem in that block. The order counter spans all blocks, so depth-related inner
		/// items are numbered from 0 upward.
		/// </summary>
		private List<ITemplateListItem> GetLinkedTemplateItems(XmlReader xmlReader, string reference)
		{
			List<ITemplateListItem> innerItems = new List<ITemplateListItem>();

			int order = -1;

			while(xmlReader.IsStartElement(XmlTag.LinkedInnerItem.ToString()))
			{
				xmlReader.ReadStartElement(XmlTag.LinkedInnerItem.ToString());

				// When a block has no Link element, links stays null and that block's inner items
				// get null Links.
				Dictionary<string, string> links = null;

				if(xmlReader.IsStartElement(XmlTag.Link.ToString()))
				{
					links = new Dictionary<string, string>();
				}

				while (xmlReader.IsStartElement(XmlTag.Link.ToString()))
				{
					xmlReader.ReadStartElement(XmlTag.Link.ToString());
					xmlReader.ReadStartElement(XmlTag.LinkTopItem.ToString());
					string topElement = xmlReader.ReadString();
					// The top field is registered on the outer reference entity, which must
					// already be a key in _distinctReferences, or the indexer throws
					// KeyNotFoundException.
					_distinctReferences[reference].AddProperty(reference, topElement,null);

					xmlReader.ReadEndElement();

					xmlReader.ReadStartElement(XmlTag.LinkBottomItem.ToString());
					string bottomElement = xmlReader.ReadString();
					xmlReader.ReadEndElement();

					xmlReader.ReadEndElement();
					// Dictionary.Add throws ArgumentException if the same top field appears twice
					// in one block.
					links.Add(topElement, bottomElement);

				}

				while (xmlReader.IsStartElement(XmlTag.InnerItem.ToString()))
				{
					xmlReader.ReadStartElement(XmlTag.InnerItem.ToString());
					ITemplateListItem templateItem = GetTemplateListItem(xmlReader, ref order);

					templateItem.DataReader = _template.DataReader;

					if (templateItem != null)
					{
						templateItem.Links = links;

						if (links != null)
						{
						    foreach (KeyValuePair<string, string> link in links)
						    {
							    // Each bottom field is registered under the inner item's own
							    // reference entity, which must already be in the lookup.
							    _distinctReferences[templateItem.ReferenceObject].AddProperty(
								    templateItem.ReferenceObject, link.Value, null);
						    }
                        }

						innerItems.Add(templateItem);
					}

					xmlReader.ReadEndElement();
				}

				xmlReader.ReadEndElement();
			}

			return innerItems;
		}

		/// <summary>
		/// Builds a fixed structure on the MonitoringInstallationsAndInstruments entity: pipe work
		/// drawn as images between DepthTop and DepthBase, instrument point symbols at Distance,
		/// and an optional well cap and pipe cover. Inside Installation, the XML may hold
		/// BordersStyle, then PipeCover, then WellCap, each optional and in that order.
		/// </summary>
		private ITemplateListItem GetInstallationItem(XmlReader xmlReader)
		{
			xmlReader.ReadStartElement(XmlTag.Installation.ToString());

			DepthRelatedItemStyle style = null;

			if (xmlReader.IsStartElement(XmlTag.BordersStyle.ToString()))
			{
				style = new DepthRelatedItemStyle();
				// GetBordersPresentation runs while the reader still sits on the BordersStyle
				// start tag. The element is then read through to its end tag, with no child
				// elements expected.
				style.Borders = GetBordersPresentation(xmlReader);
				xmlReader.ReadStartElement(XmlTag.BordersStyle.ToString());

				xmlReader.ReadEndElement();

			}

			string reference = "MonitoringInstallationPipeWork";
			var templateDepthRelatedItem = new TemplateDepthRelatedItem
			{
				ReferenceObject = reference,
				TopDepth = new LogProperty(reference, "DepthTop", null),
				BaseDepth = new LogProperty(reference, "DepthBase", null),
                LegendCode = "uui_PipeType",
				PresentationType = PresentationType.Image,
                DataReader = _template.DataReader,
				Links = new Dictionary<string, string>(),
				Style = style
			};

            // The PipeReference link joins each pipe work row to installation rows with the same
            // value. The field is registered on the entity below so that it gets fetched.
            templateDepthRelatedItem.Links.Add("PipeReference", "PipeReference");

			if (!_distinctReferences.ContainsKey(reference))
			{
				_distinctReferences.Add(reference, new EntityLookup());
			}

			_distinctReferences[reference].AddProperty(templateDepthRelatedItem.TopDepth);
			_distinctReferences[reference].AddProperty(templateDepthRelatedItem.BaseDepth);
            _distinctReferences[reference].AddProperty(reference, templateDepthRelatedItem.LegendCode,null);
			_distinctReferences[reference].AddProperty(reference, templateDepthRelatedItem.Links["PipeReference"],null);

			// Instrument symbols come from the same entity, placed at Distance and picked by
			// InstrumentType.
			string containerReference = "MonitoringInstallationsAndInstruments";
			var containerInstallationItem = new TemplateSingleDepthRelatedItem
				 {
				 	ReferenceObject = containerReference,
					Depth = new LogProperty(containerReference, "Distance", null),
                    ReferenceProperty = "InstrumentType",
					PresentationType = PresentationType.PointSymbol,
                    DataReader = _template.DataReader,
					Links = new Dictionary<string, string>()
				};
            containerInstallationItem.Links.Add("PipeReference", "PipeReference");
			// The name is reassigned to the container entity, so the lookup checks below act on
			// that entity.
			reference = "MonitoringInstallationsAndInstruments";
			var symbolItem = new TemplateSingleDepthRelatedItem
				 {
				 	ReferenceObject = reference,
					Depth = new LogProperty(reference, "Distance", null),
                    ReferenceProperty = "PipeReference",
					PresentationType = PresentationType.Installation,
					InnerList = new List<ITemplateListItem>(),
                    DataReader = _template.DataReader
				};

			symbolItem.InnerList.Add(templateDepthRelatedItem);
			symbolItem.InnerList.Add(containerInstallationItem);

			if (!_distinctReferences.ContainsKey(reference))
			{
				_distinctReferences.Add(reference, new EntityLookup());
			}

			_distinctReferences[reference].AddProperty(symbolItem.Depth);
			_distinctReferences[reference].AddProperty(reference, "PipeReference", null);
			_distinctReferences[reference].AddProperty(reference, "InstrumentType", null);

			TemplateLinearPointSymbolItem coverItem = null;

			// Pipe covers read from the container entity and get the same PipeReference link. A
			// WellCap placed before PipeCover would leave PipeCover unread, and the final
			// ReadEndElement would then fail.
			if(xmlReader.IsStartElement(XmlTag.PipeCover.ToString()))
			{
				coverItem = GetPipeCovers(xmlReader, containerReference);
				coverItem.Links.Add("PipeReference", "PipeReference");
			}

		    TemplateLinearPointSymbolItem wellCap = null;

		    if (xmlReader.IsStartElement(XmlTag.WellCap.ToString()))
		    {
		        wellCap = GetWellCap(xmlReader);
		    }

            // The well cap is added before the cover, so the inner list order is pipe work,
            // instruments, well cap, cover.
            if(wellCap != null)
		        symbolItem.InnerList.Add(wellCap);

			if (coverItem != null)
				symbolItem.InnerList.Add(coverItem);

			xmlReader.ReadEndElement();

			// Registers this symbol set's point vector key with the shared data reader.
			_template.DataReader.PointVectorReader.PointVectorConstantKeys.Add("Other Monitoring Point");
			return symbolItem;
		}

		/// <summary>
		/// The well cap is drawn at constant depth '0' from the Location entity, and its text
		/// content names the symbol property. MaxHeight and MaxWidth are read before
		/// ReadStartElement, because that call moves the reader past the element's attributes, and
		/// both default to 0.
		/// </summary>
		private TemplateLinearPointSymbolItem GetWellCap(XmlReader xmlReader)
		{
		    string referenceObject = Location.EntityName;

		    double maxHeight = GetNumericAttribute(xmlReader, XmlTemplateAttribute.MaxHeight, 0);
		    double maxWidth = GetNumericAttribute(xmlReader, XmlTemplateAttribute.MaxWidth, 0);

            xmlReader.ReadStartElement(XmlTag.WellCap.ToString());
            string property = xmlReader.ReadString();
            xmlReader.ReadEndElement();

		    AddProperty(referenceObject, property);

		    // "'0'" has no brackets, so GetExpression only makes sure Location has a lookup entry.
		    return new TemplateLinearPointSymbolItem
		    {
		        ReferenceObject = referenceObject,
		        TopDepthExpression = GetExpression("'0'", referenceObject),
		        Property = property,
		        PresentationType = PresentationType.CapSymbol,
		        Mode = SymbolMode.Point,
		        Type = SymbolType.Point,
		        DataReader = _template.DataReader,
		        Style = new SymbolStyle
		        {
                    DesiredHeight = maxHeight,
                    DesiredWidth = maxWidth,
		        }
		    };
		}

		/// <summary>
		/// A PipeCover holds an optional Height child followed by a required Reference child whose
		/// text names the symbol property. GetXPosition returns a property name and an expression
		/// through its out argument.
		/// </summary>
		private TemplateLinearPointSymbolItem GetPipeCovers(XmlReader xmlReader, string referenceObject)
		{
			TemplateLinearPointSymbolItem templateItem;

			double maxHeight = GetNumericAttribute(xmlReader, XmlTemplateAttribute.MaxHeight, 0);
			xmlReader.ReadStartElement(XmlTag.PipeCover.ToString());

			ExpressionContainer heightExpression;
			string heightProperty = null;
			if (xmlReader.IsStartElement(XmlTag.Height.ToString()))
			{
			    heightProperty = GetXPosition(xmlReader, XmlTag.Height, referenceObject, out heightExpression);
			}
			else
			{
				// The default "0" has no brackets, so it only registers the entity.
				heightExpression = GetExpression("0", referenceObject);
			}

			xmlReader.ReadStartElement(XmlTag.Reference.ToString());
            string property = xmlReader.ReadString();
			xmlReader.ReadEndElement();

			AddProperty(referenceObject, property);

			templateItem = new TemplateLinearPointSymbolItem
			{
				ReferenceObject = referenceObject,
				Property = property,
				PresentationType = PresentationType.CoverSymbol,
				Mode = SymbolMode.Point,
				Type = SymbolType.Connector,
                DataReader = _template.DataReader,
				Style = new SymbolStyle
				{
					DesiredHeight = maxHeight,
				},
				Links = new Dictionary<string, string>()
			};

			// A non-null height expression becomes TopDepthExpression. Otherwise the property name
			// from GetXPosition becomes a TopDepth log property.
			if (heightExpression != null)
			{
				templateItem.TopDepthExpression = heightExpression;
			}
			else
			{
				templateItem.TopDepth = new LogProperty(referenceObject, heightProperty, null);
			}
			xmlReader.ReadEndElement();

			return templateItem;
		}

		/// <summary>
		/// The style comes from an optional Style child, or else defaults to right and top
		/// alignment. Parsing the top-depth expression routes its Aggregate token to AggregateMap
		/// and registers DepthWater on WaterStrikeDetails, while DepthStrike is registered on
		/// WaterStrikeGeneral.
		/// </summary>
		private ITemplateListItem GetWaterStrikeItem(XmlReader xmlReader)
		{
			xmlReader.ReadStartElement(XmlTag.WaterStrike.ToString());
			string reference = "WaterStrikeGeneral";
			var templateItem = new TemplateLinearPointSymbolItem();
			if (xmlReader.IsStartElement(XmlTag.Style.ToString()))
			{
				templateItem.Style = GetSymbolStyle(xmlReader);
			}
			else
			{
				templateItem.Style = new SymbolStyle
				{
					HorizontalAlignment = HorizontalContentAlignment.Right,
					VerticalAlignment = VerticalContentAlignment.Top,
				};
			}
		    templateItem.ReferenceObject = reference;
            templateItem.TopDepthExpression =
                GetExpression("join([Aggregate.WaterStrikeDetails.DepthWater], '', ' ')", reference);
			templateItem.BaseDepth = new LogProperty(reference, "DepthStrike", null);
			templateItem.PresentationType = PresentationType.WaterStrike;
            templateItem.DataReader = _template.DataReader;

			if (!_distinctReferences.ContainsKey(reference))
			{

				_distinctReferences.Add(reference, new EntityLookup());
			}

			_distinctReferences[reference].AddProperty(templateItem.BaseDepth);

			xmlReader.ReadEndElement();
            // Two point vector keys are registered for water strike symbols on the shared data
            // reader.
            _template.DataReader.PointVectorReader.PointVectorConstantKeys.Add("Water Strike");
            _template.DataReader.PointVectorReader.PointVectorConstantKeys.Add("Water Strike Filled");
			return templateItem;
		}

		/// <summary>
		/// A Splitters element holds Splitter elements, and each may be followed by Within elements
		/// whose nested Splitter elements become SplitterWithin objects bounded by StartElement and
		/// EndElement. When no splitter is read, the method returns null rather than an empty list.
		/// </summary>
		private List<ISplitter> GetSplitters(XmlReader xmlReader)
		{
			xmlReader.ReadStartElement(XmlTag.Splitters.ToString());
			var splitters = new List<ISplitter>();

			while (xmlReader.IsStartElement(XmlTag.Splitter.ToString()))
			{
				var tuple = GetSplitter(xmlReader);
				splitters.Add(new Splitter(tuple.Item1, tuple.Item2));

				while (xmlReader.IsStartElement(XmlTag.Within.ToString()))
				{

					// These attributes must be read before ReadStartElement moves past them. A
					// missing attribute comes back as null.
					string start = xmlReader.GetAttribute(XmlTemplateAttribute.StartElement.ToString());
					string end = xmlReader.GetAttribute(XmlTemplateAttribute.EndElement.ToString());

					xmlReader.ReadStartElement(XmlTag.Within.ToString());

					while (xmlReader.IsStartElement(XmlTag.Splitter.ToString()))
					{
						tuple = GetSplitter(xmlReader);
						splitters.Add(new SplitterWithin(tuple.Item1,start, end, tuple.Item2));
					}
					xmlReader.ReadEndElement();
				}
			}
			xmlReader.ReadEndElement();

			if (splitters.Count == 0)
				splitters = null;
			return splitters;
		}

		/// <summary>
		/// The SplitAfter attribute is read into the out argument before the start tag is consumed.
		/// The element's text is the property name.
		/// </summary>
		private Tuple<string, bool> GetSplitter(XmlReader xmlReader)
		{
			bool splitAfterItem = false;
			GetBooleanAttribute(xmlReader, XmlTemplateAttribute.SplitAfter, out splitAfterItem);

			xmlReader.ReadStartElement(XmlTag.Splitter.ToString());
			string property = xmlReader.ReadString();
			xmlReader.ReadEndElement();

			return new Tuple<string, bool>(property, splitAfterItem);
		}

		#endregion
		/// <summary>
		/// Picks a reader by the current start element. When nothing matches, it returns null and
		/// leaves the reader where it is. Only the three depth-related kinds advance order before
		/// their reader runs, so the first of them gets 0 from a starting value of -1.
		/// </summary>
		private ITemplateListItem GetTemplateListItem(XmlReader xmlReader, ref int order)
		{
			if (xmlReader.IsStartElement(XmlTag.SingleDepthRelatedItem.ToString()))
			{
				++order;
				return GetSingleDepthRelatedItem(xmlReader, order);
			}

			if (xmlReader.IsStartElement(XmlTag.DepthRelatedItem.ToString()))
			{
				++order;
				return GetDepthRelatedTemplateItem(xmlReader, order);
			}

			if (xmlReader.IsStartElement(XmlTag.CentredDepthRelatedItem.ToString()))
			{
				++order;
				return GetCentredDepthRelatedTemplateItem(xmlReader, order);
			}

			if (xmlReader.IsStartElement(XmlTag.Installation.ToString()))
			{
				return GetInstallationItem(xmlReader);
			}

			if (xmlReader.IsStartElement(XmlTag.WaterStrike.ToString()))
			{
				return GetWaterStrikeItem(xmlReader);
			}

			if (xmlReader.IsStartElement(XmlTag.HorizontalLine.ToString()))
			{
				return GetHorizontalLineItem(xmlReader);
			}

			if (xmlReader.IsStartElement(XmlTag.Line.ToString()))
			{
				return GetLineByAngleItem(xmlReader);
			}

			if (xmlReader.IsStartElement(XmlTag.PointSymbol.ToString()))
			{
				return GetPointSymbolItem(xmlReader);
			}

			if (xmlReader.IsStartElement(XmlTag.LinearPointSymbol.ToString()))
			{
				return GetLinearPointSymbolItem(xmlReader);
			}
			return null;
		}

	}
}
