/*
 * Loads the file at the given path through AGSFile, passing the path for both constructor
 * arguments, then calls LoadFile.
 */
using System.Collections;
using System.Windows.Forms;
using Cydaria.AGS.file;

namespace Cydaria.AGS.Utils
{
    public class Development
    {   

        public static void TestFileLoad(string path, ArrayList groups)
        {
            AGSFile loadFile = new AGSFile(path, path);
            loadFile.LoadFile();
        }
    }
}
