// Plays the CAD host's part on the stand-in host (stubs/AutoCAD): creates the plug-in's
// IExtensionApplication, calls Initialize, registers every [CommandMethod] by its global name and
// runs the commands named on the command line, then calls Terminate as a host does on closing.
using System;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

namespace CadHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] commands)
        {
            // The plug-in is loaded by assembly name from the host's probing paths.
            var plugIn = Assembly.Load("Cydaria.HoleBASESI_CAD.View");
            Console.WriteLine("Drawing: " + Application.DocumentManager.MdiActiveDocument.Name);

            // Where the views' WPF base classes cannot load (Mono), the other types still can.
            Type[] types;
            try
            {
                types = plugIn.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Types that failed to load appear as null entries and are dropped.
                types = ex.Types.Where(t => t != null).ToArray();
            }
            types = types.Where(Loads).ToArray();

            // Single throws unless exactly one concrete IExtensionApplication type loaded.
            var extension = (IExtensionApplication)Activator.CreateInstance(
                types.Single(t => typeof(IExtensionApplication).IsAssignableFrom(t) && !t.IsAbstract));
            try
            {
                extension.Initialize();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Initialize failed: " + ex.GetBaseException().Message);
                // Returns 1 without registering commands or calling Terminate.
                return 1;
            }

            foreach (var type in types.Where(t => t.IsClass && !t.IsAbstract))
            {
                object instance = null;
                foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
                {
                    foreach (var command in method.GetCustomAttributes<CommandMethodAttribute>())
                    {
                        // A type is instantiated once, on its first instance command, and that
                        // instance serves all its commands; static commands get a null target.
                        if (!method.IsStatic && instance == null)
                        {
                            instance = Activator.CreateInstance(type);
                        }
                        var target = method.IsStatic ? null : instance;
                        // Each registration captures its own method and target, and invokes the
                        // method with no arguments.
                        Application.RegisterCommand(command.GlobalName, () => method.Invoke(target, null));
                    }
                }
            }

            // Becomes 1 if any command is unknown or throws; the remaining commands still run.
            int result = 0;
            foreach (var name in commands)
            {
                Console.WriteLine("Command: " + name);
                try
                {
                    if (!Application.RunCommand(name))
                    {
                        Console.WriteLine("Unknown command: " + name);
                        result = 1;
                    }
                }
                catch (System.Exception ex)
                {
                    // GetBaseException unwraps the TargetInvocationException from Invoke, so the
                    // command's own message is shown.
                    Console.WriteLine(name + " failed: " + ex.GetBaseException().Message);
                    result = 1;
                }
            }

            // Terminate runs after every command, whether or not some failed.
            extension.Terminate();
            return result;
        }

        private static bool Loads(Type type)
        {
            try
            {
                // A type is kept if it implements IExtensionApplication or if listing its public
                // methods does not throw; any exception excludes it.
                return typeof(IExtensionApplication).IsAssignableFrom(type) || type.GetMethods() != null;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
