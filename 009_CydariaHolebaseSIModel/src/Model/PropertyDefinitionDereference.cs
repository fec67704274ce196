/*
 * Represents one lookup entry for a property: a key, its display value, a description and an
 * optional image. Identity rests on the key alone, so two entries with equal keys are equal and
 * share a hash code whatever their text.
 */
using System.Drawing;

namespace Cydaria.HolebaseSI.Model.Model
{
    public sealed class PropertyDefinitionDereference
    {
        private readonly int _hashCode;
        private readonly string _toString;
        private readonly string _description;
        private readonly Image _image;
        private readonly object _key;
        private readonly string _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDefinitionDereference" /> class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <param name="description">The description.</param>
        /// <param name="image">The image.</param>
        public PropertyDefinitionDereference(object key, string value, string description, Image image = null)
        {
            _description = description;
            // Hashes an anonymous object that wraps the key, which gives a key-based hash and also
            // copes with a null key; it is computed once because the key never changes.
            _hashCode = new { key }.GetHashCode();
            _image = image;
            _key = key;
            // Interpolation turns a null value into an empty string, so ToString never returns
            // null.
            _toString = $"{value}";
            _value = value;
        }

        public string Description => _description;

        public Image Image => _image;

        public object Key => _key;

        public string Value => _value;

        public override bool Equals(object obj)
        {
            PropertyDefinitionDereference propertyDefinitionDereference = obj as PropertyDefinitionDereference;
            return (propertyDefinitionDereference != null && Equals(_key, propertyDefinitionDereference._key));
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }

        public override string ToString()
        {
            return _toString;
        }
    }
}
