/*
 * Checks, without loading any WPF code, that the MEF wiring between the two FindSQL assemblies is
 * complete. Both assemblies are opened through a metadata-only context that resolves against the
 * test output folder and the framework reference folder. The importing constructors of the
 * applications assembly give the set of view interfaces, and the Export attributes of the
 * presentation assembly give contract-to-class pairs. Each interface must then match exactly one
 * concrete class that implements it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Tests
{
    /// <summary>
    /// The Find SQL start composes its MEF container over 012 and 015: every view model of 012 takes its view through an
    /// importing constructor, and 015 must export one view class for each such view interface. Mono has no WPF, so the
    /// assemblies are read as metadata (MetadataLoadContext) instead of being loaded.
    /// </summary>
    public class ViewExportTests
    {
        private const string C_Views = "ZenmeMex.SQLSvr.Applications.FindSQL.Views";

        [Fact]
        public void EveryViewThatAViewModelImportsIsExportedOnceByAClassImplementingIt()
        {
            string lOut = Path.GetDirectoryName(typeof(ViewExportTests).Assembly.Location);
            string lFramework = File.ReadAllText(Path.Combine(lOut, "frameworkpath.txt")).Trim();
            // Output-folder files come first in the concatenation, so when a file name also exists
            // in a framework folder, GroupBy keeps the output copy and the resolver sees each
            // assembly file name once.
            var lPaths = Directory.GetFiles(lOut, "*.dll").Concat(Directory.GetFiles(lFramework, "*.dll"))
                .Concat(Directory.GetFiles(Path.Combine(lFramework, "Facades"), "*.dll"))
                .GroupBy(Path.GetFileName).Select(g => g.First());
            using (var lContext = new MetadataLoadContext(new PathAssemblyResolver(lPaths), "mscorlib"))
            {
                var lApplications = lContext.LoadFromAssemblyPath(Path.Combine(lOut, "ZenmeMex.SQLSvr.Applications.FindSQL.dll"));
                var lPresentation = lContext.LoadFromAssemblyPath(Path.Combine(lOut, "ZenmeMex.SQLSvr.Presentation.FindSQL.dll"));

                // Attributes are matched by type name because types read through
                // MetadataLoadContext are not the runtime attribute types. Only interface
                // parameters in the views namespace count, and each counts once.
                var lImported = lApplications.GetTypes()
                    .SelectMany(t => t.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                    .Where(c => c.CustomAttributes.Any(a => a.Constructor.DeclaringType.Name == "ImportingConstructorAttribute"))
                    .SelectMany(c => c.GetParameters()).Select(p => p.ParameterType)
                    .Where(t => t.IsInterface && t.Namespace == C_Views).Distinct().ToList();
                // Only Export attributes with a single constructor argument are taken, and that
                // argument is read as the contract type.
                var lExports = lPresentation.GetTypes()
                    .SelectMany(t => t.CustomAttributes.Where(a => a.Constructor.DeclaringType.Name == "ExportAttribute" && a.ConstructorArguments.Count == 1)
                        .Select(a => new { View = t, Contract = (Type)a.ConstructorArguments[0].Value }))
                    .ToList();

                // The lower bound keeps the test from passing with nothing to check if the scan
                // found no importing constructors at all.
                Assert.True(lImported.Count >= 20, "view interfaces imported: " + lImported.Count);
                foreach (var lInterface in lImported)
                {
                    var lFor = lExports.Where(e => e.Contract == lInterface).ToList();
                    Assert.True(lFor.Count == 1, lInterface.Name + " exported " + lFor.Count + " times");
                    // The exporting class must implement the contract and be concrete, so that MEF
                    // can build it for the view model's constructor.
                    Assert.True(lInterface.IsAssignableFrom(lFor[0].View) && !lFor[0].View.IsAbstract, lFor[0].View.Name + " is no " + lInterface.Name);
                }
            }
        }
    }
}
