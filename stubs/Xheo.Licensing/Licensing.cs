// Stand-in for the vendor's Xheo.Licensing library, which can't be had here; written from the
// project's callers (FormMain's LicenseProvider attribute, PreferencesManager.GetLicense).
// It refuses every licence: the provider grants none, so LicenseManager.Validate throws a
// LicenseException, and no licence file can be read, so ExtendedLicensePack's constructor throws.
using System;
using System.Collections;
using System.ComponentModel;

namespace Xheo.Licensing
{
	/// <summary>
	/// Grants no licence; LicenseManager.Validate turns the missing licence into a LicenseException.
	/// </summary>
	public class ExtendedLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}
	}

	/// <summary>
	/// The licences of a licence file; none can be read here.
	/// </summary>
	public class ExtendedLicensePack : IEnumerable
	{
		public ExtendedLicensePack(string path)
		{
			throw new LicenseException(typeof(ExtendedLicensePack), null, "No licence file can be read here: " + path);
		}

		public IEnumerator GetEnumerator()
		{
			return new ExtendedLicense[0].GetEnumerator();
		}
	}

	/// <summary>
	/// A licence read from a licence file; no instance is ever made here.
	/// </summary>
	public class ExtendedLicense : License
	{
		private ExtendedLicense() { }

		public bool IsActivated { get; }
		public bool IsTrial { get; }
		public string SerialNumber { get; }
		public string Tag { get; }

		public override string LicenseKey
		{
			get { return SerialNumber; }
		}

		public override void Dispose() { }
	}
}
