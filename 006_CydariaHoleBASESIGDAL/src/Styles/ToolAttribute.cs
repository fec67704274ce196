/*
 * Attribute giving a class one name; at most one is allowed per class and derived classes do not
 * inherit it.
 */
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ToolAttribute : Attribute
    {
        private string _name;

        public ToolAttribute(string name)
        {
            _name = name;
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
