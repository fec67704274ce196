/*
 * Builds one borehole log out of several sub-templates, each drawn over its own depth section
 * taken from the records of a switch table. SetData loads the entities, then SortTemplates turns
 * the switch records into RangedTemplate sections and runs them through ProcessRangedTemplates
 * (sort, '+' key splitting, de-duplication, gap and overlap repair, type resolution, merging).
 * After that it gives each section a sub-template and builds maps of the columns, groups, scales
 * and tables that carry on into the next section. SetRangeFilterForEachTemplate must run next,
 * because it gives each section the LogMeasurableArea that GetPageCount, Reset and
 * GetTemplatesForThisPage read. Paging then walks down the log by moving Distance forward one page
 * height at a time.
 */
namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Cydaria.HolebaseSI.Manager.BoreholeLogs.DynamicText;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogComparers;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;
    using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
    using Cydaria.HolebaseSI.Manager.Common.Logging;
    using Cydaria.HolebaseSI.Manager.IOC;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
    using Cydaria.HolebaseSI.Model.Dynamic;

    using LumenWorks.Framework.IO.Csv;

    public class StandardCombinedTemplate : ILogTemplate
    {
        /// <summary>
        /// Lookup passed in through the constructor and handed to the data reader when entities are
        /// added and when they are validated.
        /// </summary>
        private Dictionary<string, EntityLookup> _distinctReferences;

        /// <summary>
        /// Created in the constructor and filled with entities by SetData.
        /// </summary>
        private DataReader _dataReader;

        /// <summary>
        /// Stored by Reset and passed on to every section's template when its dynamic content is
        /// reset.
        /// </summary>
        public OnePrecent _precentRatios;

        // Calculated
        private List<RangedTemplate> _rangedTemplates;

        /// <summary>
        /// Sections that overlap the current page, as last worked out by GetTemplatesForThisPage.
        /// It is null before the first call and null when no section is left.
        /// </summary>
        private List<RangedTemplate> _rangedTemplatesForThisPage;

        /// <summary>
        /// Switch item whose records (from GetData) decide which sub-template covers which depth
        /// section.
        /// </summary>
        private ITemplateListItem _switchTemplateItem;

        private PageMargin _pageMargins;

        public PaperSize PaperSizeForMasterTemplate { get; set; }

        /// <summary>
        /// Set by SetRangeFilterForEachTemplate to a closure that returns the area it was given. It
        /// is also handed to TemplateReader when SetTemplates loads a sub-template a second time.
        /// </summary>
        public Func<LogMeasurableArea> LogSetup { get; set; }

        public Dictionary<string, EntityLookup> DistinctReferences
        {
            get
            {
                return this._distinctReferences;
            }
        }

        public DataReader DataReader
        {
            get
            {
                return this._dataReader;
            }
        }

        /// <summary>
        /// Depth reached by paging, in client units. GetTemplatesForThisPage moves it forward by
        /// one page height and Reset sets it back to zero.
        /// </summary>
        public decimal Distance { get; set; }

        /// <summary>
        /// Value of Distance before the latest move, so the current page spans PreviousDistance to
        /// Distance.
        /// </summary>
        public decimal PreviousDistance { get; set; }

        public string Name { get; set; }

        public LogRange Range { get; set; }

        public List<RangedTemplate> RangedTemplates
        {
            get
            {
                return this._rangedTemplates;
            }
        }

        public List<RangedTemplate> RangedTemplatesForThisPage
        {
            get
            {
                return this._rangedTemplatesForThisPage;
            }
        }

        /// <summary>
        /// Sub-templates keyed by section type. SetTemplates looks sections up by TypeUsed, and
        /// Content reads the first entry.
        /// </summary>
        public IEnumerable<KeyValuePair<string, BaseTemplate>> ConditionsToLogTemplates { get; set; }

        /// <summary>
        /// Uses the same keys as ConditionsToLogTemplates. SetTemplates calls First on it with a
        /// matched key, so a matched key with no entry here throws InvalidOperationException.
        /// </summary>
        public List<KeyValuePair<string, XmlTemplateDocuments>> ConditionsToXmlTemplates { get; set; }

        public ITemplateListItem SwitchTemplateItem
        {
            get
            {
                return this._switchTemplateItem;
            }
            set
            {
                this._switchTemplateItem = value;
            }
        }

        /// <summary>
        /// Every read calls GetData on the switch item again, so SortTemplates fetches the records
        /// anew each time it touches this property.
        /// </summary>
        public IEnumerable<DepthRelatedItem> SwitchItems
        {
            get
            {
                return this._switchTemplateItem.GetData();
            }
        }

        public StandardCombinedTemplate(Dictionary<string, EntityLookup> distinctReferencies)
        {
            this._dataReader = new DataReader();
            this._distinctReferences = distinctReferencies;
        }

        /// <summary>
        /// True when any XML template set names a strip set. SetTemplates checks it to decide
        /// whether strips are merged into each section's template.
        /// </summary>
        public bool HasDynamicArea()
        {
            return this.ConditionsToXmlTemplates.Any(x => !string.IsNullOrWhiteSpace(x.Value.StripSetName));
        }

        /// <summary>
        /// Uses the first section that has dynamic text as the result. Later sections only fill
        /// keys whose value in the result is still empty, so shallower sections win. Example: first
        /// has A="x", B="" and second has A="z", B="y", which gives A="x", B="y". Returns null when
        /// no section has dynamic text.
        /// </summary>
        public DynamicTextComponent GetDynamicText()
        {
            DynamicTextComponent returns = null;
            foreach (var c in RangedTemplates)
            {
                if (c != null && c.Template.DataReader != null && c.Template.DataReader.DynamicText != null)
                {

                    if (returns == null)
                    {
                        returns = c.Template.DataReader.DynamicText;
                    }
                    else
                    {
                        foreach (var item in c.Template.DataReader.DynamicText.GetDynamicTextElements())
                        {
                            if (returns.GetDynamicText(item.Key) == string.Empty)
                            {
                                returns.SetDynamicText(item.Key, item.Value);
                            }
                        }
                    }
                }
            }
            return returns;
        }

        /// <summary>
        /// Writes values back into each section's dynamic text, but only for keys that section
        /// already has. Keys in the given component that a section lacks are not added to it.
        /// </summary>
        public void SetDynamicText(DynamicTextComponent dynamicTextComponent)
        {
            Dictionary<string, string> dic = dynamicTextComponent.GetDynamicTextElements();
            foreach (var c in RangedTemplates)
            {
                if (c != null && c.Template.DataReader != null && c.Template.DataReader.DynamicText != null)
                {
                    // The keys are copied with ToList so the loop does not enumerate a collection
                    // that setting a value may change.
                    foreach (var itemKey in c.Template.DataReader.DynamicText.GetDynamicTextElements().Keys.ToList())
                    {
                        if (dic.ContainsKey(itemKey))
                        {
                            c.Template.DataReader.DynamicText.SetDynamicText(itemKey, dic[itemKey]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives each section its own LogMeasurableArea built from the shared setup. The first
        /// section is capped at its Base, middle sections are limited to Top..Base, and the last
        /// section only gets a minimum at its Top, because its Base is null after SortTemplates.
        /// Example: sections 0–5, 5–12 and 12–open give max 5, range 5..12 and min 12. A single
        /// section gets the full area with no limit. This needs SetData to have built
        /// RangedTemplates first.
        /// </summary>
        public void SetRangeFilterForEachTemplate(LogMeasurableArea logSetup)
        {
            this.LogSetup = () => logSetup;

            if (this.RangedTemplates.Count > 1)
            {
                this.RangedTemplates[0].LogSetup = new LogMeasurableArea(logSetup, logSetup.TOTAL_SCALE_AREA_AVAILABLE);
                this.RangedTemplates[0].LogSetup.SetRangeMax(Convert.ToDouble(this.RangedTemplates[0].Base));
                for (int i = 1; i < this.RangedTemplates.Count - 1; i++)
                {
                    this.RangedTemplates[i].LogSetup = new LogMeasurableArea(logSetup, logSetup.TOTAL_SCALE_AREA_AVAILABLE);
                    this.RangedTemplates[i].LogSetup.OriginalRange = new LogRange(Convert.ToDouble(this.RangedTemplates[i].Top), Convert.ToDouble(this.RangedTemplates[i].Base));
                }

                this.RangedTemplates.Last().LogSetup = new LogMeasurableArea(logSetup, logSetup.TOTAL_SCALE_AREA_AVAILABLE);
                this.RangedTemplates.Last().LogSetup.SetRangeMin(Convert.ToDouble(this.RangedTemplates.Last().Top));
            }
            else if (this.RangedTemplates.Count == 1)
            {
                this.RangedTemplates[0].LogSetup = new LogMeasurableArea(logSetup, logSetup.TOTAL_SCALE_AREA_AVAILABLE);
            }
        }

        /// <summary>
        /// Counts pages the same way paging moves. Each step picks the first section whose
        /// OriginalBase is deeper than the depth reached so far and adds that section's page
        /// height, until no section qualifies. Example: OriginalBase values 10 and 30 with heights
        /// 8 and 12 give depths 8, 16, 28 and 40, which is 4 pages. If the content of the last
        /// section goes down to 55, then ceil((55−40)/12)=2 more pages are added, for 6 in total.
        /// </summary>
        public int GetPageCount()
        {
            double prevMaxDepth = 0;
            double thisVerticalMeasureArea = 0;
            int pages = 0;

            RangedTemplate rangedTemplate = this.RangedTemplates.FirstOrDefault();

            while (rangedTemplate != null)
            {
                rangedTemplate = this.RangedTemplates
                    .FirstOrDefault(x => x.OriginalBase > Convert.ToDecimal(prevMaxDepth));

                if (rangedTemplate != null)
                {
                    thisVerticalMeasureArea = rangedTemplate.LogSetup.VerticalMeasureAreaInClientUnits;
                    prevMaxDepth += thisVerticalMeasureArea;
                    pages++;
                }
            }

            // Last() throws InvalidOperationException when there are no sections. Any extra pages
            // use the height of the last section found by the loop.
            double maxDepth = this.RangedTemplates.Last().Template.Content.GetMaxDepth();
            if (maxDepth > prevMaxDepth)
            {
                pages += (int)Math.Ceiling((maxDepth - prevMaxDepth) / thisVerticalMeasureArea);
            }

            return pages;
        }

        /// <summary>
        /// Falls back to 90 degrees, a ratio of 1 and no ground level. The first section whose
        /// content has a ground level supplies all three values, and later sections are ignored.
        /// </summary>
        public double? GetGroundLevel(out double inclination, out double inclinationRatio)
        {
            inclination = 90;
            inclinationRatio = 1;
            double? groundLevelDepth = null;

            if (this.RangedTemplates != null && this.RangedTemplates.Count > 0)
            {
                foreach (RangedTemplate c in this.RangedTemplates)
                {
                    if (c != null && c.Template.Content != null && c.Template.Content.GroundLevel != null)
                    {
                        inclinationRatio = c.Template.Content.GetInclinationRatio(out inclination);
                        groundLevelDepth = c.Template.Content.GroundLevel.TopDepth;
                        break;
                    }
                }
            }

            return groundLevelDepth;
        }

        /// <summary>
        /// Returns the content of the first sub-template and throws when there is none. Setting
        /// this property is rejected with NotSupportedException.
        /// </summary>
        public DynamicSection Content
        {
            get
            {
                return this.ConditionsToLogTemplates.First().Value.Content;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public DefaultTemplateSettings DefaultTemplateSettings { get; set; }

        public double Version { get; set; }

        public bool GraphTemplate { get; set; }

        public double HeightRatio { get; set; }

        public PageMargin PageMargins
        {
            get
            {
                return this._pageMargins;
            }
            set
            {
                this._pageMargins = value;
            }
        }

        /// <summary>
        /// Entities are first added to this combined reader, then the sections are built and given
        /// their sub-templates. Each section's template then receives the same entity.
        /// SortTemplates throws on every failure, so the sections exist before the loop runs.
        /// </summary>
        public void SetData(DynamicModel entity)
        {
            this._dataReader.AddEntities(entity, this._distinctReferences);

            if (this.SortTemplates())
            {
                foreach (RangedTemplate it in this.RangedTemplates)
                {
                    it.Template.SetData(entity);
                }
            }
            else
            {
                throw new BoreholeLogException(BoreholeLogException.ErrorType.InvalidPageCount, "Could not estimate a valid page count.");
            }
        }

        /// <summary>
        /// The result starts from the data reader's check and turns false when any sub-template
        /// fails. Error text from every sub-template is appended in turn, and += treats a null
        /// errors string as empty.
        /// </summary>
        public bool Valid(out string errors)
        {
            errors = null;
            string subErrors = null;

            bool returns = this._dataReader.ValidateAgainstCurrentConfiguration(this._distinctReferences, null, out errors);

            // The check compares exact types, so a subclass of StandardTemplate is rejected like
            // any other template type.
            foreach (KeyValuePair<string, BaseTemplate> it in this.ConditionsToLogTemplates)
            {
                // Only support standard mode for now

                if (it.Value.GetType() == typeof(StandardTemplate))
                {
                    bool success = it.Value.Valid(out subErrors);
                    if (!string.IsNullOrEmpty(subErrors))
                    {
                        errors += subErrors;
                    }

                    if (!success)
                    {
                        returns = success;
                    }
                }
                else
                {
                    returns = false;
                    var result = string.Format("'{0}' template cannot be used as a sub-template for '{1}' location type. Only single content templates can be combined.", it.Value.Name, it.Key);
                    Log.Error(result);
                    // Each rejection message is wrapped in newlines so it stands apart from the
                    // other appended errors.
                    errors += string.Format("{0}{1}{0}", Environment.NewLine, result);
                }
            }

            return returns;
        }

        public double WidthRatio { get; set; }

        /// <summary>
        /// Clears special cells in the contents - this doesnt like the ContentAddedLevels or the DynamicText as they need to remain fore the next parsing step
        /// </summary>
        public void ClearSpecialCellsOnly()
        {
            foreach (KeyValuePair<string, BaseTemplate> it in this.ConditionsToLogTemplates)
            {
                it.Value.ClearSpecialCellsOnly();
            }
        }

        /// <summary>
        /// Moves paging back to the top and resets each section's dynamic content with that
        /// section's own LogSetup, so SetRangeFilterForEachTemplate must have run first.
        /// </summary>
        public void Reset(OnePrecent precentRatios)
        {
            this.Distance = 0;
            this.PreviousDistance = 0;
            this._precentRatios = precentRatios;

            foreach (RangedTemplate rangedTemplate in this.RangedTemplates)
            {
                rangedTemplate.Template.ResetDynamicContent(rangedTemplate.LogSetup, precentRatios);
            }
        }

        /// <summary>
        /// A page starts at the first section whose Base is deeper than Distance. Distance then
        /// moves forward by that section's page height, and every section from the start section
        /// through the last one whose Top lies above the new Distance is returned. Example:
        /// sections 0–5, 5–12 and 12–open with height 8 give pages [0–5, 5–12], then [5–12,
        /// 12–open], then [12–open]. Returns null when no section is found.
        /// </summary>
        public List<RangedTemplate> GetTemplatesForThisPage()
        {
            List<RangedTemplate> templatesForThisPage = null;

            // First try to get the template that is with range larger than current distance
            RangedTemplate rangedTemplate = this.RangedTemplates.FirstOrDefault(x => x.Base > this.Distance);

            // If there are no more templates with greater range - check if we are with last template with unlimited base depth
            if (rangedTemplate == null && this.RangedTemplates.Count > 0)
            {
                // The open-ended last section has a null Base, and a null Base never compares
                // greater than Distance, so this fallback is the only way that section can become
                // a page's start section.
                if (!this.RangedTemplates.Last().Base.HasValue)
                {
                    rangedTemplate = this.RangedTemplates.Last();
                }
            }

            if (rangedTemplate != null)
            {
                this.PreviousDistance = this.Distance;
                // Distance is moved forward before the end section is looked up, so the lookup
                // measures against the bottom of this page.
                this.Distance += Convert.ToDecimal(rangedTemplate.LogSetup.VerticalMeasureAreaInClientUnits);
                // The strict comparison leaves a section that starts exactly at the page bottom
                // for the next page.
                RangedTemplate lastRangedTemplate = this.RangedTemplates.LastOrDefault(x => x.Top < this.Distance);
                templatesForThisPage = new List<RangedTemplate>();
                if (rangedTemplate.Equals(lastRangedTemplate))
                {
                    templatesForThisPage.Add(rangedTemplate);
                }
                else
                {
                    // The index range includes both ends, so it takes the start section, the end
                    // section and every section between them.
                    for (int i = this.RangedTemplates.IndexOf(rangedTemplate); i <= this.RangedTemplates.IndexOf(lastRangedTemplate); i++)
                    {
                        templatesForThisPage.Add(this.RangedTemplates[i]);
                    }
                }
            }

            // Saved so RangedTemplatesForThisPage reflects the latest page.
            this._rangedTemplatesForThisPage = templatesForThisPage;
            return templatesForThisPage;
        }

        /// <summary>
        /// Needs at least one switch record, and every record must be a RangeDataItem. Each record
        /// becomes a section with its top, its base as OriginalBase and its legend as Type. The
        /// sections are then processed, the last one is made open-ended, sub-templates are assigned
        /// and transfer maps are built, in that order. Every failure throws a BoreholeLogException,
        /// so the method only ever returns true.
        /// </summary>
        private bool SortTemplates()
        {
            if (this.SwitchItems == null || this.SwitchItems.Count() == 0)
            {
                // The entity definition is read only to put its title in the error message.
                EntityDefinition referredEntity = ServiceLocator.CPM.Model.GetEntity(this.SwitchTemplateItem.ReferenceObject);
                throw new BoreholeLogException(BoreholeLogException.ErrorType.MissingSectionRecords, string.Format("'{0}' table does not contain any records for selected location.", referredEntity.Title));
            }

            if (this.SwitchItems.Any(x => x.GetType() != typeof(RangeDataItem)))
            {
                EntityDefinition referredEntity = ServiceLocator.CPM.Model.GetEntity(this.SwitchTemplateItem.ReferenceObject);
                throw new BoreholeLogException(BoreholeLogException.ErrorType.MissingSectionRecords, string.Format("All records in '{0}' table must contain top and base depth.", referredEntity.Title));
            }

            // Go through the records for this entity and match them with 
            // the configured templates
            List<RangedTemplate> rangedTemplates = new List<RangedTemplate>();
            // The cast to RangeDataItem in this foreach relies on the type check above. Without
            // that check, another item type would throw InvalidCastException here.
            foreach (RangeDataItem eachRangedDataItem in this.SwitchItems)
            {
                RangedTemplate rangedTemplate = new RangedTemplate()
                    {
                        Top = Convert.ToDecimal(eachRangedDataItem.TopDepth), OriginalBase = Convert.ToDecimal(eachRangedDataItem.BaseDepth), Type = eachRangedDataItem.Legend,
                    };

                rangedTemplates.Add(rangedTemplate);
            }

            // ProcessRangedTemplates changes the list it is given and returns that same list.
            // _rangedTemplates and rangedTemplates are therefore one list, so SetTemplates below
            // fills the sections that RangedTemplates exposes.
            this._rangedTemplates = ProcessRangedTemplates(rangedTemplates, this.ConditionsToLogTemplates, this._switchTemplateItem as TemplateDepthRelatedSwitchItem);

            // Set the base depth of the last template to infinite
            this._rangedTemplates.Last().Base = null;

            List<string> subErrors = null;
            // Unmatched section types come back as a list and are joined one per line into the
            // exception message.
            bool returns = this.SetTemplates(rangedTemplates, out subErrors);

            if (!returns)
            {
                throw new BoreholeLogException(BoreholeLogException.ErrorType.TemplateNotFound, string.Join(Environment.NewLine, subErrors));
            }

            // Transfer maps compare the contents of the assigned templates, so they can only be
            // built after SetTemplates.
            this.CreateTransferMaps();

            return returns;
        }

        /// <summary>
        /// The steps run in a fixed order: sort with RangedTemplatesSort, expand '+' keys, drop
        /// duplicates, close gaps and overlaps, resolve types, then merge. De-duplication and
        /// continuity need the sorted order because they only compare neighbouring sections. The
        /// shallowest section must end up with a TypeUsed, and the two exceptions tell apart a
        /// missing type from a type with no sub-template.
        /// </summary>
        public static List<RangedTemplate> ProcessRangedTemplates(List<RangedTemplate> rangedTemplates, IEnumerable<KeyValuePair<string, BaseTemplate>> conditionsToLogTemplates, TemplateDepthRelatedSwitchItem switchItem)
        {
            rangedTemplates.Sort(new RangedTemplatesSort());
            ResolveKeyLogbookCase(rangedTemplates);

            if (rangedTemplates.Count > 1)
            {
                RemoveDuplicateTemplates(rangedTemplates);
            }

            if (rangedTemplates.Count > 1)
            {
                MakeSureTemplatesAreContinuous(rangedTemplates);
            }

            ResolveTemplateTypes(rangedTemplates, conditionsToLogTemplates, switchItem);

            // Merging only runs when the first section resolved, because the merge fills
            // unresolved sections from the one before them.
            if (rangedTemplates[0].TypeUsed != null)
            {
                if (rangedTemplates.Count > 1)
                {
                    MergeTemplatesBasedOnType(rangedTemplates);
                }
            }
            else if (rangedTemplates[0].Type == null)
            {
                throw new BoreholeLogException(BoreholeLogException.ErrorType.SectionTypeIsNotSet, "Shallowest section's type is missing.");
            }
            else
            {
                throw new BoreholeLogException(BoreholeLogException.ErrorType.TemplateNotSet, string.Format("Sub template for the '{0}' section is not set", rangedTemplates[0].Type));
            }

            return rangedTemplates;
        }

        /// <summary>
        /// Handles a record that spans the whole log and carries a '+' joined key. If its Top is
        /// the smallest Top, its Base equals the largest Base, and the key has one piece per other
        /// record, that record is removed and the pieces go by list position to records with no
        /// Type. Example: "Clay+Rock" on 0–open together with untyped 0–4 and 4–9 gives 0–4 Clay
        /// and 4–9 Rock. A record that already has a type still uses up the piece at its index.
        /// </summary>
        private static void ResolveKeyLogbookCase(List<RangedTemplate> rangedTemplates)
        {
            if (rangedTemplates.Count > 1)
            {
                // check if there is just one record with max depth empty and if it contains a '+' key
                // then replace the empty base depth with the appropriate value from the + key
                decimal minTopDepth = rangedTemplates.Min(x => x.Top);
                // A null Base is counted as decimal.MaxValue, so any open-ended record makes the
                // largest Base null, and only an open-ended record can then match it.
                decimal? maxBaseDepth = rangedTemplates.Max(x => x.Base ?? decimal.MaxValue);
                if (maxBaseDepth == decimal.MaxValue) { maxBaseDepth = null; }

                RangedTemplate plusTemplate = rangedTemplates.FirstOrDefault(x => x.Top == minTopDepth && x.Base == maxBaseDepth);
                if (plusTemplate != null && !String.IsNullOrWhiteSpace(plusTemplate.Type))
                {
                    string[] plusTypes = plusTemplate.Type.Split('+');

                    if (plusTypes.Length == rangedTemplates.Count - 1)
                    {
                        rangedTemplates.Remove(plusTemplate);

                        for (int i = 0; i < rangedTemplates.Count; i++)
                        {
                            if (rangedTemplates[i].Type == null)
                            {
                                rangedTemplates[i].Type = plusTypes[i];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A section's type is used directly when a sub-template key equals it. Otherwise, if the
        /// switch item defines a Splitter that appears in the type, the type is split and the first
        /// piece with a sub-template is used. Example: with Splitter "/" and only "Rock"
        /// configured, "Soil/Rock" resolves to "Rock". A type that matches neither way leaves
        /// TypeUsed unchanged.
        /// </summary>
        private static void ResolveTemplateTypes(List<RangedTemplate> rangedTemplates, IEnumerable<KeyValuePair<string, BaseTemplate>> conditionsToLogTemplates, TemplateDepthRelatedSwitchItem templateSwitch)
        {
            foreach (RangedTemplate rangedTemplate in rangedTemplates)
            {
                var conditionToTemplate = conditionsToLogTemplates.FirstOrDefault(x => x.Key.Equals(rangedTemplate.Type));
                // When no key matches, FirstOrDefault returns a pair whose key and value are both
                // null, which the second test catches.
                if (conditionToTemplate.Equals(default(KeyValuePair<string, string>)) || (conditionToTemplate.Key == null && conditionToTemplate.Value == null))
                {
                    if (templateSwitch != null)
                    {
                        if (!string.IsNullOrEmpty(templateSwitch.Splitter))
                        {
                            if (rangedTemplate.Type != null && rangedTemplate.Type.Contains(templateSwitch.Splitter))
                            {
                                var subItems = rangedTemplate.Type.Split(new[] { templateSwitch.Splitter } , StringSplitOptions.None);
                                for (int i = 0; i < subItems.Length; i++)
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
                    }
                }
                else
                {
                    rangedTemplate.TypeUsed = rangedTemplate.Type;
                }
            }
        }

        /// <summary>
        /// The first section matched to a key receives the sub-template object that is already
        /// loaded. Each later section with the same key gets a new instance read from the master
        /// XML document, so sections do not share template state. Unmatched types are collected
        /// once each as "TypeUsed (Type)" when the two differ, and matchFailed stays null when
        /// every section matched.
        /// </summary>
        private bool SetTemplates(List<RangedTemplate> rangedTemplates, out List<string> matchFailed)
        {
            bool returns = true;
            matchFailed = null;

            HashSet<string> conditionMatched = new HashSet<string>();

            foreach (RangedTemplate rangedTemplate in rangedTemplates)
            {
                KeyValuePair<string, BaseTemplate> conditionToTemplate = this.ConditionsToLogTemplates.FirstOrDefault(x => x.Key.Equals(rangedTemplate.TypeUsed));
                if (!conditionToTemplate.Equals(default(KeyValuePair<string, string>)) && conditionToTemplate.Value != null)
                {
                    var xmlTemplateDocuments = this.ConditionsToXmlTemplates.First(x => x.Key.Equals(conditionToTemplate.Key)).Value;

                    if (conditionMatched.Contains(conditionToTemplate.Key))
                    {
                        // Load the template using the 'master' document and the template name from the
                        // conditionToTemplate Key
                        var document = xmlTemplateDocuments.MasterDocument.Document;
                        TemplateReader reader = new TemplateReader();
                        rangedTemplate.Template = reader.GetTemplate(document, conditionToTemplate.Value.Name, this.LogSetup);
                    }
                    else
                    {
                        // This is the first time this template was matched so use the already loaded template
                        rangedTemplate.Template = conditionToTemplate.Value;
                        conditionMatched.Add(conditionToTemplate.Key);
                    }

                    if (this.HasDynamicArea())
                    {
                        // Strips are merged into every assigned template, whether it was reused or
                        // newly read.
                        TemplateReader.MergeStrips(rangedTemplate.Template, xmlTemplateDocuments.StripDocuments, this.PaperSizeForMasterTemplate);
                    }
                }
                else
                {
                    if (matchFailed == null)
                    {
                        matchFailed = new List<string>();
                        returns = false;
                    }

                    // A null TypeUsed formats as empty, so a section whose type resolved to
                    // nothing reads as " (Gravel)" for a Type of "Gravel".
                    string typeString = string.Format("{0}", rangedTemplate.TypeUsed);
                    if (!string.IsNullOrWhiteSpace(rangedTemplate.Type) && rangedTemplate.Type != rangedTemplate.TypeUsed)
                    {
                        typeString += string.Format(" ({0})", rangedTemplate.Type);
                    }

                    if (!matchFailed.Contains(typeString))
                    {
                        matchFailed.Add(typeString);
                    }
                }
            }

            return returns;
        }

        /// <summary>
        /// Walks backwards so a removal does not shift indexes not yet visited. It removes the
        /// later of two neighbouring sections that have the same Top and the same Base, and two
        /// null Bases count as the same. Only neighbours are compared, so duplicates must already
        /// sit next to each other after sorting.
        /// </summary>
        private static void RemoveDuplicateTemplates(List<RangedTemplate> rangedTemplates)
        {
            for (int i = rangedTemplates.Count - 1; i > 0; i--)
            {
                if (rangedTemplates[i].Top.Equals(rangedTemplates[i - 1].Top))
                {
                    if (rangedTemplates[i].Base.HasValue && rangedTemplates[i - 1].Base.HasValue)
                    {
                        if (rangedTemplates[i].Base.Equals(rangedTemplates[i - 1].Base))
                        {
                            rangedTemplates.Remove(rangedTemplates[i]);
                        }
                    }
                    else if (!rangedTemplates[i].Base.HasValue && !rangedTemplates[i - 1].Base.HasValue)
                    {
                        rangedTemplates.Remove(rangedTemplates[i]);
                    }
                }
            }
        }

        // for instance two sample records from the same borehole at the same depth
        private static void RemoveTemplatesWithoutRange(List<RangedTemplate> rangedTemplates)
        {
            // Removes sections of zero thickness, where Base equals Top. Open-ended sections are
            // kept, and walking backwards keeps the indexes still to visit valid.
            for (int i = rangedTemplates.Count - 1; i >= 0; i--)
            {
                if (rangedTemplates[i].Base.HasValue && rangedTemplates[i].Base.Value.Equals(rangedTemplates[i].Top))
                {
                    rangedTemplates.Remove(rangedTemplates[i]);
                }
            }
        }

        /// <summary>
        /// Makes each section end where the next one begins. A gap extends the upper section down,
        /// so 0–5 and 7–10 become 0–7 and 7–10. An overlap pushes the next section's Top down, so
        /// 0–8 and 5–10 become 0–8 and 8–10. A section swallowed whole, such as 5–6 under 0–8,
        /// becomes 8–8 and is then removed by RemoveTemplatesWithoutRange.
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
                        // we know that top is smaller than base
                        rangedTemplates[i + 1].Top = rangedTemplates[i].Base.Value;

                        if (rangedTemplates[i + 1].Base.HasValue)
                        {
                            if (rangedTemplates[i + 1].Top >= rangedTemplates[i + 1].Base.Value)
                            {
                                rangedTemplates[i + 1].Base = rangedTemplates[i].Base;
                            }
                        }
                    }
                }
            }

            // The adjustments can create identical neighbours or zero-thickness sections, so both
            // cleanups run again here.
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
        /// The forward pass copies each unresolved TypeUsed from the section before it, so a run of
        /// unresolved sections takes the type of the resolved one above it. Since the caller
        /// ensures the first section is resolved, every TypeUsed is set afterwards. The backward
        /// pass joins neighbours of the same type by giving the upper one the lower one's Base.
        /// Example: 0–2 Clay, 2–4 none, 4–6 Rock and 6–9 Rock become 0–4 Clay and 4–9 Rock.
        /// </summary>
        private static void MergeTemplatesBasedOnType(List<RangedTemplate> rangedTemplates)
        {
            // No Type? use the type of the record before it
            for (int i = 0; i < rangedTemplates.Count - 1; i++)
            {
                if (rangedTemplates[i + 1].TypeUsed == null)
                {
                    rangedTemplates[i + 1].TypeUsed = rangedTemplates[i].TypeUsed;
                }
            }

            // Merge templates that use the same Type
            for (int i = rangedTemplates.Count - 1; i > 0; i--)
            {
                // If the types are the same - merge the templates
                if (rangedTemplates[i - 1].TypeUsed.Equals(rangedTemplates[i].TypeUsed))
                {
                    rangedTemplates[i - 1].Base = rangedTemplates[i].Base;
                    rangedTemplates.RemoveAt(i);
                }
            }
        }

        private void CreateTransferMaps()
        {
            // Every map is stored on the upper section of each neighbouring pair and describes
            // what carries on into the section below it. The group map is only built when both
            // templates define groups.
            if (this.RangedTemplates.Count > 1)
            {
                for (int i = 0; i < this.RangedTemplates.Count - 1; i++) //exclude last template, as no more work can be done, this being the last page being rendered
                {
                    RangedTemplate rangedTemplate = this.RangedTemplates[i];

                    //Get the next template
                    RangedTemplate nextTemplate = this.RangedTemplates[i + 1];

                    CreateTransferItemsMap(rangedTemplate, nextTemplate);

                    if (rangedTemplate.Template.Content.Groups != null && nextTemplate.Template.Content.Groups != null)
                    {
                        this.CreateTransferGroupsMap(rangedTemplate, nextTemplate);
                    }

                    this.CreateTransferDecorationsItemsMap(rangedTemplate, nextTemplate);

                    this.CreateTransferTablesMap(rangedTemplate, nextTemplate);
                }
            }
        }

        /// <summary>
        /// Only applies when both sections use StandardTemplate. A table that is not repeated on
        /// each sheet and has data items is paired with the first such table in the next section
        /// whose first data item refers to the same object. Each pair is recorded as (key in this
        /// section, key in next).
        /// </summary>
        private void CreateTransferTablesMap(RangedTemplate thisRangedTemplate, RangedTemplate nextRangedTemplate)
        {
            StandardTemplate template1 = thisRangedTemplate.Template as StandardTemplate;
            StandardTemplate template2 = nextRangedTemplate.Template as StandardTemplate;

            if (template1 != null && template1.TableSections != null && template2 != null && template2.TableSections != null)
            {
                foreach (var tableSection in template1.TableSections)
                {
                    if (!tableSection.Value.RepeatDataOnEachSheet && tableSection.Value.TableTypeDataItems != null && tableSection.Value.TableTypeDataItems.Count > 0)
                    {
                        foreach (var tableSection2 in template2.TableSections)
                        {
                            if (!tableSection2.Value.RepeatDataOnEachSheet && tableSection2.Value.TableTypeDataItems != null && tableSection2.Value.TableTypeDataItems.Count > 0)
                            {
                                if (tableSection2.Value.TableTypeDataItems.FirstOrDefault().TableTypeDataItem.ReferenceObject.Equals(tableSection.Value.TableTypeDataItems.FirstOrDefault().TableTypeDataItem.ReferenceObject))
                                {
                                    thisRangedTemplate.TransferTableMap.Add(new KeyValuePair<int, int>(tableSection.Key, tableSection2.Key));
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records every pair of equal custom vertical scales between cells of the two sections.
        /// Each entry maps (cell index, scale index) in this section to (cell index, scale index)
        /// in the next.
        /// </summary>
        private void CreateTransferDecorationsItemsMap(RangedTemplate thisTemplate, RangedTemplate nextTemplate)
        {
            foreach (TemplateContentCell cellInTemplate1 in thisTemplate.Template.Content.FlattenedContentCells)
            {
                if (cellInTemplate1.CustomVerticalScales != null && cellInTemplate1.CustomVerticalScales.Count > 0)
                {
                    foreach (TemplateContentCell cellInTemplate2 in nextTemplate.Template.Content.FlattenedContentCells)
                    {
                        if (cellInTemplate2.CustomVerticalScales!=null && cellInTemplate2.CustomVerticalScales.Count > 0)
                        {
                            foreach (var decorationInTemplate1 in cellInTemplate1.CustomVerticalScales)
                            {
                                foreach (var decorationInTemplate2 in cellInTemplate2.CustomVerticalScales)
                                {
                                    if (decorationInTemplate1.Equals((decorationInTemplate2)))
                                    {
                                        thisTemplate.TransferDecorationsMap.Add(new KeyValuePair<Tuple<int, int>,Tuple<int, int>>(
                                            new Tuple<int,int>(thisTemplate.Template.Content.FlattenedContentCells.IndexOf(cellInTemplate1), cellInTemplate1.CustomVerticalScales.IndexOf(decorationInTemplate1)),
                                            new Tuple<int,int>(nextTemplate.Template.Content.FlattenedContentCells.IndexOf(cellInTemplate2), cellInTemplate2.CustomVerticalScales.IndexOf(decorationInTemplate2))
                                           ));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A cell in the next section matches when all of its template items are also in this
        /// section's cell, and this cell may hold extra items. Example: this cell {Depth, Legend,
        /// Description} matches next cells {Legend, Description} but not {Legend, Sample}. One cell
        /// can map to several next cells, and each matched cell is flagged.
        /// </summary>
        private void CreateTransferItemsMap(RangedTemplate thisTemplate, RangedTemplate nextTemplate)
        {
            foreach (TemplateContentCell cellInTemplate1 in thisTemplate.Template.Content.FlattenedContentCells)
            {
                if (cellInTemplate1.TemplateItems != null && cellInTemplate1.TemplateItems.Count > 0)
                {
                    foreach (TemplateContentCell cellInTemplate2 in nextTemplate.Template.Content.FlattenedContentCells)
                    {
                        if (cellInTemplate2.TemplateItems != null && cellInTemplate2.TemplateItems.Count > 0)
                        {
                            bool itemsMatch = false;
                            foreach (var prevEntityCell1Item in cellInTemplate2.TemplateItems)
                            {
                                if (cellInTemplate1.TemplateItems.Contains(prevEntityCell1Item))
                                {
                                    itemsMatch = true;
                                }
                                else
                                {
                                    itemsMatch = false;
                                    break;
                                }
                            }

                            if (itemsMatch)
                            {
                                thisTemplate.TransferColumnMap.Add(new KeyValuePair<int, int>(thisTemplate.Template.Content.FlattenedContentCells.IndexOf(cellInTemplate1), nextTemplate.Template.Content.FlattenedContentCells.IndexOf(cellInTemplate2)));
                                cellInTemplate1.HasMatchingColumnInNextCombinedTemplate = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records every pair of groups that IsGroupedByTheSameTemplateItems accepts, and flags the
        /// upper group as continuing in the next section.
        /// </summary>
        private void CreateTransferGroupsMap(RangedTemplate thisTemplate, RangedTemplate nextTemplate)
        {
            foreach (KeyValuePair<int, TemplateContentGroup> group1 in thisTemplate.Template.Content.Groups)
            {
                foreach (KeyValuePair<int, TemplateContentGroup> group2 in nextTemplate.Template.Content.Groups)
                {
                    if (group2.Value.IsGroupedByTheSameTemplateItems(group1.Value))
                    {
                        thisTemplate.TransferGroupMap.Add(new KeyValuePair<int, int>(group1.Key, group2.Key));
                        group1.Value.HasMatchingColumnInNextCombinedTemplate = true;
                    }
                }
            }
        }
    }
}
