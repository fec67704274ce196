/*
 * Reduces a WPF typeface and size to a comparable value: the family name, the size rounded to two
 * decimals, and bold, italic and oblique flags. This lets equal fonts be matched, for example as
 * dictionary keys. The constructor computes the description string and the hash once, from the
 * same five fields that Equals compares, so equal instances hash alike. The setters are private,
 * so the cached values can't drift from the properties.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Colors;
using System.Windows;
using System.Windows.Media;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HoleBASESI_CAD.Manager.Document;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    public class FontDescriptorOptions
    {
        private string _description;
        private int _hashCode;

        public bool Italic { get; private set; }
        public bool Oblique { get; private set; }
        public bool Bold { get; private set; }
        public string FontFamily { get; private set; }
        public double FontSize { get; private set; }

        public FontDescriptorOptions(Typeface typeface, double fontSize)
        {
            // Italic and Oblique exclude each other here, so a style sets at most one of the two
            // flags.
            if (typeface.Style == FontStyles.Italic)
            {
                this.Italic = true;
            }            
            else if (typeface.Style == FontStyles.Oblique)
            {
                this.Oblique = true;
            }
            // Only a weight of exactly Bold sets the flag; any other weight, heavier or lighter,
            // leaves it false.
            if (typeface.Weight == FontWeights.Bold)
            {
                this.Bold = true;
            }

            // Sizes that round to the same value compare equal: 10.004 and 9.996 both become 10.
            this.FontSize = Math.Round(fontSize, 2);
            // Takes the first family name from the localised name map, or null when the map is
            // empty.
            this.FontFamily = typeface.FontFamily.FamilyNames.Values.FirstOrDefault();

            // For example Arial at 10.5, bold and upright, gives "Arial_10.5_B_N_N".
            this._description = String.Format("{0}_{1}_{2}_{3}_{4}",
                this.FontFamily,
                this.FontSize,
                this.Bold ? "B" : "N",
                this.Italic ? "I" : "N",
                this.Oblique ? "O" : "N");

            this._hashCode = new {
                FontFamily = this.FontFamily,
                FontSize = this.FontSize,
                Bold = this.Bold,
                Italic = this.Italic,
                Oblique = this.Oblique
            }.GetHashCode();
        }

        public override string ToString()
        {
            return _description;
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }
        public override bool Equals(object obj)
        {
            FontDescriptorOptions desc = obj as FontDescriptorOptions;
            if (desc == null)
            {
                return false;
            }
            return
                (this.FontFamily == desc.FontFamily &&
                this.FontSize == desc.FontSize &&
                this.Bold == desc.Bold &&
                this.Italic == desc.Italic &&
                this.Oblique == desc.Oblique);
        }
    }
}
