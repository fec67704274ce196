/*
 * Contract that turns a label value string into the string to display.
 */
namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo {
    public interface ILabelCustomStyleFormatter {
        string Format(string value);
    }
}
