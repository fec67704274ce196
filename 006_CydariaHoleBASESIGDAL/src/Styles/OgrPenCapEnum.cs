/*
 * Maps OgrPenCap members to and from the OGR pen cap codes b, p and r, used by the cap key of a
 * PEN part.
 */
using System;
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    public sealed class OgrPenCapEnum : OgrEnum<OgrPenCap>
    {
        #region Field

        private const string BUTT = "b";
        private const string PROJECTING = "p";
        private const string ROUND = "r";

        #endregion Field

        #region Construct

        public OgrPenCapEnum()
        {
        }

        #endregion Construct

        #region Method

        /// <summary>
        /// A value outside the three named members, such as a cast integer, throws a plain
        /// Exception.
        /// </summary>
        protected override string Convert(OgrPenCap value)
        {
            switch (value)
            {
                case OgrPenCap.Butt:
                    return BUTT;

                case OgrPenCap.Projecting:
                    return PROJECTING;

                case OgrPenCap.Round:
                    return ROUND;

                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Matching is ordinal and case-sensitive, so "B" is rejected; any code other than b, p or
        /// r throws a plain Exception.
        /// </summary>
        protected override OgrPenCap Convert(string value)
        {
            switch (value)
            {
                case BUTT:
                    return OgrPenCap.Butt;

                case PROJECTING:
                    return OgrPenCap.Projecting;

                case ROUND:
                    return OgrPenCap.Round;

                default:
                    throw new Exception();
            }
        }

        #endregion Method
    }
}
