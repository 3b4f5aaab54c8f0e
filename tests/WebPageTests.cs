/*
 * xUnit tests drive Program.Main, WebFile and DynamicWebDocument through files written to fresh
 * temporary directories. They check that a PHP page with code blocks is saved byte for byte as
 * read, that a non-web extension makes Main return 1 without writing output, which paths WebFile
 * accepts, and whether Head is found.
 */
namespace BookingOnlineFormMaker.Tests
{
    using System.IO;
    using Xunit;

    public class WebPageTests
    {
        /// <summary>
        /// Each call makes its own random directory under the temp path, so the input and output
        /// files never collide within a test or between runs.
        /// </summary>
        private static string TempPath(string name)
        {
            string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            return Path.Combine(directory, name);
        }

        [Fact]
        public void SavedPageEqualsPageRead()
        {
            // The page puts a code block inside a tag, eleven short echo blocks in a row and an
            // unclosed block at the very end.
            string page = "<?php $sel = 'selected'; ?>\n<html><head><title>Rooms</title></head><body>\n"
                + "<select><option <?php echo $sel; ?>>Single</option></select>\n<p>";
            for (int i = 1; i <= 11; i++)
            {
                page += "<?= " + i + " ?>";
            }
            page += "</p>\n</body></html>\n<? echo 'open';\n";
            string input = TempPath("page.php");
            string output = TempPath("out.php");
            File.WriteAllText(input, page);

            Assert.Equal(0, Program.Main(new[] { input, output }));
            Assert.Equal(File.ReadAllBytes(input), File.ReadAllBytes(output));
        }

        [Fact]
        public void MainRefusesOtherFileAndWritesNothing()
        {
            string input = TempPath("notes.txt");
            string output = TempPath("out.txt");
            File.WriteAllText(input, "<html></html>");

            Assert.Equal(1, Program.Main(new[] { input, output }));
            Assert.False(File.Exists(output));
        }

        [Theory]
        [InlineData("rooms/page.HTM", true)]
        [InlineData("notes.txt", false)]
        [InlineData(null, false)]
        [InlineData("page", false)]
        public void WebFileAcceptsWebExtensionsOnly(string path, bool valid)
        {
            Assert.Equal(valid, new WebFile(path).IsValid);
        }

        [Theory]
        [InlineData("<html><head><title>Rooms</title></head><body></body></html>", true)]
        [InlineData("<p>Rooms</p>", false)]
        public void HeadIsFoundOnlyUnderHtml(string html, bool found)
        {
            string input = TempPath("page.html");
            File.WriteAllText(input, html);

            Assert.Equal(found, new DynamicWebDocument(input).Head != null);
        }
    }
}
