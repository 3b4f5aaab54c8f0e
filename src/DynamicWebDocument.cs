/*
 * Loads an HTML file that may hold PHP blocks, swaps each block for an indexed placeholder token
 * so HtmlAgilityPack can parse the rest, and writes the HTML back with the blocks restored. The
 * constructor fills codeBlocks, and Save reads it by the same indexes.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using System.IO;

namespace BookingOnlineFormMaker
{
    class DynamicWebDocument
    {
        private bool valid;
        private HtmlDocument document;
        private string placeholder = "____9KSLM3N4fS";
        private List<string> codeBlocks = new List<string>();


        public DynamicWebDocument(string filePath)
        {
            StreamReader sr = new StreamReader(filePath);
            string fileOrWebStringContent = sr.ReadToEnd();
            sr.Close();

            // Modify fileOrWebStringContent to remove PHP code before parsing the html.
            int sp = fileOrWebStringContent.IndexOf("<?");
            // Starts at -1 so the first block gets index 0, matching its position in codeBlocks.
            int index = -1;
            while(sp > -1)
            {
                // Extract php code and store it in codeBlocks.
                index++;
                int ep = fileOrWebStringContent.IndexOf("?>", sp);
                // An unclosed "<?" takes the rest of the file as one block.
                ep = ep < 0 ? fileOrWebStringContent.Length : ep + 2;

                string phpCode = fileOrWebStringContent.Substring(sp, ep - sp);
                codeBlocks.Add(phpCode);

                // Replace the substring with a special pattern.
                fileOrWebStringContent = fileOrWebStringContent.Replace(phpCode, placeholder + "_" + index.ToString());

                // The search restarts from the beginning, since replaced blocks no longer contain
                // "<?".
                sp = fileOrWebStringContent.IndexOf("<?");
            }


            document = new HtmlDocument();
            // Keep names in their original case, so that a placeholder inside a tag matches on save.
            document.OptionOutputOriginalCase = true;
            document.LoadHtml(fileOrWebStringContent);

            if(document.DocumentNode != null)
            {
                valid = true;
            }
        }

        public HtmlNode Head
        {
            get
            {
                // Returns null when the document has no /html/head element.
                return document.DocumentNode.SelectSingleNode("/html/head");
            }
        }

        public bool IsValid
        {
            get
            {
                return valid;
            }
        }


        public void Save(string filePath)
        {
            string content = document.DocumentNode.OuterHtml;


            // Goes from the highest index down, so that with 11 blocks, token "_10" is restored
            // before "_1" could match its prefix.
            for(int i = codeBlocks.Count - 1; i >= 0; i--)
            {
                content = content.Replace(placeholder + "_" + i.ToString(), codeBlocks[i]);
            }

            File.WriteAllText(filePath, content);
        }
    }
}
