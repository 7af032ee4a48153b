// Stand-in for the Windows Indexing Service's admin object (COM library CIODMLib), which can't be
// had here: this machine has no Indexing Service, so it reports no running service and no
// catalogue, and whatever needs the service fails as it would where the service isn't installed.
// Written from the project's callers (SearchService.cs, Preferences.cs).
using System;
using System.Runtime.InteropServices;

namespace CIODMLib
{
	public class AdminIndexServerClass
	{
		public bool IsRunning()
		{
			return false;
		}

		public bool FindFirstCatalog()
		{
			return false;
		}

		public bool FindNextCatalog()
		{
			return false;
		}

		public object GetCatalog()
		{
			throw NotInstalled();
		}

		public void Start()
		{
			throw NotInstalled();
		}

		public void Stop()
		{
			throw NotInstalled();
		}

		public void EnableCI(bool autoStart)
		{
			throw NotInstalled();
		}

		private static COMException NotInstalled()
		{
			return new COMException("The Indexing Service is not installed on this machine.");
		}
	}

	public class CatAdm
	{
		public string CatalogName
		{
			get { return null; }
		}
	}
}
