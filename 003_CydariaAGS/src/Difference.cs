/*
 * Derives from Information, adding only an empty constructor and finalizer.
 */
using System.Drawing.Imaging;

namespace Cydaria.AGS
{
    public class Difference:Cydaria.AGS.Information
    {
        public Difference()
        {
        }
        ~Difference()
        { }
    }
}
