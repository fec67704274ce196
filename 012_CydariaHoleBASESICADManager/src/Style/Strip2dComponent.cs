/*
 * Maps a type name to a strip style from the configuration pack, falling back to DefaultStripStyle
 * for types not in StripStyles.
 */
using KXModels = Cydaria.HolebaseSI.Model;

using Cydaria.HolebaseSI.Manager.IOC;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public class Strip2dComponent
    {
        /// <summary>
        /// Null until assigned, in which case unknown types return null.
        /// </summary>
        KXModels.ConfigurationPack.CivilStyle.GeotechnicalStripStyle _defaultStripStyle;
        public KXModels.ConfigurationPack.CivilStyle.GeotechnicalStripStyle DefaultStripStyle { get { return _defaultStripStyle; } set { _defaultStripStyle = value; } }

        Dictionary<string, KXModels.ConfigurationPack.CivilStyle.GeotechnicalStripStyle> _stripStyles = new Dictionary<string, KXModels.ConfigurationPack.CivilStyle.GeotechnicalStripStyle>();
        public Dictionary<string, KXModels.ConfigurationPack.CivilStyle.GeotechnicalStripStyle> StripStyles { get { return _stripStyles; } set { _stripStyles = value; } }

        /// <summary>
        /// Looks the type up in StripStyles using exact matching and returns DefaultStripStyle when
        /// there is no entry; a null type throws.
        /// </summary>
        public KXModels.ConfigurationPack.CivilStyle.GeotechnicalStripStyle GetStickStyle(string type)
        {
            if (_stripStyles.ContainsKey(type))
            {
                return _stripStyles[type];
            }
            else
            {
                return _defaultStripStyle;
            }
        }
    }
}
