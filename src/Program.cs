/*
 * Main checks that it got two arguments, uses WebFile to check the first path's extension, loads
 * that file as a DynamicWebDocument, reports whether a head was found and saves the document to
 * the second path. Each failed check prints a message and returns 1; success returns 0.
 */
namespace BookingOnlineFormMaker
{
    using System;

    /// <summary>
    /// The start: reads a web file and saves it, with its code blocks, to another file.
    /// </summary>
    class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: BookingOnlineFormMaker <web file> <output file>");
                return 1;
            }

            WebFile webFile = new WebFile(args[0]);
            if (!webFile.IsValid)
            {
                Console.WriteLine(args[0] + " is not a web file (.html, .htm, .php, .asp or .aspx).");
                return 1;
            }

            DynamicWebDocument document = new DynamicWebDocument(webFile.FullPath);
            if (!document.IsValid)
            {
                Console.WriteLine("The page " + webFile + " could not be read.");
                return 1;
            }

            Console.WriteLine(webFile + (document.Head != null ? " has a <head>." : " has no <head>."));
            // Saving comes only after both checks pass, so a refused input never creates the
            // output file.
            document.Save(args[1]);
            Console.WriteLine("Saved to " + args[1] + ".");
            return 0;
        }
    }
}
