using System;

namespace Cydaria.HolebaseSI.Model.Common.IO
{
    /// <summary>
    /// A file Type representation (like pdf, txt, dat, dis, etc).
    /// It is not a Class because this is a value object and thus doesn't have an identity.
    /// </summary>
    public struct FileType : IFileTypes, IEquatable<FileType>
    {
        public static readonly FileType ALL_FILES = new FileType("All Files", "*.*");
        public static readonly FileType AGS_FILES = new FileType("AGS Files", "*.ags");
        public static readonly FileType BMP_FILES = new FileType("BMP Files", "*.bmp");
        public static readonly FileType CSV_FILES = new FileType("CSV Files", "*.csv");
        public static readonly FileType DXF_FILES = new FileType("DXF Files", "*.dxf");
        public static readonly FileType DWG_FILES = new FileType("DWG Files", "*.dwg");
        public static readonly FileType GIF_FILES = new FileType("GIF Files", "*.gif");
        public static readonly FileType JPEG_FILES = new FileType("JPEG Files", "*.jpeg");
        public static readonly FileType JPG_FILES = new FileType("JPG Files", "*.jpg");
        public static readonly FileType PDF_FILES = new FileType("PDF Files", "*.pdf");
        public static readonly FileType PNG_FILES = new FileType("PNG Files", "*.png");
        public static readonly FileType SHP_FILES = new FileType("SHP Files", "*.shp");
        public static readonly FileType TEXT_FILES = new FileType("Text Files", "*.txt");
        /// <summary>
        /// One instance can carry several patterns joined by ";". The pair stays a single string,
        /// so Extension and IFileTypes.Extensions both yield "*.tif;*.tiff" unsplit.
        /// </summary>
        public static readonly FileType TIFF_FILES = new FileType("TIFF Files", "*.tif;*.tiff");
        public static readonly FileType XML_FILES = new FileType("XML Files", "*.xml");
        public static readonly FileType XAML_FILES = new FileType("XAML Files", "*.xaml");
        public static readonly FileType ZIP_FILES = new FileType("ZIP Files", "*.zip");
        public static readonly FileType C2V_FILES = new FileType("C2V Files", "*.c2v");
        public static readonly FileType V2C_FILES = new FileType("V2C Files", "*.v2c");
        public static readonly FileType HBC_FILES = new FileType("HoleBASE Components Pack", "*.hbc");
        public static readonly FileType HBP_FILES = new FileType("HoleBASE Configuration Pack", "*.hbp");
        public static readonly FileType HBS_FILES = new FileType("HoleBASE Coordinate System Pack", "*.hbs");
        public static readonly FileType XLSX_FILES = new FileType("Microsoft Excel", "*.xlsx");
        public static readonly FileType HBT_FILES = new FileType("Template Studio Document", "*.hbt");
        public static readonly FileType GINT_FILES = new FileType("gINT Project Database", "*.gpj");
        public static readonly FileType GEODASY_FILES = new FileType("Geodasy Database", "*.mdb");

        /// <summary>
        /// Static fields are initialized in textual order, and FileType is a struct, so the array
        /// holds copies taken at this point. If this line moved above the fields it lists, those
        /// copies would be default values with null name and extension.
        /// </summary>
        public static readonly CompositeFileType IMAGE_FILES = new CompositeFileType("Image Files", new[] { BMP_FILES, GIF_FILES, JPEG_FILES, JPG_FILES, PNG_FILES, TIFF_FILES });
        /// <summary>
        /// These are bare extensions, without "*." and one entry per extension, so "tif" and "tiff"
        /// are separate here. This list is not derived from IMAGE_FILES and must be kept in step
        /// with it by hand.
        /// </summary>
        public static readonly string[] IMAGE_FILE_EXTENSIONS = new[] { "bmp", "gif", "jpeg", "jpg", "png", "tif", "tiff" };

        public static readonly FileType VERTEK_CPT_FILES = new FileType("Vertek CPT Files", "*.ecp");
        public static readonly FileType VERTEK_DAT_FILES = new FileType("Vertek DAT Files", "*.dat");
        public static readonly FileType XLS_FILES = new FileType("Excel Files", "*.xls");
        public static readonly FileType GREGG_CONETEC_FILES = new FileType("Gregg/Conetec Files", "*.cor");
        public static readonly FileType HOGENTOGLER_GEOTECH_AB_ENVI_AB_PAGANI_FILES = new FileType("Hogentogler/Geotech AB/Envi AB/Pagani  Files", "*.cpt");
        public static readonly FileType HOGENTOGLER_FILES = new FileType("Hogentogler Files", "*.dis");
        public static readonly FileType PAGANI_FILES = new FileType("Pagani Files", "*.dpt");
        public static readonly FileType GEOTECH_AB_HOGENTOGLER_ANALOG_FILES = new FileType("Geotech AB/Hogentogler Analog Files", "*.cpd");
        public static readonly FileType STRATIGRAPHICS_FILES = new FileType("Stratigraphics Files", "*.txt");
        public static readonly FileType GEF_FILES = new FileType("GEF Files", "*.gef");
        public static readonly FileType FUGRO_DEP_FILES = new FileType("Fugro DEP Files", "*.dep");
        public static readonly FileType FUGRO_TIM_FILES = new FileType("Fugro TIM Files", "*.tim");
        public static readonly FileType AP_VAN_DEN_BERG_GORILLA_FILES = new FileType("AP van den Berg Gorilla Files", "*.gru");
        public static readonly FileType DIGGS_FILES = new FileType("DIGGS", "*.xml");

        /// <summary>
        /// This is declared after every member it lists, for the same initialization-order reason
        /// as IMAGE_FILES.
        /// </summary>
        public static readonly CompositeFileType RAPID_CPT_FILES = new CompositeFileType("Rapid CPT Files",
                                                                                         new[]
                                                                                             {
                                                                                                 VERTEK_CPT_FILES,
                                                                                                 VERTEK_DAT_FILES,
                                                                                                 XLS_FILES,
                                                                                                 GREGG_CONETEC_FILES,
                                                                                                 HOGENTOGLER_GEOTECH_AB_ENVI_AB_PAGANI_FILES,
                                                                                                 HOGENTOGLER_FILES,
                                                                                                 PAGANI_FILES,
                                                                                                 GEOTECH_AB_HOGENTOGLER_ANALOG_FILES,
                                                                                                 STRATIGRAPHICS_FILES,
                                                                                                 GEF_FILES,
                                                                                                 FUGRO_DEP_FILES,
                                                                                                 FUGRO_TIM_FILES,
                                                                                                 AP_VAN_DEN_BERG_GORILLA_FILES,
                                                                                                 DIGGS_FILES
                                                                                             });

        private readonly string _extension;
        private readonly string _fileTypeName;

        /// <summary>
        /// Neither argument is checked, so null or empty values are stored as given.
        /// </summary>
        public FileType(string fileTypeName, string extension)
        {
            _extension = extension;
            _fileTypeName = fileTypeName;
        }

        public string Extension
        {
            get { return _extension; }
        }

        string[] IFileTypes.Extensions
        {
            // A new single-element array is built on each call, so a caller that changes it does
            // not affect this value.
            get { return new string[] { _extension }; }
        }

        public string FileTypeName
        {
            get { return _fileTypeName; }
        }
       
        string IFileTypes.FileTypeName
        {
            get { return _fileTypeName; }
        }

        #region Operators

        /// <summary>
        /// Compares two file types. Returns true if both Extension and FileTypeName are equals
        /// </summary>
        /// <param name="x">the file Type 1 to compare</param>
        /// <param name="y">the file Type 2 to compare</param>
        /// <returns>Returns true if both Extension and FileTypeName are equals</returns>
        public static bool operator ==(FileType x, FileType y)
        {
            // Comparison is ordinal and case-sensitive, and both parts must match. TEXT_FILES and
            // STRATIGRAPHICS_FILES share "*.txt", and XML_FILES and DIGGS_FILES share "*.xml", yet
            // they are not equal because their names differ. Two default instances, with both
            // fields null, compare equal.
            return string.Equals(x._extension, y._extension) &&
                   string.Equals(x._fileTypeName, y._fileTypeName);
        }

        /// <summary>
        /// Compares two file types. Returns true if both Extension or FileTypeName are not equals
        /// </summary>
        /// <param name="x">the file Type 1 to compare</param>
        /// <param name="y">the file Type 2 to compare</param>
        /// <returns>Returns true Extension or FileTypeName are not equals</returns>
        public static bool operator !=(FileType x, FileType y)
        {
            // This is defined as the exact negation of ==, so it is true when either the extension
            // or the name differs.
            return !(x == y);
        }

        #endregion

        #region Others

        /// <summary>
        /// Cette méthode permet de surchacher la méthode <see cref="object.Equals(object)"/>.
        /// </summary>
        /// <param name="obj">L'autre objet.</param>
        /// <returns><see langword="true"/> si l'objet sera égal, sinon <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            // Only a boxed FileType can match. Null or any other type, including a
            // CompositeFileType with the same name, returns false.
            return (obj is FileType) && Equals((FileType)obj);
        }

        /// <summary>
        /// Cette méthode permet de surchacher la méthode <see cref="object.Equals(object)"/>.
        /// </summary>
        /// <param name="other">L'autre objet.</param>
        /// <returns><see langword="true"/> si l'objet sera égal, sinon <see langword="false"/>.</returns>
        public bool Equals(FileType other)
        {
            // This defers to operator == so that every equality path shares one rule.
            return this == other;
        }

        /// <summary>
        /// Hash Code of the concatenation of the Extension + the file Type name
        /// </summary>
        /// <returns>Hash Code of the concatenation of the Extension + the file Type name</returns>
        public override int GetHashCode()
        {
            // The hash covers the same two fields that equality compares, so equal values always
            // hash alike. Keep the two in step if either changes. Null fields are accepted here.
            return new { _extension, _fileTypeName }.GetHashCode();
        }

        /// <summary>
        /// Returns the string representation of the object
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }

        #endregion
    }
}
