/*
 * Base for OGR style tools that reads and writes "TOOL(key:value,...)" text through reflection.
 * The first instance of each subclass scans its properties once. It caches, under the Tool
 * attribute's name, a map from each Param key to its property. FromString then fills properties
 * from lexed name/value pairs, and ToString prints the set ones back. Subclasses need a Tool
 * attribute and IParamValue-typed properties with public parameterless constructors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    public abstract class OgrStylePart : IStylePart
    {
        #region Static Method

        static OgrStylePart()
        {
            PARAMS = new Dictionary<string, Dictionary<string, PropertyDescriptor>>();
        }

        #endregion Static Method

        #region Method

        /// <summary>
        /// Registration happens here, so PARAMS holds a tool only once one of its instances exists;
        /// FromString and ToString run on an instance and so always find it.
        /// </summary>
        protected internal OgrStylePart()
        {
            var toolName = GetTool();
            if (!PARAMS.ContainsKey(toolName))
            {
                var toolParams = new Dictionary<string, PropertyDescriptor>();
                PARAMS.Add(toolName, toolParams);
                var propertyDescriptorCollection = TypeDescriptor.GetProperties(this);
                foreach (var propertyDescriptor in propertyDescriptorCollection.OfType<PropertyDescriptor>())
                {
                    // Properties of any other type are left out of the map, even with a Param
                    // attribute.
                    if (typeof(IParamValue).IsAssignableFrom(propertyDescriptor.PropertyType))
                    {
                        var paramAttribute = propertyDescriptor.Attributes[typeof(ParamAttribute)] as ParamAttribute;
                        if (paramAttribute != null)
                        {
                            // Two properties with the same Param key on one tool would make
                            // Dictionary.Add throw ArgumentException.
                            toolParams.Add(paramAttribute.Name, propertyDescriptor);
                        }
                    }
                }
            }
        }

        public void FromString(IEnumerable<ToolParam> toolParams)
        {
            var toolName = GetTool();
            var toolParamDescriptors = PARAMS[toolName];
            // Keys missing from the map are ignored. A key given twice keeps the later value,
            // because each one builds a new value object that overwrites the property.
            foreach (var toolParam in toolParams)
            {
                PropertyDescriptor propertyDescriptor;
                if (toolParamDescriptors.TryGetValue(toolParam.Name, out propertyDescriptor))
                {
                    // Instantiates the property's declared type; key "c" on a PEN part creates an
                    // OgrColour, whose FromString parses "#FF0000".
                    var ogrValue = Activator.CreateInstance(propertyDescriptor.PropertyType) as IParamValue;
                    ogrValue.FromString(toolParam.Value);
                    propertyDescriptor.SetValue(this, ogrValue);
                }
            }
        }

        private string GetTool()
        {
            // Null when the subclass lacks a Tool attribute, and reading Name then throws
            // NullReferenceException.
            var toolAttribute = TypeDescriptor.GetAttributes(this)[typeof(ToolAttribute)] as ToolAttribute;
            return toolAttribute.Name;
        }

        public abstract void Accept(IOgrStylePartVisitor iOgrStylePartVisitor);

        public override string ToString()
        {
            string stylePart = null;
            ICollection<string> stringBuilderValues = new LinkedList<string>();
            var toolName = GetTool();
            var toolParamDescriptors = PARAMS[toolName];
            foreach (var entry in toolParamDescriptors)
            {
                var propertyDescriptor = entry.Value;
                var paramAttribute = propertyDescriptor.Attributes[typeof(ParamAttribute)] as ParamAttribute;
                var value = propertyDescriptor.GetValue(this);
                // Unset properties are omitted, so a freshly parsed part prints only the keys it
                // read.
                if (value != null)
                {
                    // Each entry is the key and the value's ToString. A PEN with colour #FF0000
                    // and priority 2 prints as "PEN(c:#FF0000FF,l:2)", in the cached map's order,
                    // and a part with nothing set prints "PEN()".
                    stringBuilderValues.Add(string.Format(CultureInfo.InvariantCulture, "{0}:{1}", paramAttribute.Name, value));
                }
            }

            var stringBuilder = new StringBuilder();
            stringBuilder.Append(toolName);
            stringBuilder.Append("(");
            stringBuilder.Append(string.Join(",", stringBuilderValues));
            stringBuilder.Append(")");
            stylePart = stringBuilder.ToString();
            return stylePart;
        }

        #endregion Method

        #region Field

        /// <summary>
        /// Shared by all subclasses and keyed by tool name, for example "PEN" mapped to a
        /// dictionary from "c" to Colour, "w" to Width and so on.
        /// </summary>
        private static Dictionary<string, Dictionary<string, PropertyDescriptor>> PARAMS;

        #endregion Field
    }
}
