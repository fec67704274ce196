using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    /// <summary>
    /// A parsed style string made of parts in source order, which ToString keeps.
    /// </summary>
    public class OgrStyle
    {
        #region Construct

        /// <summary>
        /// Represents an <see cref="OgrStyle"/> that holds a collection of <see cref="OgrStylePart"/> and optionally an <see cref="OgrStyle"/> identifier.
        /// </summary>
        internal OgrStyle()
        {
            this.OgrStyleParts = new LinkedList<OgrStylePart>();
        }

        #endregion Construct

        #region Method

        /// <summary>
        /// Accepts an <see cref="IOgrStylePartVisitor"/> to invoke its corresponding 
        /// </summary>
        /// <see cref="IOgrStylePartVisitor.Visit(OgrBrushStyle)"/>
        /// <see cref="IOgrStylePartVisitor.Visit(OgrLabelStyle)"/>
        /// <see cref="IOgrStylePartVisitor.Visit(OgrPenStyle)"/>
        /// <see cref="IOgrStylePartVisitor.Visit(OgrSymbolStyle)"/>
        /// <param name="iOgrStylePartVisitor">The <see cref="IOgrStylePartVisitor"/>.</param>
        public void Accept(IOgrStylePartVisitor iOgrStylePartVisitor)
        {
            foreach (var ogrStylePart in this.OgrStyleParts)
            {
                ogrStylePart.Accept(iOgrStylePartVisitor);
            }
        }

        /// <summary>
        /// Parses the supplied value and creates a new <see cref="OgrStyle"/> instance.
        /// </summary>
        /// <param name="value">The Ogr value to parse.</param>
        /// <returns>An <see cref="OgrStyle"/> instance.</returns>
        public static OgrStyle Parse(string value)
        {
            var ogrStyle = new OgrStyle();
            ogrStyle.FromString(value);
            return ogrStyle;
        }

        private void FromString(string value)
        {
            var map = new Dictionary<string, Type>();
            // Only these four part types can be parsed. A new part type must be added here as well
            // as given a Tool attribute.
            var ogrStylePartTypes = new[] { typeof(OgrBrushStyle), typeof(OgrLabelStyle), typeof(OgrPenStyle), typeof(OgrSymbolStyle) };
            foreach (var ogrStylePartType in ogrStylePartTypes)
            {
                if (typeof(OgrStylePart).IsAssignableFrom(ogrStylePartType))
                {
                    var toolAttribute = TypeDescriptor.GetAttributes(ogrStylePartType)[typeof(ToolAttribute)] as ToolAttribute;
                    if (toolAttribute != null)
                    {
                        // Two types with the same Tool name would throw here.
                        map.Add(toolAttribute.Name, ogrStylePartType);
                    }
                }
            }
            using (var ogrStyleLexer = new OgrStyleLexer(value, map.Keys.ToArray()))
            {
                foreach (StylePart stylePart in ogrStyleLexer)
                {
                    // The lexer is given the map's keys, so every part name it yields is expected
                    // to be one of them.
                    var type = map[stylePart.Name];
                    var ogrStylePart = Activator.CreateInstance(type) as OgrStylePart;
                    ogrStylePart.FromString(stylePart.ToolParams);
                    this.OgrStyleParts.Add(ogrStylePart);
                }
            }
        }

        public override string ToString()
        {
            ICollection<string> parts = new LinkedList<string>();
            foreach (var ogrStylePart in this.OgrStyleParts)
            {
                parts.Add(ogrStylePart.ToString());
            }
            // Parts are joined with ';'. An empty style gives an empty string.
            return string.Join(";", parts);
        }

        #endregion Method

        #region Property

        public ICollection<OgrStylePart> OgrStyleParts { get; private set; }

        #endregion Property
    }
}
