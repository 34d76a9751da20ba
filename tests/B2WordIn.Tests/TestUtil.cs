using System.IO;

namespace B2WordIn.Tests
{
    static class TestUtil
    {
        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "b2wordin-test-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
