/*
 * Attribute giving a property one name; at most one is allowed per property and it is not
 * inherited.
 */
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    using System;

    [AttributeUsage(AttributeTargets.Property, AllowMultiple= false, Inherited= false)]
    public sealed class ParamAttribute : Attribute
    {
        private string _name;

        public ParamAttribute(string Name)
        {
            _name = Name;
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }
    }
}
