/*
 * Turns the header part of a log template from XML into nested row and cell objects. The reader is
 * forward-only, and each method reads the element it is positioned on and then leaves the reader
 * after it. GetTemplateRows reads rows of columns and recurses for rows nested inside a column.
 * Each column then gets one kind of content: a logo, point vector, site plan, table or image grid
 * cell, or cell content made of header items from GetTemplateItemForHeaders. Along the way the
 * methods record things in shared state: tables and photo grids on _template, dynamic text and
 * point vector keys on its DataReader, and page counter and scale items in _logSetupItems.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
	public partial class TemplateReader
	{
		/// <summary>
		/// Builds one header item from the element at the reader and consumes that element.
		/// doNotCache is set for items whose value depends on the page or shift: shift items, page
		/// counters, scales and dynamic text. The branches are tested in a fixed order and the
		/// first match wins. Returns null for a tag it does not recognise.
		/// </summary>
		private Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.ITemplateItem GetTemplateItemForHeaders(System.Xml.XmlReader xmlReader, out bool doNotCache)
		{
			doNotCache = false;
			Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.ITemplateItem item = null;
			// The flag keeps the branches mutually exclusive. Each branch moves the reader past
			// its element, so without the flag a following sibling could match a later test and be
			// read in the same call, replacing item.
			bool handled = false;
			if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Text.ToString()))
			{
				xmlReader.ReadStartElement();
				item = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.TemplateTextItem { Text = xmlReader.ReadString() };
				xmlReader.ReadEndElement();
				handled = true;
			}
			if (!handled)
			{
				if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Reference.ToString()))
				{
					item = GetReferenceTemplateItem(xmlReader);
					handled = true;
				}
			}
			if (!handled)
			{
				if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Evaluate.ToString()))
				{
					// The attribute is read while the reader still sits on the start tag. No read
					// call follows in this branch, so moving past the element is left to
					// GetExpression.
					string referenceObject = xmlReader[Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.ReferenceObject.ToString()];
					Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions.ExpressionContainer expression = this.GetExpression(xmlReader, referenceObject);
					// A plain Evaluate gives a TemplateReferenceItem and leaves doNotCache false,
					// unlike the ShiftEvaluate branch below.
					item = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.TemplateReferenceItem { DataReader = _template.DataReader, ReferenceObject = referenceObject, Expression = expression };
					handled = true;
				}
			}
			if (!handled)
			{
				if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.ShiftEvaluate.ToString()))
				{
					string referenceObject = xmlReader[Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.ReferenceObject.ToString()];
					// Unlike the Evaluate branch, GetElementExpression is also given the tag name
					// of the element it reads.
					Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions.ExpressionContainer expression = this.GetElementExpression(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.ShiftEvaluate.ToString(), referenceObject);
					item = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.TemplateShiftReferenceItem { DataReader = _template.DataReader, ReferenceObject = referenceObject, Expression = expression };
					doNotCache = true;
					handled = true;
				}
			}
			if (!handled)
			{
				if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.ShiftReference.ToString()))
				{
					item = this.GetShiftReferenceTemplateItem(xmlReader);
					doNotCache = true;
					handled = true;
				}
			}
			if (!handled)
			{
				if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.SheetCounter.ToString()))
				{
					bool showTotal = false;
					// bool.TryParse sets showTotal to false when the attribute is missing or not
					// "true"/"false". The element's text content becomes the separator.
					bool.TryParse(xmlReader[Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.ShowTotal.ToString()], out showTotal);
					xmlReader.ReadStartElement();
					item = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.TemplatePageCounterItem { Separator = xmlReader.ReadString(), ShowTotal = showTotal, LogSetup = _logSetup };
					// The counter is registered in _logSetupItems, as the scale item is below, and
					// is also given _logSetup directly.
					_logSetupItems.Add(item as Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.ILogSetup);
					xmlReader.ReadEndElement();
					doNotCache = true;
					handled = true;
				}
			}
			if (!handled)
			{
				if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Scale.ToString()))
				{
					bool horizontalScale = false;
					this.GetBooleanAttribute(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.HorizontalScale, out horizontalScale);
					xmlReader.ReadStartElement();
					item = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.TemplateScaleItem { HorizontalScale = horizontalScale, LogSetup = _logSetup };
					_logSetupItems.Add(item as Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.ILogSetup);
					xmlReader.ReadEndElement();
					doNotCache = true;
					handled = true;
				}
			}
			if (!handled)
			{
				if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.CompanyAddress.ToString()))
				{
					// Passing the tag name makes ReadStartElement check that the element at the
					// reader is CompanyAddress. Any content of the element is not read.
					xmlReader.ReadStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.CompanyAddress.ToString());
					item = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.TemplateCompanyAddress();
					xmlReader.ReadEndElement();
					handled = true;
				}
			}
			if (!handled)
			{
				if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.SitePlanScale.ToString()))
				{
					xmlReader.ReadStartElement();
					// The item takes the template's data reader. The element's own content is not
					// used.
					item = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.TemplateSitePlanScaleItem(_template.DataReader);
					xmlReader.ReadEndElement();
					handled = true;
				}
			}
			if (!handled)
			{
				if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.DynamicText.ToString()))
				{
					// Both attributes are read before the start tag is consumed, because
					// attributes can be read only while the reader is on the element.
					string key = xmlReader.GetAttribute(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.Key.ToString());
					string initialValue = xmlReader.GetAttribute(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.InitialValue.ToString());
					// The component is created when the first DynamicText tag is met. Later tags
					// add their keys to the same component.
					if (_template.DataReader.DynamicText == null)
					{
						_template.DataReader.DynamicText = new Cydaria.HolebaseSI.Manager.BoreholeLogs.DynamicText.DynamicTextComponent();
					}
					// The key is registered with its initial value before the item is built, so
					// the data reader already holds the key when the item is created.
					_template.DataReader.DynamicText.SetDynamicText(key, initialValue);
					xmlReader.ReadStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.DynamicText.ToString());
					item = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.TemplateDynamicTextItem(_template.DataReader, key);
					xmlReader.ReadEndElement();
					doNotCache = true;
					handled = true;
				}
			}
			if (!handled)
			{
				// Unsupported tag, read through it
				xmlReader.ReadStartElement();
				xmlReader.ReadEndElement();
			}
			return item;
		}
		/// <summary>
		/// Reads consecutive Row siblings into a list and returns it once the reader is no longer
		/// on a Row, which gives an empty list if it never was. cellStartsAt is the left offset of
		/// the first cell in each row.
		/// </summary>
		private System.Collections.Generic.List<Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateRow> GetTemplateRows(System.Xml.XmlReader xmlReader, double cellStartsAt)
		{
			System.Collections.Generic.List<Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateRow> rows = new System.Collections.Generic.List<Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateRow>();
			// One variable is reused for every column. It is reassigned for each Column before
			// use.
			Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateCell cell = null;
			while (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Row.ToString()))
			{
				// The offset is reset for every row, so each row starts at the same left edge. It
				// then advances across that row's cells.
				double cellStartsAtRow = cellStartsAt;
				bool hideBorder = false;
				// Height, width, border and hide-border attributes are taken from each Row or
				// Column before ReadStartElement moves past its start tag. A missing number gives
				// 0.
				bool.TryParse(xmlReader[Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.HideBorder.ToString()], out hideBorder);
				double heightPercentage = this.GetNumericAttribute(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.Height, 0.0d);
				xmlReader.ReadStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Row.ToString());
				Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateRow row = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateRow { RowHeight = heightPercentage, HideRowBorder = hideBorder, Cells = new System.Collections.Generic.List<Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateCell>() };
				while (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Column.ToString()))
				{
					double cellWidthPercentage = this.GetNumericAttribute(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.Width, 0.0d);
					double cellHeightPercentage = this.GetNumericAttribute(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.Height, 0.0d);
					Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.CellBorders cellBorders = this.GetBordersPresentation(xmlReader);
					xmlReader.ReadStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Column.ToString());
					cell = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateCell { Width = cellWidthPercentage, CellHeight = cellHeightPercentage, Borders = cellBorders };
					// The recursive call itself reads every consecutive Row and returns only when
					// the reader is not on a Row. So this loop body runs at most once.
					while (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Row.ToString()))
					{
						// Inner rows start at this cell's own left offset, not at the row's
						// starting offset.
						cell.InnerRows = GetTemplateRows(xmlReader, cellStartsAtRow);
					}
					while (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.DataRow.ToString()))
					{
						cell.DataRows = GetTemplateContentRows(xmlReader, cellStartsAtRow);
					}
					// After any inner rows and data rows, the first matching tag picks one special
					// content. If none matches, the column is read as CellContent.
					if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Logo.ToString()))
					{
						cell.SpecialCell = GetLogo(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Logo);
					}
					else if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.ProjectOfficeLogo.ToString()))
					{
						cell.SpecialCell = GetLogo(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.ProjectOfficeLogo);
					}
					else if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.PointVector.ToString()))
					{
						cell.SpecialCell = GetPointVectorCell(xmlReader);
					}
					else if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.SitePlan.ToString()))
					{
						cell.SpecialCell = GetSitePlan(xmlReader);
					}
					else if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Table.ToString()))
					{
						Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables.TableSection tableSection = ReadTable(xmlReader);
						// The table takes the width of the cell that holds it.
						tableSection.Width = cell.Width;
						// This branch needs _template to be a StandardTemplate, since the result
						// of the cast is used without a null check.
						var template = _template as Templates.StandardTemplate;
						if (template.TableSections == null)
						{
							template.TableSections = new System.Collections.Generic.Dictionary<int, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables.ITableSection>();
						}
						// Tables are keyed by TableIndex. Dictionary.Add throws ArgumentException
						// if two tables in a template share an index.
						template.TableSections.Add(tableSection.TableIndex, tableSection);
						cell.Table = tableSection;
					}
					else if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.DepthTable.ToString()))
					{
						// This is the same registration as for Table above, but with a depth-aware
						// table section.
						Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables.DepthAwareTableSection tableSection = ReadDepthAwareTable(xmlReader);
						tableSection.Width = cell.Width;
						var template = _template as Templates.StandardTemplate;
						if (template.TableSections == null)
						{
							template.TableSections = new System.Collections.Generic.Dictionary<int, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables.ITableSection>();
						}
						template.TableSections.Add(tableSection.TableIndex, tableSection);
						cell.Table = tableSection;
					}
					else if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.SimpleShiftTable.ToString()))
					{
						Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables.SimpleShiftAwareTableSection tableSection = ReadSimpleShiftAwareTable(xmlReader);
						tableSection.Width = cell.Width;
						// Simple shift tables need _template to be a SimpleShiftTemplate rather
						// than a StandardTemplate.
						var template = _template as Templates.SimpleShiftTemplate;
						if (template.TableSections == null)
						{
							template.TableSections = new System.Collections.Generic.Dictionary<int, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables.ITableSection>();
						}
						template.TableSections.Add(tableSection.TableIndex, tableSection);
						cell.Table = tableSection;
					}
					else if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.ImageGrid.ToString()))
					{
						Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.PhotoGridCell photoCell = this.GetPhotoCell(xmlReader);
						// The photo grid takes both the width and the height of its cell.
						photoCell.GridWidth = cell.Width;
						photoCell.GridHeight = cell.CellHeight;
						var template = _template as Templates.StandardTemplate;
						if (template.PhotoGridCell == null)
						{
							template.PhotoGridCell = new System.Collections.Generic.List<Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.PhotoGridCell>();
						}
						// Photo grids are collected in a list on the template, not keyed, so any
						// number can be added.
						template.PhotoGridCell.Add(photoCell);
						cell.SpecialCell = photoCell;
					}
					else
					{
						// Each pass replaces TextPresentation, TemplateItems and DoNotCache, so
						// when a column holds several CellContent elements the last one wins.
						while (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.CellContent.ToString()))
						{
							// The text presentation is read from the CellContent element's
							// attributes before its start tag is consumed.
							cell.TextPresentation = this.GetTextPresentation(xmlReader);
							xmlReader.ReadStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.CellContent.ToString());
							System.Collections.Generic.List<Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.ITemplateItem> templateItems = new System.Collections.Generic.List<Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems.ITemplateItem>();
							bool doNotCache = false;
							// Any child element counts as an item. The loop ends at CellContent's
							// end tag, and each call moves the reader past one element, so the
							// loop makes progress on every pass.
							while (xmlReader.IsStartElement())
							{
								bool itemDoNotCache;
								templateItems.Add(GetTemplateItemForHeaders(xmlReader, out itemDoNotCache));
								// Flags are ORed: for a Text item followed by a SheetCounter item,
								// false then true gives true.
								doNotCache = doNotCache || itemDoNotCache;
							}
							xmlReader.ReadEndElement();
							cell.TemplateItems = templateItems;
							// The flag stored on the cell is set when any item read sets it.
							cell.DoNotCache = doNotCache;
						}
					}
					// Closes the Column element once its content has been read.
					xmlReader.ReadEndElement();
					row.Cells.Add(cell);
					// The next cell starts after this one: with cellStartsAt 10 and widths 20 and
					// 30, the cells start at 10 and 30, and a third would start at 60.
					cellStartsAtRow = cellStartsAtRow + cellWidthPercentage;
				}
				rows.Add(row);
				// Closes the Row element after all its Column children have been added to it.
				xmlReader.ReadEndElement();
			}
			return rows;
		}
		/// <summary>
		/// Reads the alignment and padding attributes of a logo-type element. It then passes the
		/// element's text content to GetCell, which builds the cell for the given tag.
		/// </summary>
		private Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.LogoCell GetLogo(System.Xml.XmlReader xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag xmlTag)
		{
			Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.HorizontalContentAlignment hAlignment = Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.HorizontalContentAlignment.Left;
			System.Enum.TryParse<Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.HorizontalContentAlignment>(xmlReader.GetAttribute(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.HorizontalAlignment.ToString()), out hAlignment);
			Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.VerticalContentAlignment vAlignment = Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.VerticalContentAlignment.Top;
			System.Enum.TryParse<Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.VerticalContentAlignment>(xmlReader.GetAttribute(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.VerticalAlignment.ToString()), out vAlignment);
			// Paddings default to 0 when the attributes are missing.
			double horizontalPadding = this.GetNumericAttribute(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.HorizontalPadding, 0.0d);
			double verticalPadding = this.GetNumericAttribute(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.VerticalPadding, 0.0d);
			// The tag name is checked here, so a Logo element cannot be read with the
			// ProjectOfficeLogo tag and the reverse.
			xmlReader.ReadStartElement(xmlTag.ToString());
			string xmlMessage = xmlReader.ReadString();
			xmlReader.ReadEndElement();
			return GetCell(xmlTag, xmlMessage, hAlignment, vAlignment, horizontalPadding, verticalPadding);
		}
		private Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.LogoCell GetCell(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag xmlTag, string xmlMessage, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.HorizontalContentAlignment hAlignment, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.VerticalContentAlignment vAlignment, double horizontalPadding, double verticalPadding)
		{
			Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.LogoCell image = null;
			// The tag decides the cell type and the message is passed to its constructor. Any tag
			// other than the two logo tags throws ArgumentException before properties are set.
			switch (xmlTag)
			{
				case Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Logo:
					{
						image = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.StaticImageCell(xmlMessage);
						break;
					}
				case Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.ProjectOfficeLogo:
					{
						image = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.ProjectOfficeLogoCell(xmlMessage);
						break;
					}
				default:
					{
						throw new System.ArgumentException(string.Format("Unknown Xml Tag for creating a logo cell: {0}", xmlTag));
					}
			}
			// Alignment and padding are set the same way for both logo types.
			image.HorizontalCellAlignment = hAlignment;
			image.VerticalCellAlignment = vAlignment;
			image.HorizontalPadding = horizontalPadding;
			image.VerticalPadding = verticalPadding;
			return image;
		}
		/// <summary>
		/// This overload reads the element as a plain Logo.
		/// </summary>
		private Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.LogoCell GetLogo(System.Xml.XmlReader xmlReader)
		{
			return GetLogo(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Logo);
		}
		private Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.PointVectorCell GetPointVectorCell(System.Xml.XmlReader xmlReader)
		{
			Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.HorizontalContentAlignment hAlignment = Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.HorizontalContentAlignment.Left;
			System.Enum.TryParse<Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.HorizontalContentAlignment>(xmlReader.GetAttribute(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.HorizontalAlignment.ToString()), out hAlignment);
			// Paddings default to 0. No vertical alignment is read for point vector cells.
			double horizontalPadding = this.GetNumericAttribute(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.HorizontalPadding, 0.0d);
			double verticalPadding = this.GetNumericAttribute(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.VerticalPadding, 0.0d);
			// The scale is read from the PointVector element's attributes before its start tag is
			// consumed.
			Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers.ScalingParameter scale = this.GetScale(xmlReader);
			xmlReader.ReadStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.PointVector.ToString());
			// The text content of the element is the point vector key.
			string pointVectorKey = xmlReader.ReadString();
			xmlReader.ReadEndElement();
			// The key is recorded on the data reader's point vector reader as well as being given
			// to the cell.
			this._template.DataReader.PointVectorReader.PointVectorConstantKeys.Add(pointVectorKey);
			return new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.PointVectorCell(pointVectorKey) { HorizontalCellAlignment = hAlignment, HorizontalPadding = horizontalPadding, VerticalPadding = verticalPadding, Scale = scale, DataReader = this._template.DataReader };
		}
		/// <summary>
		/// A SitePlan element wraps one child, MainPlan or SitePlanLegend, and both get the padding
		/// read from the SitePlan element itself. Any other child leaves the result null.
		/// </summary>
		private Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.ISpecialCell GetSitePlan(System.Xml.XmlReader xmlReader)
		{
			Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.ISitePlanCell sitePlanCell;
			double verticalPadding = this.GetNumericAttribute(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.VerticalPadding, 0.0d);
			double horizontalPadding = this.GetNumericAttribute(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.HorizontalPadding, 0.0d);
			xmlReader.ReadStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.SitePlan.ToString());
			if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.MainPlan.ToString()))
			{
				// MainPlan is opened and closed without reading its content. The cell takes its
				// data from the template's data reader.
				xmlReader.ReadStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.MainPlan.ToString());
				sitePlanCell = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.SitePlanCell(this._template.DataReader) 
				{ 
					VerticalPadding = verticalPadding, 
					HorizontalPadding = horizontalPadding 
				};
				xmlReader.ReadEndElement();
			}
			else if (xmlReader.IsStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.SitePlanLegend.ToString()))
			{
				sitePlanCell = GetSitePlanLegend(xmlReader);
				sitePlanCell.VerticalPadding = verticalPadding;
				sitePlanCell.HorizontalPadding = horizontalPadding;
			}
			else
			{
				sitePlanCell = null;
			}
			xmlReader.ReadEndElement();
			// The cell is returned as an ISpecialCell, and a null cell stays null.
			return sitePlanCell as Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.ISpecialCell;
		}
		/// <summary>
		/// Reads a legend whose children must come in a fixed order: Header, then Image, then Text.
		/// Each ReadStartElement names its element and throws XmlException if a different one is
		/// found.
		/// </summary>
		private Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.SitePlanLegendCell GetSitePlanLegend(System.Xml.XmlReader xmlReader)
		{
			Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.SitePlanLegendCell sitePlanLegend = new Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells.SitePlanLegendCell(this._template.DataReader);
			xmlReader.ReadStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.SitePlanLegend.ToString());
			// The header text presentation comes from the Header element's attributes, so it is
			// read before the Header start tag is consumed.
			sitePlanLegend.HeaderTextPresentation = this.GetTextPresentation(xmlReader);
			xmlReader.ReadStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Header.ToString());
			sitePlanLegend.Header = xmlReader.ReadString();
			xmlReader.ReadEndElement();
			// The image width and height are attributes of the Image element. The element's
			// content is skipped.
			sitePlanLegend.ImageWidth = this.GetNumericAttribute(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.Width, 0.0d);
			sitePlanLegend.ImageHeight = this.GetNumericAttribute(xmlReader, Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTemplateAttribute.Height, 0.0d);
			xmlReader.ReadStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Image.ToString());
			xmlReader.ReadEndElement();
			// The legend item presentation comes from the Text element's attributes, and that
			// element's content is not used.
			sitePlanLegend.LegendItemTextPresentation = this.GetTextPresentation(xmlReader);
			xmlReader.ReadStartElement(Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums.XmlTag.Text.ToString());
			xmlReader.ReadEndElement();
			// This last ReadEndElement closes SitePlanLegend itself.
			xmlReader.ReadEndElement();
			return sitePlanLegend;
		}
	}
}
