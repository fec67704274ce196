/*
 * Holds the options for editing a cross section: two profile style ids, a strip offset and three
 * integer transparencies. Each transparency setter also builds an AutoCAD Transparency from the
 * same value, which the read-only properties at the end expose, so the integer and its
 * Transparency stay in step only when the value is set through these setters.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.EditCrossSection
{
    public class EditCrossSectionSettings
    {
        private ObjectId _profileStyle;
        private ObjectId _selectedProfileStyle;
        private int _selectedStratumTransparency;
        private int _strataTransparency;
        private int _stripTransparency;
        private double _stripOffset;
        /// <summary>
        /// Each holds an alpha built by its matching integer setter; in AutoCAD's alpha scale 0 is
        /// fully clear and 255 is opaque.
        /// </summary>
        private Transparency _transparencyStrip;
        private Transparency _transparencyStrata;
        private Transparency _transparencySelectedStrata;

        public ObjectId ProfileStyle
        {
            get => _profileStyle;
            set => _profileStyle = value;
        }

        public ObjectId SelectedProfileStyle
        {
            get => _selectedProfileStyle;
            set => _selectedProfileStyle = value;
        }

        public int SelectedStratumTransparency
        {
            get => _selectedStratumTransparency;
            set
            {
                _selectedStratumTransparency = value;
                // The value is cast to byte without a range check, so in the default unchecked
                // context 300 wraps to 44; the settings manager's Validate is what rejects values
                // outside 0 to 255.
                _transparencySelectedStrata = new Transparency((byte) value);
            }
        }

        public int StrataTransparency
        {
            get => _strataTransparency;
            set
            {
                _strataTransparency = value;
                _transparencyStrata = new Transparency((byte) value);
            }
        }

        public int StripTransparency
        {
            get => _stripTransparency;
            set
            {
                _stripTransparency = value;
                _transparencyStrip = new Transparency((byte) value);
            }
        }

        public double StripOffset
        {
            get => _stripOffset;
            set => _stripOffset = value;
        }

        /// <summary>
        /// These reflect only values assigned through the integer setters, not any later change
        /// made elsewhere.
        /// </summary>
        public Transparency TransparencyStrip => _transparencyStrip;
        public Transparency TransparencyStrata => _transparencyStrata;
        public Transparency TransparencySelectedStrata => _transparencySelectedStrata;
    }
}
