using System.Linq;
using System.Reflection;
using Xunit;

namespace Cydaria.HoleBASESI.CoreResources.Tests
{
    public class ResourceClassTests
    {
        // Every string property of every resource class finds its value in the embedded .resources
        // that the class's ResourceManager names, in both resource assemblies.
        [Theory]
        [InlineData(typeof(Cydaria.HoleBASESI.CoreResources.UI.Import.ImportWizard))]
        [InlineData(typeof(Cydaria.HoleBASESI_CAD.Resources.UI.Import.ImportWizard))]
        public void EveryResourceStringIsFound(System.Type anyClassOfTheAssembly)
        {
            var missing = anyClassOfTheAssembly.Assembly.GetTypes()
                .Where(t => t.GetProperty("ResourceManager", BindingFlags.Public | BindingFlags.Static) != null)
                .SelectMany(t => t.GetProperties(BindingFlags.Public | BindingFlags.Static)
                    .Where(p => p.PropertyType == typeof(string))
                    .Where(p => { try { return string.IsNullOrEmpty((string)p.GetValue(null)); } catch (TargetInvocationException) { return true; } })
                    .Select(p => t.FullName + "." + p.Name))
                .ToList();

            Assert.Empty(missing);
        }
    }
}
