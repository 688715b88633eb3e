using System;
using System.ComponentModel;

namespace VelriFen
{
    /// <summary>
    /// Program's licence provider. It grants the licence that LicenseManager.Validate asks for only
    /// while StandardisiertLic.LIC holds a licence in force (registered, or an evaluation that has
    /// not expired, and not blocked); otherwise Validate throws LicenseException.
    /// </summary>
    internal class AppLicenseProvider : LicenseProvider
    {
        public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (StandardisiertLic.LIC.Activate_CORE_Edition())
            {
                return new AppLicense(StandardisiertLic.LIC.License_UserName);
            }
            if (allowExceptions)
            {
                throw new LicenseException(type);
            }
            return null;
        }

        private class AppLicense : System.ComponentModel.License
        {
            private string _licenseKey;

            public AppLicense(string licenseKey)
            {
                _licenseKey = licenseKey;
            }

            public override string LicenseKey
            {
                get { return _licenseKey; }
            }

            public override void Dispose()
            {
            }
        }
    }
}
