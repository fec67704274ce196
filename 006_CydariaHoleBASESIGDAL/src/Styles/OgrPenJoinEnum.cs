/*
 * Maps OgrPenJoin members to and from the OGR pen join codes b, m and r, used by the j key of a
 * PEN part.
 */
using System;
namespace Cydaria.HoleBASESI.GDAL.Styles
{
    public sealed class OgrPenJoinEnum : OgrEnum<OgrPenJoin>
    {
        #region Field

        private const string BEVEL = "b";
        private const string MITRE = "m";
        private const string ROUND = "r";

        #endregion Field

        #region Construct

        public OgrPenJoinEnum()
        {
        }

        #endregion Construct

        #region Method

        /// <summary>
        /// A value outside the three named members, such as a cast integer, throws a plain
        /// Exception.
        /// </summary>
        protected override string Convert(OgrPenJoin value)
        {
            switch (value)
            {
                case OgrPenJoin.Bevel:
                    return BEVEL;

                case OgrPenJoin.Mitre:
                    return MITRE;

                case OgrPenJoin.Round:
                    return ROUND;

                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Matching is ordinal and case-sensitive, so "M" is rejected; any code other than b, m or
        /// r throws a plain Exception.
        /// </summary>
        protected override OgrPenJoin Convert(string value)
        {
            switch (value)
            {
                case BEVEL:
                    return OgrPenJoin.Bevel;

                case MITRE:
                    return OgrPenJoin.Mitre;

                case ROUND:
                    return OgrPenJoin.Round;

                default:
                    throw new Exception();
            }
        }

        #endregion Method
    }
}
