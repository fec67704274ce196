/*
 * Base for style values that map an enum to short OGR codes, plus an attribute with no data that
 * can mark enum fields.
 */
using System;
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public sealed class OgrEnumAttribute : Attribute
    {
        #region Construct

        public OgrEnumAttribute()
        {
        }

        #endregion Construct
    }

    public abstract class OgrEnum<T> : OgrValue<T> where T : struct
    {
        #region Construct

        /// <summary>
        /// Represents an <see cref="OgrValue{T}"/> that is an Enum, where <see cref="T"/> is the Enum type.
        /// </summary>
        protected OgrEnum()
        {
            // Throws a plain Exception at construction if T is not an enum, because the struct
            // constraint alone admits any value type.
            if (!typeof(T).IsEnum)
            {
                throw new Exception();
            }
            // Starts at the enum's zero value.
            this.Value = default(T);
        }

        #endregion Construct

        #region Method

        /// <summary>
        /// Both directions go through the subclass's Convert pair, which decides what unknown input
        /// does.
        /// </summary>
        public override void FromString(string value)
        {
            this.Value = this.Convert(value);
        }

        public override string ToString()
        {
            return this.Convert(this.Value);
        }

        protected abstract T Convert(string value);

        protected abstract string Convert(T value);

        #endregion Method
    }
}
