/*
 * Declares a class with no members besides an empty parameterless constructor.
 */
namespace Cydaria.AGS.ags.AGSv4TableAdapters {
    
    
    public class AGSv4 {
        
        public AGSv4() {
        }
    }
}
