/*
 * A general template built on BaseTemplate that adds a clone method.
 */
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
    public class Template : BaseTemplate
    {
        #region Construction
        public Template(Dictionary<string, EntityLookup> distinctReferenceMap)
            : base(distinctReferenceMap)
        { }
        #endregion

        /// <summary>
        /// Content gets its own copy through CloneTemplate; the ratios, name, header, footer,
        /// settings, graph template, margins and distinct reference map are assigned as they are.
        /// </summary>
        public Template TemplateClone()
        {
            return new Template(DistinctReferences)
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
                   };
        }
    }
}
