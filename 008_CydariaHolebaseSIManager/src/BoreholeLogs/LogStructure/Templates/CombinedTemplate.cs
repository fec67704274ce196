/*
 * Drives a borehole log whose depth is split into sections, each served by its own sub-template
 * chosen by the section's type. SetData loads the entities into the DataReader. SortTemplates then
 * turns the switch item's range records into RangedTemplate entries: ProcessRangedTemplates sorts,
 * dedupes, closes gaps and merges them, SetTemplates attaches a template to each, and
 * CreateTransferMaps links matching columns and groups of neighbouring sections.
 * SetRangeFilterForEachTemplate gives every section its own LogMeasurableArea. GetPageCount, Reset
 * and GetTemplatesForThisPage then use those areas to step through pages, with Distance and
 * PreviousDistance holding the current page's depth window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogComparers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
    public class CombinedTemplate : ILogTemplate
    {
        /// <summary>
        /// Lookup tables keyed by string, handed to the DataReader in SetData and used again in
        /// Valid to check the data against the current configuration.
        /// </summary>
        private Dictionary<string, EntityLookup> _distinctReferences;
        private DataReader _dataReader;
        /// <summary>
        /// Ratios last passed to Reset.
        /// </summary>
        public OnePrecent _precentRatios;
        /// <summary>
        /// Sections in depth order as returned by ProcessRangedTemplates; SortTemplates sets the
        /// last one's Base to null so it stays open-ended.
        /// </summary>
        private List<RangedTemplate> _rangedTemplates;
        /// <summary>
        /// Subset picked by the latest GetTemplatesForThisPage call; null when that call found no
        /// section.
        /// </summary>
        private List<RangedTemplate> _rangedTemplatesForThisPage;
        /// <summary>
        /// Supplies the range records whose Legend values choose the sub-template for each depth
        /// section.
        /// </summary>
        private ITemplateListItem _switchTemplateItem;

        /// <summary>
        /// Set by SetRangeFilterForEachTemplate to return the page-wide area; SetTemplates passes
        /// it on when it parses a fresh template.
        /// </summary>
        public Func<LogMeasurableArea> LogSetup { get; set; }
        public Dictionary<string, EntityLookup> DistinctReferences => _distinctReferences;
        public DataReader DataReader => _dataReader;
        /// <summary>
        /// Depth reached by the paging in GetTemplatesForThisPage: the bottom of the page last
        /// returned and the top of the next one.
        /// </summary>
        public decimal Distance { get; set; }
        /// <summary>
        /// Top of the page last returned by GetTemplatesForThisPage.
        /// </summary>
        public decimal PreviousDistance { get; set; }
        public string Name { get; set; }
        public LogRange Range { get; set; }
        public List<RangedTemplate> RangedTemplates => _rangedTemplates;
        public List<RangedTemplate> RangedTemplatesForThisPage => _rangedTemplatesForThisPage;
        /// <summary>
        /// Maps a section type to its sub-template; the first section using a type takes this
        /// instance, later ones get a template parsed from ConditionsToXmlTemplates.
        /// </summary>
        public IEnumerable<KeyValuePair<string, BaseTemplate>> ConditionsToLogTemplates { get; set; }
        public IEnumerable<KeyValuePair<string, XmlDocument>> ConditionsToXmlTemplates { get; set; }
        public ITemplateListItem SwitchTemplateItem { get { return _switchTemplateItem; } set { _switchTemplateItem = value; } }
        /// <summary>
        /// Each access calls GetData again, so SortTemplates reads the records several times.
        /// </summary>
        public IEnumerable<DepthRelatedItem> SwitchItems => _switchTemplateItem.GetData();

        public CombinedTemplate(Dictionary<string, EntityLookup> distinctReferencies)
        {
            // Each combined template owns one DataReader, filled by SetData and checked by Valid.
            _dataReader = new DataReader();
            _distinctReferences = distinctReferencies;
        }

        public void SetRangeFilterForEachTemplate(LogMeasurableArea logSetup)
        {
            // Kept as a delegate so SetTemplates can hand it to TemplateReader when it builds
            // another template.
            LogSetup = () => logSetup;
            if (RangedTemplates.Count > 1)
            {
                // With several sections each gets its own LogMeasurableArea built from the page
                // area; the shallowest is limited only at its Base, since nothing lies above it.
                RangedTemplates[0].LogSetup = new LogMeasurableArea(logSetup, logSetup.TOTAL_SCALE_AREA_AVAILABLE);
                RangedTemplates[0].LogSetup.SetRangeMax(Convert.ToDouble(RangedTemplates[0].Base));

                // Middle sections get both limits through OriginalRange, e.g. a section from 10 to
                // 25 gets LogRange(10, 25).
                for (var i = 1; i < RangedTemplates.Count - 1; i++)
                {
                    RangedTemplates[i].LogSetup = new LogMeasurableArea(logSetup, logSetup.TOTAL_SCALE_AREA_AVAILABLE);
                    RangedTemplates[i].LogSetup.OriginalRange = new LogRange(Convert.ToDouble(RangedTemplates[i].Top), Convert.ToDouble(RangedTemplates[i].Base));
                }
                // The deepest section is limited only at its Top, because its Base is null and it
                // runs to the end of the data.
                RangedTemplates.Last().LogSetup = new LogMeasurableArea(logSetup, logSetup.TOTAL_SCALE_AREA_AVAILABLE);
                RangedTemplates.Last().LogSetup.SetRangeMin(Convert.ToDouble(RangedTemplates.Last().Top));
            }
            else if (RangedTemplates.Count == 1)
            {
                // A single section keeps the whole unrestricted range.
                RangedTemplates[0].LogSetup = new LogMeasurableArea(logSetup, logSetup.TOTAL_SCALE_AREA_AVAILABLE);
            }
        }

        /// <summary>
        /// Counts pages by walking down the sections: each pass finds the first section whose
        /// OriginalBase is at or below the depth covered so far, adds that section's page height
        /// and counts one page. For example, OriginalBase values 10 and 30 with a page height of 12
        /// give covered depths 12, 24 and 36, and three pages.
        /// </summary>
        public int GetPageCount()
        {
            var totalDepth = 0.0d;
            var currentPageMaxContentHeight = 0.0;
            var numPages = 0;

            var firstTemplate = RangedTemplates.FirstOrDefault();
            while (firstTemplate != null)
            {
                firstTemplate = RangedTemplates.FirstOrDefault(x => x.OriginalBase >= Convert.ToDecimal(totalDepth));
                if (firstTemplate != null)
                {
                    currentPageMaxContentHeight = firstTemplate.LogSetup.VerticalMeasureAreaInClientUnits;
                    totalDepth += currentPageMaxContentHeight;
                    numPages++;
                }
            }
            
            // Data may run deeper than the sections cover; the remainder is split into pages of
            // the height used by the last page. With content reaching 50 after 36 covered,
            // Ceiling(14 / 12) adds 2 pages for 5 in all.
            var maxDepth = RangedTemplates.Last().Template.Content.GetMaxDepth();
            if (maxDepth > totalDepth)
            {
                numPages += (int) Math.Ceiling((maxDepth - totalDepth) / currentPageMaxContentHeight);
            }

            return numPages;
        }

        /// <summary>
        /// Returns the content of the first sub-template in ConditionsToLogTemplates; the setter
        /// discards any assigned value.
        /// </summary>
        public DynamicSection Content
        {
            get
            {
                return ConditionsToLogTemplates.First().Value.Content;
            }
            set
            {
            }
        }

        public DefaultTemplateSettings DefaultTemplateSettings { get; set; }
        public double Version { get; set; }
        public bool GraphTemplate { get; set; }
        public double HeightRatio { get; set; }
        public PageMargin PageMargins { get; set; }

        /// <summary>
        /// SortTemplates either returns true or throws, so the sections and their templates exist
        /// before each one receives the entity.
        /// </summary>
        public void SetData(DynamicModel entity)
        {
            _dataReader.AddEntities(entity, _distinctReferences);
            if (SortTemplates())
            {
                foreach (var rangedTemplate in RangedTemplates)
                {
                    rangedTemplate.Template.SetData(entity);
                }
            }
            else
            {
                throw new BoreholeLogException(BoreholeLogException.ErrorType.InvalidPageCount, "Could not estimate a valid page count.");
            }
        }

        public bool Valid(out string errors)
        {
            errors = null;
            string innerErrors = null;
            // Starts from the DataReader's verdict and message; the sub-template checks below only
            // append errors and can only turn the result to false.
            var isValid = _dataReader.ValidateAgainstCurrentConfiguration(_distinctReferences, null, out errors);

            foreach (var subTemplate in ConditionsToLogTemplates)
            {
                // Only the exact Template type qualifies; any other BaseTemplate, a subclass
                // included, is rejected as a sub-template.
                if (subTemplate.Value.GetType() == typeof(Template))
                {
                    var localRes = subTemplate.Value.Valid(out innerErrors);
                    if (!string.IsNullOrEmpty(innerErrors))
                    {
                        errors += innerErrors;
                    }
                    if(!localRes)
                    {
                        isValid = localRes;
                    }
                }
                else
                {
                    isValid = false;
                    var error = string.Format("'{0}' template cannot be used as a sub-template for '{1}' location type. Only single content templates can be combined.", subTemplate.Value.Name, subTemplate.Key);
                    Log.Error(error);

                    // Each rejection is also logged, and wrapped in line breaks in the returned
                    // text.
                    errors += string.Format("{0}{1}{0}", Environment.NewLine, error);
                }
            }
            return isValid;
        }

        public double WidthRatio { get; set; }

        /// <summary>
        /// Delegates to each sub-template in ConditionsToLogTemplates; templates that SetTemplates
        /// parses from XML are not in that list.
        /// </summary>
        public void ClearSpecialCellsOnly()
        {
            foreach (var item in ConditionsToLogTemplates)
            {
                item.Value.ClearSpecialCellsOnly();
            }
        }

        /// <summary>
        /// Restarts paging from depth zero and resets each section's content against the LogSetup
        /// that SetRangeFilterForEachTemplate gave that section.
        /// </summary>
        public void Reset(OnePrecent precentRatios)
        {
            Distance = 0;
            PreviousDistance = 0;
            _precentRatios = precentRatios;
            foreach (var rangedTemplate in RangedTemplates)
            {
                rangedTemplate.Template.Content.Reset(rangedTemplate.LogSetup, precentRatios);
            }
        }

        /// <summary>
        /// Returns the sections shown on the next page and advances Distance by one page height.
        /// </summary>
        public List<RangedTemplate> GetTemplatesForThisPage()
        {
            List<RangedTemplate> templates = null;
            // The page starts in the first section whose Base lies below Distance; a null Base
            // never compares greater, so the open-ended last section is taken only through the
            // fallback below.
            var thisPageFirstTemplate = RangedTemplates.FirstOrDefault(x => x.Base > Distance);
            if(thisPageFirstTemplate == null && RangedTemplates.Count > 0)
            {
                if (!RangedTemplates.Last().Base.HasValue)
                {
                    thisPageFirstTemplate = RangedTemplates.Last();
                }
            }
            if (thisPageFirstTemplate != null)
            {
                PreviousDistance = Distance;
                // Page height comes from the starting section's area. Example: sections 0–10,
                // 10–25 and 25–open with a height of 12 move Distance from 0 to 12; the last
                // section with Top below 12 is 10–25, so the page holds the first two.
                Distance += Convert.ToDecimal(thisPageFirstTemplate.LogSetup.VerticalMeasureAreaInClientUnits);

                var thisPageLastTemplate = RangedTemplates.LastOrDefault(x => x.Top < Distance);

                templates = new List<RangedTemplate>();

                // When the page lies inside one section that section alone is returned; otherwise
                // every section between the two indexes is taken in order.
                if (thisPageFirstTemplate.Equals(thisPageLastTemplate))
                {
                    templates.Add(thisPageFirstTemplate);
                }
                else
                {
                    for (var i = RangedTemplates.IndexOf(thisPageFirstTemplate); i <= RangedTemplates.IndexOf(thisPageLastTemplate); i++)
                    {
                        templates.Add(RangedTemplates[i]);
                    }
                }
            }

            // Cached for RangedTemplatesForThisPage; null when no section remains below Distance.
            _rangedTemplatesForThisPage = templates;
            return templates;
        }

        /// <summary>
        /// Builds the section list from the switch records; it returns true or throws a
        /// BoreholeLogException naming the table or the unmatched types.
        /// </summary>
        private bool SortTemplates()
        {
            // With no records there is nothing to split the log by, so the message carries the
            // entity title from the configuration model.
            if (SwitchItems == null || SwitchItems.Count() == 0)
            {
                var entityDefinition = ServiceLocator.CPM.Model.GetEntity(SwitchTemplateItem.ReferenceObject);
                throw new BoreholeLogException(BoreholeLogException.ErrorType.MissingSectionRecords, string.Format("'{0}' table does not contain any records for selected location.", entityDefinition.Title));
            }
            // Every record must be a RangeDataItem, since both a top and a base depth are needed
            // to bound a section.
            if (SwitchItems.Any(x => x.GetType() != typeof (RangeDataItem)))
            {
                var entityDefinition = ServiceLocator.CPM.Model.GetEntity(SwitchTemplateItem.ReferenceObject);
                throw new BoreholeLogException(BoreholeLogException.ErrorType.MissingSectionRecords, string.Format("All records in '{0}' table must contain top and base depth.", entityDefinition.Title));
            }

            var rangedTemplates = new List<RangedTemplate>();
            foreach (RangeDataItem item in SwitchItems)
            {
                // The record's depths go into Top and OriginalBase and its Legend becomes the
                // section type.
                var rangedTemplate = new RangedTemplate
                {
                    Top = Convert.ToDecimal(item.TopDepth),
                    OriginalBase = Convert.ToDecimal(item.BaseDepth),
                    Type = item.Legend
                };
                rangedTemplates.Add(rangedTemplate);
            }

            // ProcessRangedTemplates sorts and edits this list in place and returns it, so
            // _rangedTemplates and rangedTemplates are the same list when SetTemplates runs.
            _rangedTemplates = ProcessRangedTemplates(rangedTemplates, ConditionsToLogTemplates, _switchTemplateItem as TemplateDepthRelatedSwitchItem);
            // The deepest section loses its Base so it covers everything below its Top.
            RangedTemplates.Last().Base = null;
            List<string> matchFailed;
            var defined = SetTemplates(rangedTemplates, out matchFailed);
            if (!defined)
            {
                throw new BoreholeLogException(BoreholeLogException.ErrorType.TemplateNotFound, string.Join(Environment.NewLine, matchFailed));
            }

            // Maps are built after templates are attached, because they compare the templates'
            // cells and groups.
            CreateTransferMaps();

            return defined;
        }

        /// <summary>
        /// Normalises the sections in a fixed order: sort, split out a spanning key entry, remove
        /// duplicates, close gaps and overlaps, resolve template keys, then merge neighbours that
        /// share a key. The shallowest section must resolve to a template, since deeper unresolved
        /// sections inherit from it.
        /// </summary>
        public static List<RangedTemplate> ProcessRangedTemplates(List<RangedTemplate> rangedTemplates, IEnumerable<KeyValuePair<string, BaseTemplate>> conditionsToLogTemplates, TemplateDepthRelatedSwitchItem switchItem)
        {
            rangedTemplates.Sort(new RangedTemplatesSort());
            
            ResolveKeyLogbookCase(rangedTemplates);
            if (rangedTemplates.Count > 1)
            {
                // The duplicate and continuity passes compare neighbours, so they run only when at
                // least two sections exist.
                RemoveDuplicateTemplates(rangedTemplates);
            }
            if (rangedTemplates.Count > 1)
            {
                MakeSureTemplatesAreContinuous(rangedTemplates);
            }

            ResolveTemplateTypes(rangedTemplates, conditionsToLogTemplates, switchItem);
            if (rangedTemplates[0].TypeUsed != null)
            {
                if (rangedTemplates.Count > 1)
                {
                    MergeTemplatesBasedOnType(rangedTemplates);
                }
            }
            else
            {
                // SectionTypeIsNotSet when the shallowest record had no Legend, otherwise
                // TemplateNotSet naming the unmatched type.
                if (rangedTemplates[0].Type == null)
                {
                    throw new BoreholeLogException(BoreholeLogException.ErrorType.SectionTypeIsNotSet, "Shalowest section's type is missing.");
                }
                throw new BoreholeLogException(BoreholeLogException.ErrorType.TemplateNotSet, string.Format("Sub template for the {0} section is not set", rangedTemplates[0].Type));
            }

            return rangedTemplates;
        }

        /// <summary>
        /// A record spanning from the smallest Top to the largest Base, with a null Base counted as
        /// deepest, can list one type per other section joined by '+'. When the part count equals
        /// the other sections, that record is removed and its parts fill, by position, the sections
        /// whose Type is null. Example: 'Soil+Rock' among three records leaves two, Soil going to
        /// the first and Rock to the second if their types were empty.
        /// </summary>
        private static void ResolveKeyLogbookCase(List<RangedTemplate> rangedTemplates)
        {
            if (rangedTemplates.Count > 1)
            {
                var min = rangedTemplates.Min(x => x.Top);
                // An open Base is counted as decimal.MaxValue for Max, then mapped back to null so
                // the search below can match that record.
                decimal? max = rangedTemplates.Max(x => x.Base ?? decimal.MaxValue);
                if (max == decimal.MaxValue)
                {
                    max = null;
                }

                var keyTemplate = rangedTemplates.FirstOrDefault(x => x.Top == min && x.Base == max);
                if (keyTemplate != null)
                {
                    if (!string.IsNullOrWhiteSpace(keyTemplate.Type))
                    {
                        var templates = keyTemplate.Type.Split(new char[] { '+' });
                        if (templates.Length == rangedTemplates.Count - 1)
                        {
                            rangedTemplates.Remove(keyTemplate);
                            for (var i = 0; i < rangedTemplates.Count; i++)
                            {
                                if (rangedTemplates[i].Type == null)
                                {
                                    rangedTemplates[i].Type = templates[i];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives each section a TypeUsed: its own Type when a sub-template has exactly that key,
        /// else the first part, split by the switch item's Splitter, that has a template. Sections
        /// with no match keep TypeUsed null for MergeTemplatesBasedOnType to fill.
        /// </summary>
        private static void ResolveTemplateTypes(List<RangedTemplate> rangedTemplates, IEnumerable<KeyValuePair<string, BaseTemplate>> conditionsToLogTemplates, TemplateDepthRelatedSwitchItem templateSwitch)
        {
            foreach (var rangedTemplate in rangedTemplates)
            {
                var conditionToTemplate = conditionsToLogTemplates.FirstOrDefault(x => x.Key.Equals(rangedTemplate.Type));
                // A miss shows as a pair whose key and value are both null.
                if (conditionToTemplate.Equals(default(KeyValuePair<string, string>)) || (conditionToTemplate.Key == null && conditionToTemplate.Value == null))
                {
                    if (templateSwitch != null && !string.IsNullOrEmpty(templateSwitch.Splitter) && rangedTemplate.Type != null && rangedTemplate.Type.Contains(templateSwitch.Splitter))
                    {
                        var subItems = rangedTemplate.Type.Split(new string[] { templateSwitch.Splitter }, StringSplitOptions.None);
                        for (var i = 0; i < subItems.Length; i++)
                        {
                            conditionToTemplate = conditionsToLogTemplates.FirstOrDefault(x => x.Key.Equals(subItems[i]));
                            if (conditionToTemplate.Key != null && conditionToTemplate.Value != null)
                            {
                                rangedTemplate.TypeUsed = conditionToTemplate.Key;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    rangedTemplate.TypeUsed = rangedTemplate.Type;
                }
            }
        }

        /// <summary>
        /// Attaches a template to each section by TypeUsed. The first section using a key gets the
        /// configured instance; any later section with that key gets one parsed from the matching
        /// XmlDocument, so sections do not share a template. Unmatched keys are collected as
        /// 'TypeUsed (Type)', the Type added only when it differs, each text once, and the method
        /// returns false.
        /// </summary>
        private bool SetTemplates(List<RangedTemplate> rangedTemplates, out List<string> matchFailed)
        {
            var defined = true;
            matchFailed = null;
            var dictionaryCheck = new HashSet<string>();
            foreach (var rangedTemplate in rangedTemplates)
            {
                var conditionToTemplate = ConditionsToLogTemplates.FirstOrDefault(x => x.Key.Equals(rangedTemplate.TypeUsed));
                if (!conditionToTemplate.Equals(default(KeyValuePair<string, string>)) && conditionToTemplate.Value != null)
                {
                    if (dictionaryCheck.Contains(conditionToTemplate.Key))
                    {
                        var xml = ConditionsToXmlTemplates.First(x => x.Key.Equals(conditionToTemplate.Key)).Value;
                        var reader = new TemplateReader();
                        rangedTemplate.Template = reader.GetTemplate(xml, conditionToTemplate.Value.Name, LogSetup);
                    }
                    else
                    {
                        rangedTemplate.Template = conditionToTemplate.Value;
                        dictionaryCheck.Add(conditionToTemplate.Key);
                    }
                }
                else
                {
                    if (matchFailed == null)
                    {
                        matchFailed = new List<string>();
                        defined = false;
                    }
                    var failed = string.Format("{0}", rangedTemplate.TypeUsed);
                    if(!string.IsNullOrWhiteSpace(rangedTemplate.Type) && rangedTemplate.Type != rangedTemplate.TypeUsed)
                    {
                        failed += string.Format(" ({0})", rangedTemplate.Type);
                    }
                    if(!matchFailed.Contains(failed))
                    {
                        matchFailed.Add(failed);
                    }
                }
            }

            return defined;
        }

        /// <summary>
        /// Only neighbouring entries are compared, so duplicates are found where the sort has put
        /// them side by side; walking backwards lets an entry be removed without skipping the next
        /// comparison. Entries match when Top is equal and both Base values are equal or both null;
        /// the later index is removed.
        /// </summary>
        private static void RemoveDuplicateTemplates(List<RangedTemplate> rangedTemplates)
        {
            for (int i = rangedTemplates.Count - 1; i > 0; i--)
            {
                if (rangedTemplates[i].Top.Equals(rangedTemplates[i - 1].Top))
                {
                    if (rangedTemplates[i].Base != null)
                    {
                        if (rangedTemplates[i - 1].Base != null)
                        {
                            if (rangedTemplates[i].Base.Equals(rangedTemplates[i - 1].Base))
                            {
                                // remove item now, because next item '(i-1)' is duplicate of current item '(i)'
                                rangedTemplates.Remove(rangedTemplates[i]);
                            }
                        }
                    }
                    else if (rangedTemplates[i].Base == null)
                    {
                        if (rangedTemplates[i - 1].Base == null)
                        {
                            // remove item now, because next item '(i-1)' is duplicate of current item '(i)'
                            rangedTemplates.Remove(rangedTemplates[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops zero-thickness sections whose Base equals their Top; open-ended ones are kept.
        /// </summary>
        private static void RemoveTemplatesWithoutRange(List<RangedTemplate> rangedTemplates)
        {
            for (int i = rangedTemplates.Count - 1; i >= 0; i--)
            {
                if (rangedTemplates[i].Base != null)
                {
                    if (rangedTemplates[i].Base.Value.Equals(rangedTemplates[i].Top))
                    {
                        // remove item now, because the base is equal to the top
                        rangedTemplates.Remove(rangedTemplates[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Makes each section start where the previous one ends. A gap widens the upper one: 0–8
        /// then 10–15 becomes 0–10 and 10–15. An overlap moves the lower one down: 0–10 then 5–12
        /// becomes 10–12, while 0–10 then 5–8 collapses to 10–10.
        /// </summary>
        private static void MakeSureTemplatesAreContinuous(List<RangedTemplate> rangedTemplates)
        {
            for (int i = 0; i < rangedTemplates.Count - 1; i++)
            {
                if (rangedTemplates[i + 1].Top != rangedTemplates[i].Base)
                {
                    if (rangedTemplates[i + 1].Top > rangedTemplates[i].Base)
                    {
                        rangedTemplates[i].Base = rangedTemplates[i + 1].Top;
                    }
                    else
                    {
                        rangedTemplates[i + 1].Top = (decimal)rangedTemplates[i].Base;
                        if (rangedTemplates[i + 1].Base != null)
                        {
                            if (rangedTemplates[i + 1].Top >= (decimal)rangedTemplates[i + 1].Base)
                            {
                                rangedTemplates[i + 1].Base = rangedTemplates[i].Base;
                            }
                        }
                    }
                }
            }

            // Adjusting can create equal or zero-thickness neighbours, such as the 10–10 case, so
            // both clean-up passes run again.
            if (rangedTemplates.Count > 1)
            {
                RemoveDuplicateTemplates(rangedTemplates);

                if (rangedTemplates.Count > 1)
                {
                    RemoveTemplatesWithoutRange(rangedTemplates);
                }
            }
        }

        /// <summary>
        /// A section without a template key inherits the one above it, passed downwards in order;
        /// then adjacent sections with the same key are merged from the bottom up, the upper one
        /// taking the lower one's Base. Example: Soil 0–5, unset 5–8, Rock 8–12 becomes Soil 0–8
        /// and Rock 8–12.
        /// </summary>
        private static void MergeTemplatesBasedOnType(List<RangedTemplate> rangedTemplates)
        {
            for (var i = 0; i < rangedTemplates.Count - 1; i++)
            {
                if (rangedTemplates[i + 1].TypeUsed == null)
                {
                    rangedTemplates[i + 1].TypeUsed = rangedTemplates[i].TypeUsed;
                }
            }
            for (var i = rangedTemplates.Count - 1; i > 0; i--)
            {
                if (rangedTemplates[i - 1].TypeUsed.Equals(rangedTemplates[i].TypeUsed))
                {
                    rangedTemplates[i - 1].Base = rangedTemplates[i].Base;
                    rangedTemplates.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// For each pair of neighbouring sections, records in the upper one which of its columns
        /// and groups correspond to ones in the lower one; groups are compared only when both
        /// contents have groups.
        /// </summary>
        private void CreateTransferMaps()
        {
            if (RangedTemplates.Count > 1)
            {
                for (int i = 0; i < RangedTemplates.Count - 1; i++)
                {
                    var thisTemplate = RangedTemplates[i];
                    var nextTemplate = RangedTemplates[i + 1];

                    CreateTransferItemsMap(thisTemplate, nextTemplate);

                    if (thisTemplate.Template.Content.Groups != null && nextTemplate.Template.Content.Groups != null)
                    {
                        CreateTransferGroupsMap(thisTemplate, nextTemplate);
                    }
                }
            }
        }

        /// <summary>
        /// A column pair is recorded as (upper index, lower index) when every template item of the
        /// lower column also appears in the upper column; a lower column with no items never
        /// matches, because fullMatch starts false. One upper column can map to several lower
        /// columns.
        /// </summary>
        private void CreateTransferItemsMap(RangedTemplate thisTemplate, RangedTemplate nextTemplate)
        {
            foreach (var thisColumn in thisTemplate.Template.Content.FlattenedContentCells)
            {
                foreach (var nextColumn in nextTemplate.Template.Content.FlattenedContentCells)
                {
                    var fullMatch = false;
                    foreach (var item in nextColumn.TemplateItems)
                    {
                        if (thisColumn.TemplateItems.Contains(item))
                        {
                            fullMatch = true;
                            continue;
                        }

                        fullMatch = false;
                        break;
                    }

                    if (fullMatch)
                    {
                        thisTemplate.TransferColumnMap.Add
                        (
                            new KeyValuePair<int, int>
                            (
                                thisTemplate.Template.Content.FlattenedContentCells.IndexOf(thisColumn),
                                nextTemplate.Template.Content.FlattenedContentCells.IndexOf(nextColumn)
                            )
                        );
                    }
                }
            }
        }

        /// <summary>
        /// Records (upper key, lower key) for every pair of groups that
        /// IsGroupedByTheSameTemplateItems accepts, called on the lower group with the upper one as
        /// argument.
        /// </summary>
        private void CreateTransferGroupsMap(RangedTemplate thisTemplate, RangedTemplate nextTemplate)
        {
            foreach (var thisGroup in thisTemplate.Template.Content.Groups)
            {
                foreach (var nextGroup in nextTemplate.Template.Content.Groups)
                {
                    if (nextGroup.Value.IsGroupedByTheSameTemplateItems(thisGroup.Value))
                    {
                        thisTemplate.TransferGroupMap.Add(new KeyValuePair<int, int>(thisGroup.Key, nextGroup.Key));
                    }
                }
            }
        }
    }
}
