/*
 * Reads the attributes of the current XML template element into presentation objects such as
 * content cells, text styles, cell borders, pens, line styles and inner grids, and into page or
 * strip size settings. It also builds whole strip and report templates from XmlTemplateDocument
 * collections. Every pen is routed through the shared _borderPenCollection, so equal pens resolve
 * to one shared PenBuilder instance. Cells that carry a Group number are registered in
 * _content.Groups as they are read. MergeStrips first parses the strip documents, then rescales
 * them to the page, and then merges them into the master content that was saved on the first
 * merge.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
  public partial class TemplateReader
  {
    /// <summary>
    /// Fills the cell from the attributes of the current element and returns where the cell ends,
    /// so the caller can pass that value as the start of the next cell; for example, a start of 10
    /// and a Width of 25 return 35.
    /// </summary>
    private double GetContentCellAttributes(XmlReader xmlReader, TemplateContentCell contentCell, double groupedCellStartsAt)
    {

      contentCell.Width = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Width);
      double endsAt = groupedCellStartsAt + contentCell.Width;

      bool value = false;
      if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.HideBorder, out value))
      {
        contentCell.HideBorder = value;
      }

      value = false;
      if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.Box, out value))
      {
        contentCell.Box = value;
      }

      // Exact is assigned first, so a missing or unparsable VerticalAlignment attribute still
      // leaves the cell with a defined alignment.
      var vAlign = DataVerticalAlignment.Exact;
      contentCell.DataVerticalAlignment = vAlign;

      var isPresent = xmlReader[XmlTemplateAttribute.VerticalAlignment.ToString()];
      if (isPresent != null && Enum.TryParse(isPresent, out vAlign))
      {
        contentCell.DataVerticalAlignment = vAlign;
      }

      string continuedText = xmlReader[XmlTemplateAttribute.ContinuedOnNextSheetText.ToString()];
      string end = xmlReader[XmlTemplateAttribute.EndOfBoreholeText.ToString()];

      // The container is created when at least one of the two texts is not blank, so a cell with
      // neither text keeps AdditionalColumnLines null unless AddLine is true.
      if (!string.IsNullOrWhiteSpace(continuedText) || !string.IsNullOrWhiteSpace(end))
      {
        contentCell.AdditionalColumnLines = new AdditionalColumnLines
        {
          ContinuedOnNextSheetText = continuedText,
          EndOfBoreholeText = end
        };
      }

      value = false;
      if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.AddLine, out value))
      {
        if (value)
        {
          // AddLine may arrive without either text, so the container is created here if it is
          // still missing; both lines are switched on together.
          if (contentCell.AdditionalColumnLines == null)
          {
            contentCell.AdditionalColumnLines = new AdditionalColumnLines();
          }
          contentCell.AdditionalColumnLines.ShowContinuedOnNextSheetLine = true;
          contentCell.AdditionalColumnLines.ShowEndOfBoreholeLine = true;
        }
      }

      bool distinctSequentialColumn = false;
      if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.DistinctSequentialRecords, out distinctSequentialColumn))
      {
        contentCell.DistinctSequentialRecords = distinctSequentialColumn;
      }

      value = false;
      if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.RepeatRecordOnNewPage, out value))
      {
        contentCell.RepeatRecordOnNewPage = value;
      }

      //Get Grouping details
      contentCell.Group = GetIntegerAttribute(xmlReader, XmlTemplateAttribute.Group);
      contentCell.GroupOrder = GetIntegerAttribute(xmlReader, XmlTemplateAttribute.GroupOrder);
      //Check if we are declaring a new width group and assigning to the group
      if (contentCell.Group > 0)
      {
        // A grouped cell with a missing or zero GroupOrder is given Int32.MaxValue, the largest
        // order value there is.
        if (contentCell.GroupOrder == 0)
        {
          contentCell.GroupOrder = Int32.MaxValue;
        }
        if (_content.Groups == null)
        {
          _content.Groups = new Dictionary<int, TemplateContentGroup>();
        }
        // Groups are created on first use, and each cell is appended in reading order together
        // with its start position and width; Cells and PositionAndWidth therefore stay
        // index-aligned.
        if (!_content.Groups.ContainsKey(contentCell.Group))
        {
          _content.Groups[contentCell.Group] = new TemplateContentGroup();
        }
        _content.Groups[contentCell.Group].Cells.Add(contentCell);
        _content.Groups[contentCell.Group].PositionAndWidth.Add(new Tuple<double, double>(groupedCellStartsAt, contentCell.Width));

        //Calculate any distinct columns to use when writing.
        if (distinctSequentialColumn)
        {
          //Set index to the last added cell in group
          _content.Groups[contentCell.Group].DistinctDataColumnIndices.Add((_content.Groups[contentCell.Group].Cells.Count) - 1);
        }
      }

      // Get the Text Presentation details so accesible by derived classes if need be.
      contentCell.TextPresentation = GetTextPresentation(xmlReader);

      // The end position comes only from the start and the Width, whether or not the cell joined a
      // group.
      return endsAt;

    }

    //This is to support Xml templates that are out in the field with partial attributes. Eventually we should deprecate this as TextPresentation is the preferred class which groups the settings together.
    private TextPresentation GetTextPresentation(XmlReader xmlReader)
    {
      // Every field here is read from the same element as the cell itself, which is why
      // VerticalAlignment is parsed both here and in GetContentCellAttributes.
      TextPresentation textPresentation = new TextPresentation();
      textPresentation.HorizontalTextPadding = GetNumericAttribute(xmlReader, XmlTemplateAttribute.HorizontalPadding);
      textPresentation.VerticalPadding = GetNumericAttribute(xmlReader, XmlTemplateAttribute.VerticalPadding);

      textPresentation.HorizontalTextAlignment = GetHorizontalTextAlignment(xmlReader, XmlTemplateAttribute.HorizontalAlignment);
      textPresentation.VerticalTextAlignment = GetVerticalContentAlignment(xmlReader, XmlTemplateAttribute.VerticalAlignment);

      string isPresent = xmlReader[XmlTemplateAttribute.FontColour.ToString()];
      textPresentation.ForegroundColour = PenBuilder.GetColourOrDefault(isPresent);

      //Get the Shrink to fit flag
      bool val = true;
      // A missing or unparsable ShrinkToFit attribute yields true, so text shrinks unless the
      // template explicitly says false.
      textPresentation.ShrinkToFit = bool.TryParse(xmlReader[XmlTemplateAttribute.ShrinkToFit.ToString()], out val) ? val : true;

      //Get the Rotate flag
      val = false;
      if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.Rotate, out val))
      {
        textPresentation.Rotate = val;
      }

      //Get the font name
      isPresent = xmlReader[XmlTemplateAttribute.FontFamily.ToString()];
      // Font settings are replaced only when their attribute exists, even as an empty string;
      // otherwise TextPresentation keeps its own defaults.
      if (isPresent != null)
      {
        textPresentation.DataFontFamily = isPresent;
      }

      //Get the font style
      isPresent = xmlReader[XmlTemplateAttribute.FontStyle.ToString()];
      if (isPresent != null)
      {
        textPresentation.CellFontStyle = isPresent;
      }
      //Get the font weight
      isPresent = xmlReader[XmlTemplateAttribute.FontWeight.ToString()];
      if (isPresent != null)
      {
        textPresentation.CellFontWeight = isPresent;
      }
      //Get the font stretch
      isPresent = xmlReader[XmlTemplateAttribute.FontStretch.ToString()];
      if (isPresent != null)
      {
        textPresentation.CellFontStretch = isPresent;
      }

      //Get the text height
      textPresentation.CellFontSize = GetNumericAttribute(xmlReader, XmlTemplateAttribute.FontSize);
      return textPresentation;

    }

    private CellBorders GetBordersPresentation(XmlReader xmlReader)
    {
      var borders = new CellBorders();

      // Colour, pattern and offset are read before the widths because GetBorderPen copies them
      // from this object into every pen it builds.
      borders.ColourString = xmlReader.GetAttribute(XmlTemplateAttribute.BorderColour.ToString());
      borders.Pattern = xmlReader.GetAttribute(XmlTemplateAttribute.Pattern.ToString());
      borders.PatternOffset = GetIntegerAttribute(xmlReader, XmlTemplateAttribute.PatternOffset);

      var borderStr = xmlReader.GetAttribute(XmlTemplateAttribute.Borders.ToString());
      if (!string.IsNullOrWhiteSpace(borderStr))
      {

        // The comma count picks the layout: one value applies to all four sides, two values fill
        // sides 2 and 3, and four values fill sides 0 to 3 in order. Any other count, such as
        // three, adds no borders at all.
        var parts = borderStr.Split(',');
        double outValue = 0;

        switch (parts.Length)
        {
          case 1:
            // A single value that does not parse, or is zero or negative, leaves every side
            // without a border.
            if (GBCultureDoubleConverter.TryParse(parts[0], out outValue) && outValue > 0)
            {
              var pen = GetBorderPen(outValue, borders);
              for (int i = 0; i < 4; i++)
              {
                borders.AddBorder(i, pen);
              }
            }
            break;
          case 2:
            for (int i = 0; i < 2; i++)
            {
              // With "0.5,1", side 2 gets a 0.5 pen and side 3 gets a 1 pen; a bad or non-positive
              // entry skips only its own side.
              if (GBCultureDoubleConverter.TryParse(parts[i], out outValue) && outValue > 0)
              {
                //These will all be the same pen as they are generalised. This split is purely for clean and dirty. If they don't like double lines, they can return to 1
                var pen = GetBorderPen(outValue, borders);
                borders.AddBorder(i + 2, pen);
              }
            }

            break;
          case 4:
            for (int i = 0; i < 4; i++)
            {
              if (GBCultureDoubleConverter.TryParse(parts[i], out outValue) && outValue > 0)
              {
                var pen = GetBorderPen(outValue, borders);
                borders.AddBorder(i, pen);
              }
            }

            break;
        }

      }

      return borders;

    }

    /// <summary>
    /// Builds a pen from the thickness and the style already on the borders object. As a side
    /// effect it also writes the thickness back, so borders.Thickness ends up holding the last
    /// thickness that was used.
    /// </summary>
    private PenBuilder GetBorderPen(double thickness, CellBorders borders)
    {
      borders.Thickness = thickness;
      PenBuilder borderPen = new PenBuilder(thickness)
      {
        ColourString = borders.ColourString,
        Pattern = borders.Pattern,
        PatternOffset = borders.PatternOffset
      };

      // Equal pens are shared: when an equal pen is already collected, the stored instance is
      // returned and the new one is discarded, so later code sees one object per distinct pen.
      if (_borderPenCollection.Contains(borderPen))
      {
        borderPen = _borderPenCollection.FirstOrDefault(x => x.Equals(borderPen));
      }
      else
      {
        _borderPenCollection.Add(borderPen);
      }

      return borderPen;
    }

    /// <summary>
    /// Returns null when Thickness is not positive; otherwise it returns a pen from the shared
    /// collection, resolved the same way GetBorderPen does it.
    /// </summary>
    private PenBuilder GetPen(XmlReader xmlReader)
    {
      var isPresent = xmlReader.GetAttribute(XmlTemplateAttribute.Colour.ToString());

      var pattern = xmlReader.GetAttribute(XmlTemplateAttribute.Pattern.ToString());
      var patternOffset = GetIntegerAttribute(xmlReader, XmlTemplateAttribute.PatternOffset);
      var thickness = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Thickness);

      PenBuilder borderPen = null;

      // The thickness check comes first, so colour and pattern attributes on an element with no
      // usable thickness produce no pen.
      if (thickness > 0)
      {
        borderPen = new PenBuilder(thickness)
        {
          ColourString = isPresent,
          Pattern = pattern,
          PatternOffset = patternOffset
        };
        if (_borderPenCollection.Contains(borderPen))
        {
          borderPen = _borderPenCollection.FirstOrDefault(x => x.Equals(borderPen));
        }
        else
        {
          _borderPenCollection.Add(borderPen);
        }
      }

      return borderPen;

    }

    /// <summary>
    /// A style exists only when a pen does, so a null result means the element defines no line.
    /// </summary>
    private LineStyle GetLineStyle(XmlReader xmlReader)
    {
      LineStyle lineStyle = null;

      var pen = GetPen(xmlReader);
      if (pen != null)
      {
        lineStyle = new LineStyle { Pen = pen };

        // Length and Width are assigned only when their attributes exist, which leaves the
        // LineStyle defaults in place otherwise.
        if (xmlReader[XmlTemplateAttribute.LineLength.ToString()] != null)
          lineStyle.Length = GetNumericAttribute(xmlReader, XmlTemplateAttribute.LineLength);

        if (xmlReader[XmlTemplateAttribute.Width.ToString()] != null)
          lineStyle.Width = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Width);
      }

      return lineStyle;
    }

    /// <summary>
    /// Reads the grid from attributes of the current element without moving the reader, unlike
    /// GetInnerGrid, which consumes its own child element.
    /// </summary>
    private InnerGridSettings GetLegacyInnerGrid(XmlReader xmlReader)
    {
      InnerGridSettings innerGrid = null;

      double value = GetNumericAttribute(xmlReader, XmlTemplateAttribute.InnerGridThickness, 0);
      string colour = xmlReader.GetAttribute(XmlTemplateAttribute.InnerGridColour.ToString());

      // A zero or negative thickness gives no grid, and the colour and AddHorizontalLines
      // attributes are then ignored.
      if (value > 0)
      {
        innerGrid = new InnerGridSettings(value, colour, ref _borderPenCollection);

        bool addLines = false;
        if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.AddHorizontalLines, out addLines))
        {
          innerGrid.AddHorizontalLines = addLines;
        }
      }
      return innerGrid;
    }

    private InnerGridSettings GetInnerGrid(XmlReader xmlReader)
    {
      InnerGridSettings innerGrid = null;
      // Does nothing and returns null unless the reader sits on an InnerBordersStyle start tag.
      if (xmlReader.IsStartElement(XmlTag.InnerBordersStyle.ToString()))
      {
        // The empty-element flag must be captured before ReadStartElement, because afterwards the
        // reader describes the next node.
        bool isEmpty = xmlReader.IsEmptyElement;
        double value = GetNumericAttribute(xmlReader, XmlTemplateAttribute.InnerGridThickness, 0);
        string colour = xmlReader.GetAttribute(XmlTemplateAttribute.InnerGridColour.ToString());

        if (value > 0)
        {
          innerGrid = new InnerGridSettings(value, colour, ref _borderPenCollection);

          bool addLines = false;
          if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.AddHorizontalLines, out addLines))
          {
            innerGrid.AddHorizontalLines = addLines;
          }
        }

        // The element is consumed even when no grid was created, so the reader always moves past
        // it. ReadEndElement is called only for a non-empty element, since a self-closing tag has
        // no end tag to read.
        xmlReader.ReadStartElement(XmlTag.InnerBordersStyle.ToString());
        if (!isEmpty)
        {
          xmlReader.ReadEndElement();
        }
      }
      return innerGrid;
    }

    /// <summary>
    /// Returns pixels per template unit at 96 dots per inch: 96 for "in", 96 / 25.4 ≈ 3.78 for
    /// "mm", and 96 / 2.54 ≈ 37.8 for "cm" or any other value, including null.
    /// </summary>
    public static double TemplateToLocalUnitsRatio(string units)
    {
      int dotPerInch = 96;
      double dotPerMilimeter = dotPerInch / 2.54;

      switch (units)
      {
        case "in":
          dotPerMilimeter = dotPerInch;
          break;
        case "mm":
          dotPerMilimeter = dotPerInch / 25.4;
          break;
        case "cm":

          break;
        // Unrecognised units fall through with the centimetre ratio already assigned above, and
        // the assumption is logged.
        default:
          Log.Information("[Borehole Logs] Units for page margins are not set. Units will be assumed as cm");
          break;
      }
      return dotPerMilimeter;
    }

    private static double GetTemplateVersionAttribute(XmlReader xmlReader)
    {
      // Returns 0 when the Version attribute is absent.
      double versionNumber = 0d;

      var attribValue = xmlReader[XmlTemplateAttribute.Version.ToString()];

      if (attribValue != null)
      {
        var success = GBCultureDoubleConverter.TryParse(attribValue, out versionNumber);
      }

      return versionNumber;
    }

    /// <summary>
    /// Reads the four page attributes from the current element and defers to the string overload,
    /// so both paths use the same rules.
    /// </summary>
    private static DefaultTemplateSettings GetDefaultTemplateSettings(XmlReader xmlReader)
    {
      string scale = xmlReader.GetAttribute(XmlTemplateAttribute.Scale.ToString());
      string orientation = xmlReader.GetAttribute(XmlTemplateAttribute.Orientation.ToString());
      string paperSize = xmlReader.GetAttribute(XmlTemplateAttribute.PaperSize.ToString());
      string unitString = xmlReader.GetAttribute(XmlTemplateAttribute.Units.ToString());

      return GetDefaultTemplateSettings(scale, orientation, paperSize, unitString);
    }

    public static DefaultTemplateSettings GetDefaultTemplateSettings(string scale, string orientation, string paperSize, string unitString)
    {
      TemplateUnit unit = TemplateUnit.Metres;

      // Returns null only when the unit does not parse and scale, orientation and paper size are
      // all blank; any one usable value produces settings.
      if (Enum.TryParse(unitString, out unit) || !string.IsNullOrWhiteSpace(scale) || !string.IsNullOrWhiteSpace(orientation) || !string.IsNullOrWhiteSpace(paperSize))
      {
        return new DefaultTemplateSettings { Scale = scale, Orientation = orientation, PaperSize = paperSize, Unit = unit };
      }

      return null;
    }

    /// <summary>
    /// Keeps the size in both the template's own units and in pixels. For example, a Width of 5 in
    /// "cm" gives 5 × 37.8 ≈ 189 pixels. Returns null unless both Width and Height are positive.
    /// </summary>
    private StripTemplateSettings GetStripTemplateSettings(XmlReader xmlReader)
    {
      var width = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Width);
      var height = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height);
      string units = xmlReader.GetAttribute(XmlTemplateAttribute.Units.ToString());

      if (width > 0 && height > 0)
      {
        double unitsToPixels = TemplateToLocalUnitsRatio(units);
        double widthInPixels = width * unitsToPixels;
        double heightInPixels = height * unitsToPixels;
        return new StripTemplateSettings { WidthInLayeoutUnits = width, HeightInLayeoutUnits = height, LayoutUnit = units, Height = heightInPixels, Width = widthInPixels };
      }

      return null;
    }

    public static void MergeStrips(BaseTemplate template, IEnumerable<XmlTemplateDocument> stripTemplateXmls, PaperSize dimensions)
    {
      List<StripTemplate> stripTemplates = GetStripTemplates(stripTemplateXmls);
      // Strips are rescaled only when page dimensions are supplied and at least one strip was
      // read.
      if (stripTemplates?.Count > 0 && dimensions != null)
      {
        UpdateDimensions(template, stripTemplates, dimensions);
      }

      var standardTemplate = template as StandardTemplate;
      var masterTemplate = standardTemplate.MasterTemplate;

      //Our first merge so set the master template up, otherwise we keep the master template content every time we merge
      if (masterTemplate == null)
      {
        masterTemplate = new MasterTemplate();
        masterTemplate.MasterTemplateContent = template.Content;
        standardTemplate.MasterTemplate = masterTemplate;
      }

      masterTemplate.StripTemplates = stripTemplates;
      // The strip list on the master is replaced, not added to, so each call merges exactly the
      // strips passed in.
      template.Content = masterTemplate.MergeStripsToTemplate(masterTemplate.MasterTemplateContent, stripTemplates);

      //If no graph is added by master, and a strip is added due to a graph inside, set the master to aware, so that the fetcher doesnt remove the graph
      if (!template.GraphTemplate)
      {
        if (stripTemplates.Any(x => x.GraphTemplate))
        {
          template.GraphTemplate = true;
        }
      }
    }

    private static void UpdateDimensions(BaseTemplate masterTemplate, List<StripTemplate> stripTemplates, PaperSize dimensions)
    {
      double headerHeightInMilimeters = 0;
      if (masterTemplate.Content != null)
      {
        // HeaderHeight is scaled as a percentage of the page height, which is converted from
        // pixels to millimetres. For example, a height of 1122.5 pixels is about 297 mm, so a
        // HeaderHeight of 10 gives about 29.7 mm.
        headerHeightInMilimeters = masterTemplate.Content.HeaderHeight * ((dimensions.Height) * (1 / TemplateReader.TemplateToLocalUnitsRatio("mm")) / 100);
      }


      foreach (StripTemplate stripTemplate in stripTemplates)
      {
        var stripTemplatePageSetting = stripTemplate.StripTemplateSettings;

        double stripTemplateWidth = stripTemplatePageSetting.Width;
        double width = stripTemplateWidth;

        // A positive width override scales the strip's pixel width through the strip's own ratio;
        // a null or zero override keeps the width from its settings.
        if (stripTemplate.OverrideWidthInMilimeters != null && stripTemplate.OverrideWidthInMilimeters > 0)
        {
          width *= stripTemplate.GetWidthOverrideRatio((double)stripTemplate.OverrideWidthInMilimeters);
        }

        var stripTemplateHeight = stripTemplatePageSetting.Height;
        double height = stripTemplateHeight;

        if (headerHeightInMilimeters > 0)
        {
          height *= stripTemplate.GetHeightOverrideRatio(headerHeightInMilimeters);
        }

        // Width and Height include the overrides, while the Fixed ratios use the unscaled strip
        // size. All four are fractions of the page, rounded to three decimals; for example, a 189
        // pixel strip on a 794 pixel page gives 0.238.
        AdjustmentRatio adjustments = new AdjustmentRatio()
        {
          Width = Math.Round(width / dimensions.Width, 3),
          Height = Math.Round(height / dimensions.Height, 3),
          FixedRatioWidth = Math.Round(stripTemplateWidth / dimensions.Width, 3),
          FixedRatioHeight = Math.Round(stripTemplateHeight / dimensions.Height, 3),
          TextHeight = 1
        };

        stripTemplate.AdjustToMasterTemplate(adjustments);
      }
    }

    /// <summary>
    /// Get the Strip templates from the the component strings
    /// </summary>
    /// <param name="stripTemplates"></param>
    /// <returns></returns>
    public static List<StripTemplate> GetStripTemplates(IEnumerable<XmlTemplateDocument> stripTemplates)
    {
      // A null or empty input returns an empty list, never null.
      List<StripTemplate> result = new List<StripTemplate>();

      if (stripTemplates != null && stripTemplates.Count() > 0)
      {
        // One reader is reused for every document, and ClearValues resets it before each parse so
        // values from the previous strip do not carry over.
        TemplateReader templateReader = new TemplateReader();

        foreach (XmlTemplateDocument stripTemplate in stripTemplates)
        {
          templateReader.ClearValues();
          StripTemplate newStripTemplate = templateReader.GetStripTemplate(stripTemplate.Document, stripTemplate.DocumentName);
          // The override width is copied after parsing, so it comes from the document wrapper
          // rather than from the XML.
          newStripTemplate.OverrideWidthInMilimeters = stripTemplate.OverrideWidth;
          result.Add(newStripTemplate);
        }
      }

      return result;
    }

    /// <summary>
    /// This will collect all of the Xml Template Documents, and populate the ReportTemplate instance with contained Borehole Templates
    /// </summary>
    /// <param name="xmlDocument"></param>
    /// <param name="templateName"></param>
    /// <param name="logSetup"></param>
    /// <param name="allTemplates"></param>
    /// <returns></returns>
    public static ReportTemplate GetReportTemplate(XmlDocument xmlDocument, string templateName, Func<LogMeasurableArea> logSetup, IEnumerable<XmlTemplateDocument> allTemplates)
    {
      Dictionary<string, EntityLookup> tablesLookup = new Dictionary<string, EntityLookup>();
      ReportTemplate reportTemplate = new ReportTemplate();

      Log.Debug("[Report Logs, Template Reader] Reading log report xml template named as '{0}'", templateName);

      // The expected layout is a ReportTemplate root, then a Name element, then zero or more
      // ReferenceTemplate elements whose text names another document. If the root tag is
      // different, nothing is read and an empty report is returned.
      XmlReader xmlReader = new XmlNodeReader(xmlDocument);
      xmlReader.Read();

      if (xmlReader.IsStartElement(XmlTag.ReportTemplate.ToString()))
      {
        xmlReader.ReadStartElement(XmlTag.ReportTemplate.ToString());

        // ReadStartElement throws an XmlException if the Name element does not follow directly.
        xmlReader.ReadStartElement(XmlTag.Name.ToString());
        reportTemplate.Name = xmlReader.ReadString();
        xmlReader.ReadEndElement();

        while (xmlReader.IsStartElement(XmlTag.ReferenceTemplate.ToString()))
        {
          xmlReader.ReadStartElement(XmlTag.ReferenceTemplate.ToString());
          string subTemplateName = xmlReader.ReadString();

          // Names are matched with string.Equals, which is case-sensitive. A name without a match,
          // or a match whose Document is null, is skipped silently.
          var subTemplate = allTemplates.FirstOrDefault(x => x.DocumentName.Equals(subTemplateName));
          if (subTemplate?.Document != null)
          {
            // Each referenced template gets a fresh reader, so per-template state such as content
            // groups and collected pens is not shared between them.
            TemplateReader reader = new TemplateReader();
            reportTemplate.Templates.Add(reader.GetTemplate(subTemplate.Document, subTemplate.DocumentName, logSetup));
          }

          xmlReader.ReadEndElement();
        }

        xmlReader.ReadEndElement();
      }

      // The reader is closed on the success path; an exception thrown above leaves this call
      // unreached.
      xmlReader.Close();

      Log.Debug("[Report Logs, Template Reader] Template object generated");

      return reportTemplate;
    }
  }
}
