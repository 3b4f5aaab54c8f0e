namespace BookingOnlineFormMaker
{
    using System;
    using System.IO;

    /// <summary>
    /// A simple class to represent a single web file and permit some basic
    /// validation.
    /// </summary>
    class WebFile
    {
        private string filePath;
        private string name;
        private string directory;
        private bool valid;

        /// <summary>
        /// A set of valid extensions.
        /// </summary>
        private string[] extensions =
            { ".html", ".htm", ".php", ".asp", ".aspx" };

        /// <summary>
        /// Create the WebFile, performing some basic validation.
        /// </summary>
        /// <param name="filePath">The path to the web file.</param>
        public WebFile(string filePath)
        {
            // An invalid path makes Path.GetExtension throw, which leaves the file marked invalid
            // instead of failing the caller.
            try
            {
                string resultExt;
                string ext = Path.GetExtension(filePath);
                // Matching ignores case, so ".HTM" and ".Php" are accepted. A null path or one
                // without an extension finds no match.
                resultExt = Array.Find(
                    this.extensions, s => s.Equals(ext, StringComparison.InvariantCultureIgnoreCase));

                // A rejected file keeps every field unset: the paths stay null and IsValid stays
                // false.
                if (resultExt != null)
                {
                    this.name = Path.GetFileName(filePath);
                    this.directory = Path.GetDirectoryName(filePath);
                    this.filePath = filePath;
                    this.valid = true;
                }
            } catch (Exception)
            {
                /* do nothing */
            }
        }

        public string FullPath
        {
            get { return this.filePath; }
        }

        public string Name
        {
            get { return this.name; }
        }

        public string Directory
        {
            get { return this.directory; }
        }

        public bool IsValid
        {
            get { return this.valid; }
        }

        /// <summary>
        /// Returns null for a rejected file, since the name is only set when the file is valid.
        /// </summary>
        public override string ToString()
        {
            return this.name;
        }
    }
}
