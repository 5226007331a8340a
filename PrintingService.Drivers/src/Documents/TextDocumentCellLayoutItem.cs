/*
 * Describes one cell within one output row as padding counts on each side plus the text between
 * them.
 */
namespace PrintingService.Drivers.Documents
{
    public struct TextDocumentCellLayoutItem
    {
        public TextDocumentCellLayoutItem(string content, int leftSpaces, int rightSpace) : this()
        {          
            LeftSpaces = leftSpaces;
            RightSpaces = rightSpace;
            Content = content;
        }

        public int LeftSpaces { get; set; }
        public int RightSpaces { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// A default-constructed item, with zero counts and null Content, counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return LeftSpaces == 0 && RightSpaces == 0 && string.IsNullOrEmpty(Content);
        }
    }
}
