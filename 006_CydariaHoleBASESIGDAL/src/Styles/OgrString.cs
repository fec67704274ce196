/*
 * Plain text style value that is stored and printed unchanged; a bare string converts to it
 * implicitly.
 */
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    public sealed class OgrString : OgrValue<string>
    {
        #region Construct

        /// <summary>
        /// Represents an <see cref="OgrValue{T}"/> that is a <see cref="string"/>.
        /// </summary>
        public OgrString()
        {
        }

        #endregion Construct

        #region Method

        /// <summary>
        /// Lets a property be assigned from a literal, as in part.Text = "A1".
        /// </summary>
        public static implicit operator OgrString(string value)
        {
            return new OgrString { Value = value };
        }

        public override void FromString(string value)
        {
            this.Value = value;
        }

        public override string ToString()
        {
            return this.Value;
        }

        #endregion Method
    }
}
