using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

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

        /// <summary>A .docx whose body is the given WordprocessingML (w: prefix).</summary>
        public static string MakeDocx(string path, string bodyXml)
        {
            using (WordprocessingDocument pkg = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                pkg.AddMainDocumentPart().Document = new Document(
                    "<w:document xmlns:w='http://schemas.openxmlformats.org/wordprocessingml/2006/main'><w:body>" + bodyXml + "</w:body></w:document>");
            return path;
        }
    }
}
