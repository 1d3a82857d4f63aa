/*
 * Checks three host-facing behaviours: the plug-in's entry object flips the host's loaded flag,
 * the annotate launchers send each click to a settings page on the active document, and the
 * installed check mirrors an answer stored on Application. All host state lives in static
 * Application members, which is why the assembly runs these tests one at a time.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCADM.Interop.Ribbon;
using Autodesk.AutoCADM.Interop.Windows;
using Xunit;
using static MgdInterop.Tests.Host;

namespace MgdInterop.Tests
{
    public class AppTests
    {
        [Fact]
        public void TheHostLoadsAndUnloadsThePlugIn()
        {
            // The calls go through IExtensionApplication, the same way the host makes them, and
            // the flag is checked after each one.
            IExtensionApplication app = new MgdInterop.MgdApp();
            app.Initialize();
            Assert.True(Application.IsPluginLoaded);
            app.Terminate();
            Assert.False(Application.IsPluginLoaded);
        }

        [Fact]
        public void LaunchersOpenTheirSettingsForTheActiveDocument()
        {
            Document doc = Open(new Document());
            Launcher launchers = Annotate.Launchers;
            // Reading Launchers twice must give back the same DimSettings command object.
            Assert.Same(launchers.DimSettings, Annotate.Launchers.DimSettings);
            // Each click lands on doc only because Open made it the active document.
            Click(launchers.DimSettings);
            Assert.Equal("Dimension", doc.SettingsPage);
            Click(launchers.BomSettings);
            Assert.Equal("BOM", doc.SettingsPage);
            Click(launchers.BalloonSettings);
            Assert.Equal("Balloon", doc.SettingsPage);
        }

        [Fact]
        public void IsIvInstalledFollowsTheHostsAnswer()
        {
            // Only -1 reading as installed and 0 reading as not installed are pinned here.
            Application.CompanionModellerAnswer = -1;
            Assert.True(RegUtil.IsIvInstalled);
            Application.CompanionModellerAnswer = 0;
            Assert.False(RegUtil.IsIvInstalled);
        }
    }
}
