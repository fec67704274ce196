/*
 * A site plan template built on BaseTemplate whose only added behaviour is cloning.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
    public class SitePlanTemplate : BaseTemplate
    {
        #region Construction
        public SitePlanTemplate(Dictionary<string, EntityLookup> distinctReferenceMap)
            : base(distinctReferenceMap)
        { }
        #endregion

        /// <summary>
        /// Only Content gets a copy through CloneTemplate; the header, footer, settings, margins,
        /// version and distinct reference map are assigned as they are.
        /// </summary>
        public SitePlanTemplate TemplateClone()
        {
            return new SitePlanTemplate(DistinctReferences)
            {
                HeightRatio = HeightRatio,
                WidthRatio = WidthRatio,
                Name = Name,
                Header = Header,
                Content = Content.CloneTemplate(),
                Footer = Footer,
                DefaultTemplateSettings = DefaultTemplateSettings,
                GraphTemplate = GraphTemplate,
                PageMargins = PageMargins,
                Version = Version
            };
        }
    }
}
