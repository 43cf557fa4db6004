// Stand-in for Aspose.Words.License (commercial library, not on NuGet). No licence is made or
// accepted: SetLicense fails on a missing file as the real one does, and otherwise the library
// stays in evaluation mode (IsLicensed false).
using System.IO;

namespace Aspose.Words
{
    public class License
    {
        public bool IsLicensed { get; private set; }

        public void SetLicense(string licenseName)
        {
            if (!File.Exists(licenseName))
            {
                throw new FileNotFoundException("Cannot find license '" + licenseName + "'.", licenseName);
            }
            IsLicensed = false;
        }
    }
}
