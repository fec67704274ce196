using System.Globalization;
using System.Xml;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.TemplateTools
{
    public class TemplateCellSizeEditor
    {
        #region Private Variables

        private XmlDocument _xmlDoc;

        #endregion

        #region Constructor

        public TemplateCellSizeEditor()
        {
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Loads the file, writes a Height attribute on Header, Footer and Content and on every row
        /// and column beneath them, then saves over the same file.
        /// </summary>
        public void RecalculateCellSizes(string filePath)
        {
            _xmlDoc = new XmlDocument();
            _xmlDoc.Load(filePath);

            var tableSectionNodes = new string[] { "Header", "Footer" };

            foreach (string nodeName in tableSectionNodes)
            {
                // Append replaces any existing Height attribute, so running this again
                // recalculates rather than duplicates. A missing Header or Footer throws.
                XmlAttribute attribute = _xmlDoc.CreateAttribute("Height");

                XmlNode tableSectionNode = _xmlDoc.SelectSingleNode("BoreholeTemplate/" + nodeName);
                double height = UpdateRows(tableSectionNode.SelectNodes("Row"));

                // Written with the invariant culture, so the decimal separator is always a dot,
                // whatever the regional settings.
                attribute.Value = height.ToString(CultureInfo.InvariantCulture);
                tableSectionNode.Attributes.Append(attribute);

            }

            // Main Section.
            XmlAttribute mainSectionHeightAttribute = _xmlDoc.CreateAttribute("Height");
            XmlNode mainSectionNode = _xmlDoc.SelectSingleNode("BoreholeTemplate/Content");
            double mainSectionHeight = UpdateColumns(mainSectionNode.SelectNodes("Column"));

            mainSectionHeightAttribute.Value = mainSectionHeight.ToString(CultureInfo.InvariantCulture);
            mainSectionNode.Attributes.Append(mainSectionHeightAttribute);

            _xmlDoc.Save(filePath);
        }

        /// <summary>
        /// A row's height is the height of its tallest column, and the rows are summed.
        /// </summary>
        private double UpdateRows(XmlNodeList rows)
        {
            double totalHeight = 0;

            foreach (XmlNode row in rows)
            {
                var rowHeight = UpdateColumns(row.SelectNodes("Column"));
                totalHeight += rowHeight;
                XmlAttribute attribute = _xmlDoc.CreateAttribute("Height");
                attribute.Value = rowHeight.ToString(CultureInfo.InvariantCulture);
                row.Attributes.Append(attribute);
            }

            return totalHeight;
        }

        private double UpdateColumns(XmlNodeList columns)
        {
            // We need height of tallest column.
            double columnHeight = 0;

            foreach (XmlNode column in columns)
            {
                double rowHeight = 0;

                foreach (XmlNode dataCol in column.SelectNodes("DataColumn"))
                {
                    foreach (XmlNode dataColName in dataCol.SelectNodes("DataColumnName"))
                    {
                        // Each DataColumnName's row heights are added to rowHeight.
                        rowHeight += UpdateRows(dataColName.SelectNodes("Row"));
                    }
                }

                rowHeight += UpdateRows(column.SelectNodes("Row"));

                foreach (XmlNode cellContent in column.SelectNodes("CellContent"))
                {
                    // A CellContent without FontSize or Padding throws. Values are read with the
                    // invariant culture; unparsable values count as 0 because TryParse fails and
                    // leaves 0.
                    string fontHeight = cellContent.Attributes["FontSize"].InnerText;
                    string padding = cellContent.Attributes["Padding"].InnerText;

                    double height = 0;
                    double.TryParse(fontHeight, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out height);

                    double pad = 0;
                    double.TryParse(padding, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out pad);

                    rowHeight += height + pad;
                }

                if (rowHeight > columnHeight)
                {
                    columnHeight = rowHeight;
                }

                // Calculate column height.
                // Look for any unbound cell contents with fonts and paddings; add to column height.
                // Look for row heights, data column name heights; add to column height
                XmlAttribute attribute = _xmlDoc.CreateAttribute("Height");
                // Each column's own height is written here, while the return value is the maximum
                // across all columns.
                attribute.Value = rowHeight.ToString(CultureInfo.InvariantCulture);
                column.Attributes.Append(attribute);
            }

            return columnHeight;
        }

        #endregion
    }
}
