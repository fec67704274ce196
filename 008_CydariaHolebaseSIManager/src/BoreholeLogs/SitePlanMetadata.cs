/*
 * Reads a site plan template document into the sizes needed to lay out a plan. The constructor
 * reads the main plan and legend icon sizes once, in template units that are percentages of the
 * printing area, together with the default settings, margins, version and orientation.
 * SetNewPageSetup must then be called with a page before PageSetup, MainSitePlanSize and
 * LegendIconSize have values. It builds a PageSetup from the page's paper size and orientation and
 * from the template margins, then converts the stored percentages into inches. Calling it again
 * for another page replaces all three.
 */
using System;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System.Xml;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using XmlEnums = Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;


namespace Cydaria.HolebaseSI.Manager.BoreholeLogs
{
    public class SitePlanMetadata
    {
        #region Fields


        /// <summary>
        /// Main plan size as percentages of the printing area, or null if the document has no
        /// usable MainPlan element.
        /// </summary>
        private PageSettings.PaperSize _mainSitePlanInTemplateUnits;


        private PageSettings.PaperSize _legendIconSizeInTemplateUnits;


        /// <summary>
        /// Inches covered by one percent of the printing area width; Refresh recomputes it for each
        /// page.
        /// </summary>
        private double _widthOnePrecentInInches;


        private double _heightOnePrecentInInches;


        /// <summary>
        /// Margins read from the template and reused for every page passed to SetNewPageSetup.
        /// </summary>
        private PageSettings.PageMargin _pageMargin;


        private SitePlanPage _sitePlanPage;


        /// <summary>
        /// Orientation from the template defaults; Refresh uses the page's own orientation instead.
        /// </summary>
        private PageOrientation _orientation;


        private PageSettings.PageSetup _pageSetup;


        /// <summary>
        /// Main plan size in inches for the current page, null until SetNewPageSetup runs.
        /// </summary>
        private PageSettings.PaperSize _mainSitePlanSize;


        private PageSettings.PaperSize _legendIconSize;


        private DefaultTemplateSettings _defaultTemplateSettings;


        private double _version;

        #endregion
        #region Properties


        public PageOrientation Orientation
        {
            get { return _orientation; }
        }

        public PageSettings.PageSetup PageSetup
        {
            get { return _pageSetup; }
        }

        public PageSettings.PaperSize MainSitePlanSize
        {
            get { return _mainSitePlanSize; }
        }

        public PageSettings.PaperSize LegendIconSize
        {
            get { return _legendIconSize; }
        }

        public DefaultTemplateSettings DefaultTemplateSettings
        {
            get { return _defaultTemplateSettings; }
        }

        public double Version
        {
            get { return _version; }
            set { _version = value; }
        }

        #endregion

        #region Public and Constructor Methods


        /// <summary>
        /// The document must contain the element named by XmlTag.SitePlanTemplate at its root,
        /// because the attributes of that element are read directly.
        /// </summary>
        public SitePlanMetadata(XmlDocument document)
        {
            _mainSitePlanInTemplateUnits = GetMainSitePlanSize(document);

            _legendIconSizeInTemplateUnits = GetLegendImageSize(document);


            SetTemplateDefaults(document);
        }


        public void SetNewPageSetup(SitePlanPage sitePlanPage)
        {
            _sitePlanPage = sitePlanPage;

            Refresh();
        }

        #endregion

        #region Private Methods

        private void Refresh()
        {
            // This PageSetup scales the page's model paper size to pixels, so the printing area
            // used below is in pixels.
            _pageSetup = new PageSettings.PageSetup(_sitePlanPage.PaperSize, _pageMargin, _sitePlanPage.Orientation);

            // determine the width and height of 1 percentof the template in inches - this will be used to calculate
            // other dimensions in inches

            _widthOnePrecentInInches = (_pageSetup.LogPrintingArea.Width / 100.0) / LogTemplates.LogTemplateConstants.DPI_96;

            // Dividing pixels by DPI_96 gives inches: a printing area 960 pixels high gives 9.6
            // pixels per percent, or 0.1 inch.
            _heightOnePrecentInInches = (_pageSetup.LogPrintingArea.Height / 100.0) / LogTemplates.LogTemplateConstants.DPI_96;

            SetSizeInInched();
        }

        private void SetSizeInInched()
        {
            if (_mainSitePlanInTemplateUnits != null)
            {
                // With one percent of the width equal to 0.1 inch, a main plan 60 percent wide
                // measures 6 inches.
                _mainSitePlanSize = new PageSettings.PaperSize((_heightOnePrecentInInches * _mainSitePlanInTemplateUnits.Height),
                    (_widthOnePrecentInInches * _mainSitePlanInTemplateUnits.Width));
            }
            else
            {
                // A missing template size gives a null result, which callers then see through
                // MainSitePlanSize.
                _mainSitePlanSize = null;
            }

            if (_legendIconSizeInTemplateUnits != null)
            {
                _legendIconSize = new PageSettings.PaperSize((_heightOnePrecentInInches * _legendIconSizeInTemplateUnits.Height),
                    (_widthOnePrecentInInches * _legendIconSizeInTemplateUnits.Width));
            }
            else
            {
                _legendIconSize = null;
            }
        }

        private void SetTemplateDefaults(XmlDocument document)
        {
            var sitePlanNode = document.SelectSingleNode(XmlEnums.XmlTag.SitePlanTemplate.ToString());

            _defaultTemplateSettings = GetDefaultTemplateSettings(sitePlanNode);

            _pageMargin = GetPageMargins(sitePlanNode);

            _version = GetTemplateVersion(sitePlanNode);

            // Enum.TryParse is case-sensitive and, on failure, leaves the enum's default value
            // rather than Landscape. Landscape applies only when there are no settings or the
            // orientation text is blank.
            if (_defaultTemplateSettings != null && !String.IsNullOrWhiteSpace(_defaultTemplateSettings.Orientation))
                Enum.TryParse(_defaultTemplateSettings.Orientation, out _orientation);
            else _orientation = PageOrientation.Landscape;
        }

        private DefaultTemplateSettings GetDefaultTemplateSettings(XmlNode sitePlanNode)
        {
            // The Scale, Orientation and PaperSize attributes must exist, since their Value is
            // read directly; a missing Units attribute is passed as an empty string.
            return TemplateReader.GetDefaultTemplateSettings(
                sitePlanNode.Attributes[XmlEnums.XmlTemplateAttribute.Scale.ToString()].Value,
                sitePlanNode.Attributes[XmlEnums.XmlTemplateAttribute.Orientation.ToString()].Value,
                sitePlanNode.Attributes[XmlEnums.XmlTemplateAttribute.PaperSize.ToString()].Value,
                sitePlanNode.Attributes[XmlEnums.XmlTemplateAttribute.Units.ToString()] == null
                    ? string.Empty
                    : sitePlanNode.Attributes[XmlEnums.XmlTemplateAttribute.Units.ToString()].Value);
        }

        private double GetTemplateVersion(XmlNode sitePlanNode)
        {
            // version numbers were added to the site plan template xml,  but we are keeping this backwards compatible
            double? templateVersion = GetNumericAttribute(sitePlanNode, XmlEnums.XmlTemplateAttribute.Version);

            // Templates with no Version attribute, or an unparsable one, report version 0.
            return templateVersion.HasValue ? templateVersion.Value : 0;
        }

        private PageMargin GetPageMargins(XmlNode sitePlanNode)
        {
            // Margins and MarginUnits must both be present; PageMargin then parses the text and
            // leaves margins at 0 when the text cannot be used.
            return
                               new PageMargin(
                                   sitePlanNode.Attributes[XmlEnums.XmlTemplateAttribute.Margins.ToString()].Value,
                                   sitePlanNode.Attributes[XmlEnums.XmlTemplateAttribute.MarginUnits.ToString()].Value);
        }

        private PageSettings.PaperSize GetMainSitePlanSize(XmlDocument document)
        {
            PageSettings.PaperSize mainSitePlanSize;

            // Only the first MainPlan element anywhere in the document counts; its size is read
            // from its grandparent and its padding from its parent.
            var mainSitePlanNodes = document.GetElementsByTagName(XmlEnums.XmlTag.MainPlan.ToString());

            if (mainSitePlanNodes != null && mainSitePlanNodes.Count > 0)
            {
                XmlNode mainPlanContentNode = mainSitePlanNodes[0].ParentNode.ParentNode;

                mainSitePlanSize = GetSizeFromNode(mainPlanContentNode);

                if (mainSitePlanSize != null)
                {
                    XmlNode mainPlanCenterNode = mainSitePlanNodes[0].ParentNode;

                    double? verticalPadding = GetNumericAttribute(mainPlanCenterNode, XmlEnums.XmlTemplateAttribute.VerticalPadding);

                    double? horizontalPadding = GetNumericAttribute(mainPlanCenterNode, XmlEnums.XmlTemplateAttribute.HorizontalPadding);

                    if ((verticalPadding.HasValue && verticalPadding > 0) ||
                        (horizontalPadding.HasValue && horizontalPadding > 0))
                    {
                        double height = mainSitePlanSize.Height;

                        // Padding is taken off both sides only when it is positive and twice it is
                        // smaller than the size: height 80 with padding 5 gives 70, while padding
                        // 50 leaves 80.
                        if (verticalPadding.HasValue && (verticalPadding > 0 && (verticalPadding * 2) < mainSitePlanSize.Height))
                            height = height - (verticalPadding.Value * 2);

                        double width = mainSitePlanSize.Width;

                        if (horizontalPadding.HasValue && (horizontalPadding > 0 && (horizontalPadding * 2) < mainSitePlanSize.Width))
                            width = width - (horizontalPadding.Value * 2);

                        // A new instance is built because PaperSize is immutable.
                        mainSitePlanSize = new PageSettings.PaperSize(height, width);
                    }
                }
            }
            else
            {
                mainSitePlanSize = null;
            }

            return mainSitePlanSize;
        }

        private PageSettings.PaperSize GetLegendImageSize(XmlDocument document)
        {
            PageSettings.PaperSize legendImageSize;

            // The first Image element anywhere in the document sets the legend icon size for all
            // icons.
            var legendItemNodes = document.GetElementsByTagName(XmlEnums.XmlTag.Image.ToString());

            if (legendItemNodes != null && legendItemNodes.Count > 0)
            {
                XmlNode node = legendItemNodes[0];

                legendImageSize = GetSizeFromNode(node);
            }
            else
            {
                legendImageSize = null;
            }


            return legendImageSize;
        }

        /// <summary>
        /// Returns an attribute value or null if the attribute does not exist.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        private double? GetNumericAttribute(XmlNode node, XmlEnums.XmlTemplateAttribute attributeName)
        {
            double? numericAttribute = null;

            double numericValue = 0;

            // A missing attribute and an unparsable value both give null, so callers cannot tell
            // them apart.
            var nodeAttribute = node.Attributes[attributeName.ToString()];

            if (nodeAttribute != null)
            {
                // numbers are parsed independently of the regional settings
                if (Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers.GBCultureDoubleConverter.TryParse(nodeAttribute.Value, out numericValue))
                    numericAttribute = numericValue;
            }

            return numericAttribute;
        }

        private PageSettings.PaperSize GetSizeFromNode(XmlNode node)
        {
            PageSettings.PaperSize size;

            var width = GetNumericAttribute(node, XmlEnums.XmlTemplateAttribute.Width);

            var height = GetNumericAttribute(node, XmlEnums.XmlTemplateAttribute.Height);

            // Both Width and Height must parse; otherwise the whole size is null rather than
            // partly filled.
            if (width.HasValue && height.HasValue)
            {
                size = new PageSettings.PaperSize(height.Value, width.Value);
            }
            else
            {
                size = null;
            }
            return size;
        }

        #endregion
    }
}
