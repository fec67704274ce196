/*
 * Produces the text for one value of the current shift, which is read from the DataReader at its
 * ShiftIndex. With no Expression, the value is the first of the property values for
 * ReferenceObject and ReferenceField, formatted with the format string the reader returns
 * alongside them. With an Expression, the value is the expression result converted to text. An
 * empty string is returned when there is no current shift or no value.
 */
using System.Linq;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems
{
    public class TemplateShiftReferenceItem : ITemplateItem, ITemplateReference
    {
        public string ReferenceObject { get; set; }
        public string ReferenceField { get; set; }
        public PresentationType PresentationType { get; set; }
        public DataReader DataReader { get; set; }

        public string GetData()
        {
            var contents = string.Empty;

            if (DataReader.CurrentShift != null && DataReader.CurrentShift.Count > 0)
            {
                var shift = DataReader.CurrentShift[DataReader.ShiftIndex];

                if (Expression == null)
                {
                    var propertyValues = DataReader.GetPropertyValues(shift, ReferenceObject, ReferenceField);
                    var value = propertyValues.Item1.FirstOrDefault();

                    if (propertyValues != null)
                    {
                        // The doubled braces are literal braces, so the format "0.00" builds
                        // "{0:0.00}", and a value of 1.5 is shown as "1.50".
                        var formatter = string.Format("{{0:{0}}}", propertyValues.Item2);
                        contents = value == null ? string.Empty : string.Format(formatter, value);
                    }
                }
                else
                {
                    var value = DataReader.GetExpressionResult(shift, Expression);
                    if (value != null)
                    {
                        contents = value.ToString();
                    }
                }

            }
            return contents;
        }

        public ExpressionContainer Expression { get; set; }

        public ITemplateItem TemplateClone()
        {
            return new TemplateShiftReferenceItem
            {
                ReferenceObject = ReferenceObject,
                ReferenceField = ReferenceField,
                PresentationType = PresentationType,
                DataReader = DataReader,
                Expression = Expression
            };
        }
    }
}
