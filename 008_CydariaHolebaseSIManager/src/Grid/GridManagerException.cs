/*
 * Exception type for grid failures: it passes a fixed message to its base type and exposes,
 * read-only, the GridManagerExceptions value supplied when it was constructed.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;

namespace Cydaria.HolebaseSI.Manager.Grid
{
    public class GridManagerException : HBBaseException
    {
        private GridManagerExceptions _gridManagerExceptions;

        public GridManagerException(GridManagerExceptions gridManagerExceptions)
            : base("Grid Exception")
        {
            this._gridManagerExceptions = gridManagerExceptions;
        }      

        public GridManagerExceptions GridManagerExceptions
        {
            get { return this._gridManagerExceptions; }
        }
    }
}
