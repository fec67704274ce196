/*
 * Declares a public AGSfile class with only an empty constructor.
 */
using System.Xml.Schema;

public class AGSfile
{
    public AGSfile()
    {
    }
}
