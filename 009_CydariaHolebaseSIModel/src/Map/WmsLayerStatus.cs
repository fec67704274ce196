using System;

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Default and Base implementation of IWmsLayerStatus that also provides value equality as identity pattern
    /// has been seen to not normally be desirable
    /// </summary>
    /// <remarks>
    /// Derived types must override ToString and call base.ToString once in derivation
    /// Derived types must be defined as sealed unless author is certain that nothing internally will be creating additional state
    /// </remarks>
    public abstract class WmsLayerStatus : IWmsLayerStatus, IEquatable<IWmsLayerStatus>
    {
        private readonly int _hashCode;

        public override bool Equals(object obj)
        {
            return Equals(obj as IWmsLayerStatus);
        }

        public bool Equals(IWmsLayerStatus other)
        {
            if (other == null)
            {
                return false;
            }

            // Equality is by runtime type alone: any two statuses of the same concrete type are
            // equal, whatever else they hold.
            var thisType = GetEqualityPart(this);
            var otherType = GetEqualityPart(other);

            return thisType == otherType;
        }

        private static Type GetEqualityPart(IWmsLayerStatus status)
        {
            return status.GetType();
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }

        public override string ToString()
        {
            // Base here is object, so this returns the full type name.
            return base.ToString();
        }

        public abstract void Accept(IWmsLayerStatusVisitor iWmsLayerStatusVisitor);

        protected WmsLayerStatus()
        {
            // GetType in the base constructor already returns the derived type, so the hash
            // matches Equals.
            _hashCode = GetEqualityPart(this).GetHashCode();
        }
    }
}
