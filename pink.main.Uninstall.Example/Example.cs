using System.Collections;
using System.Configuration.Install;


// Does the installer host's part, which no host here reaches: gives pink.main.Installer an
// InstallContext and calls its Uninstall with an empty saved state.
class Example
{
  static void Main(string[] args)
  {
    pink.main.Installer installer = new pink.main.Installer();
    installer.Context = new InstallContext(null, args);
    installer.Uninstall(new Hashtable());
  }
}
