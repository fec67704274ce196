/*
 * A legend block made of shared layout settings and a list of fixed legend entries. It can be
 * cloned, and it can be rescaled by passing the ratio down to the settings and to each entry.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend
{
    public class LegendKey
    {
        private LegendSettings _settings;

        public LegendSettings Settings
        {
            get => _settings;
            set => _settings = value;
        }

        private List<IFixedLegend> _legendItems = new List<IFixedLegend>();
        public List<IFixedLegend> LegendItems
        {
            get => _legendItems;
            set => _legendItems = value; 
        }

        public LegendKey LegendClone()
        {
            // Settings is shared with the copy, not cloned. Adjusting the clone therefore also
            // rescales this key's settings, while each entry is cloned on its own.
            LegendKey key = new LegendKey {Settings = _settings};
            List<IFixedLegend> list = new List<IFixedLegend>(_legendItems.Count);
            list.AddRange(_legendItems.Select(item => item.LegendClone()));
            key.LegendItems = list;
            return key;
        }

        internal void Adjust(TemplateItems.AdjustmentRatio ratio)
        {
            // A null Settings is skipped, but every entry is adjusted regardless.
            if (Settings != null)
            {
                Settings.Adjust(ratio);
            }

            foreach (var fixedLegend in _legendItems)
            {
                fixedLegend.Adjust(ratio);
            }
        }
    }
}
