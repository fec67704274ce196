/*
 * Wraps a VectorSymbol whose XAML text is parsed into a frozen DrawingGroup once, at construction,
 * and later turned into a DrawingBrush. Parsing walks the XAML node stream and rejects any object
 * whose type is not a drawing type before it is created. SetViewPort builds the brush from a clone
 * of the group, optionally scaled, fits it to the given rectangle and freezes it, so the next call
 * builds it again.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Model.ConfigurationPack.VectorSymbols;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Xaml;
using System.Xml;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.VectorSymbols
{
    public class PointVector
    {
        private DrawingBrush _vectorBrush;

        public VectorSymbol Symbol { get; set; }
        public DrawingGroup DrawingGroup { get; set; }

        public DrawingBrush VectorBrush
        {
            get
            {
                return _vectorBrush;
            }
        }

        public PointVector(VectorSymbol symbol)
        {
            Symbol = symbol;
            if (symbol.XamlDrawingGroup != null)
            {
                DrawingGroup = ParseDrawingGroup(symbol.XamlDrawingGroup);
                // Freezing makes the stored group read-only, so BuildVectorBrush scales a clone
                // and never this instance. The ?. covers XAML whose root is not a DrawingGroup,
                // where ParseDrawingGroup returns null.
                DrawingGroup?.Freeze();
            }
        }

        private static DrawingGroup ParseDrawingGroup(string xaml)
        {
            using (var stringReader = new StringReader(xaml))
            using (var xmlReader = XmlReader.Create(stringReader))
            using (var xamlReader = new XamlXmlReader(xmlReader))
            using (var writer = new XamlObjectWriter(xamlReader.SchemaContext))
            {
                // Each node is checked before WriteNode, so a type that is not allowed throws
                // XamlParseException before the writer creates it; the nodes before it have
                // already been written.
                while (xamlReader.Read())
                {
                    if (xamlReader.NodeType == XamlNodeType.StartObject && !IsDrawingType(xamlReader.Type))
                    {
                        throw new XamlParseException("Type '" + xamlReader.Type + "' is not permitted in a vector symbol.");
                    }
                    writer.WriteNode(xamlReader);
                }
                return writer.Result as DrawingGroup;
            }
        }

        /// <summary>
        /// Allowed types come from the assembly of DrawingGroup, the assembly of Point, or the
        /// built-in XAML language types; a node with no resolvable CLR type is rejected.
        /// </summary>
        private static bool IsDrawingType(XamlType xamlType)
        {
            Type type = xamlType?.UnderlyingType;
            if (type == null)
            {
                return false;
            }
            Assembly assembly = type.Assembly;
            return assembly == typeof(DrawingGroup).Assembly
                || assembly == typeof(Point).Assembly
                || XamlLanguage.AllTypes.Any(t => t.UnderlyingType == type);
        }

        public void SetViewPort(Rect viewport, ScalingParameter scale = null)
        {
            // A frozen brush cannot be changed, and this method freezes the brush it finishes, so
            // every call after the first builds a fresh one and applies scale again.
            if (_vectorBrush == null || _vectorBrush.IsFrozen)
            {
                BuildVectorBrush(scale);
            }
            if (_vectorBrush != null)
            {
                _vectorBrush.Viewport = viewport;
                // Compared against the unscaled group's bounds. For example, a 10x10 viewport on
                // 20x5 bounds is too narrow and gets Uniform, which shrinks the drawing to fit,
                // while a 30x30 viewport keeps the natural size.
                if (viewport.Height < DrawingGroup.Bounds.Height || viewport.Width < DrawingGroup.Bounds.Width)
                {
                    _vectorBrush.Stretch = Stretch.Uniform;                  
                }
                else
                {
                    _vectorBrush.Stretch = Stretch.None;                   
                }
                _vectorBrush.Freeze();
            }
        }
        /// <summary>
        /// Does nothing when no drawing was parsed, leaving _vectorBrush as it was.
        /// </summary>
        public void BuildVectorBrush(ScalingParameter scale)
        {
            if (DrawingGroup != null)
            {
                DrawingGroup dgNew = DrawingGroup.Clone();
                if (scale != null && scale.IsValid())
                {
                    // set up scale drawing
                    scale.ScaleDrawingGroup(dgNew);
                }                

                _vectorBrush = new DrawingBrush(dgNew);
                _vectorBrush.Stretch = Stretch.None;
                _vectorBrush.TileMode = TileMode.None;
                _vectorBrush.ViewportUnits = BrushMappingMode.Absolute;
                // An absolute viewport equal to the drawing's own bounds shows one untiled copy at
                // its natural position until SetViewPort replaces it.
                _vectorBrush.Viewport = dgNew.Bounds;
            }
        }
    }
}
