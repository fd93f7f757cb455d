using System.Collections;
using System.Configuration.Install;
using NUnit.Framework;

namespace TorvoVo.Tests
{
    [TestFixture]
    public class InstallerTest
    {
        [Test]
        public void InstallAndUninstallComplete()
        {
            var installer = new CustomAction.CustomInstaller { Context = new InstallContext() };
            var state = new Hashtable();
            installer.Install(state);
            installer.Commit(state);
            installer.Uninstall(state);
            Assert.Pass();
        }
    }
}
