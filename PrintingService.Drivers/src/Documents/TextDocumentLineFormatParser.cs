/*
 * Turns a line format string into a TextDocumentLineFormat with one cell format per braced group.
 * Parse stores the input and resets the result, and LineFormat walks the groups and passes each
 * token to a handler. Every handler reads CurrentValue and sets a field on the cell held in
 * _CellFormat. Handlers cut values out of the token text at fixed offsets, so they rely on the
 * token shapes defined in CreateScanner.
 */
using System;

namespace PrintingService.Drivers.Documents
{
    /// <summary>
    ///     Text document line format parser
    /// </summary>
    public class TextDocumentLineFormatParser : Parser
    {
        // parser tokens

        #region "Private enums"

        private enum Tokens
        {
            /// <summary>
            /// Members without an explicit value count on from the previous one, so MinWidthToken
            /// is 8, DefaultContentToken is 16 and CodePageOverrideToken is 20. The switch in
            /// LineFormat casts CurrentToken back to these values.
            /// </summary>
            LeftBraceToken = 1,

            RightBraceToken,

            AutoWidthToken = 5,

            FontStyleToken,

            MinWidthToken = 8,

            MaxWidthToken,

            WidthToken,

            PercentualWidthToken,

            RepeatContentsToken,

            CharForFillingCellTrailingSpacesToken,

            TextAlignmentToken,

            WordWrapToken,

            DefaultContentToken,

            WhiteSpaceToken = 18,

            BordersToken,

            CodePageOverrideToken,

            InvalidToken = 1000
        }

        #endregion

        /// <summary>
        /// Cell being filled between a left and a right brace. It is replaced at each left brace
        /// and cleared once it is added to the line.
        /// </summary>
        private TextDocumentCellFormat _CellFormat;

        /// <summary>
        /// Result under construction. It stays null until the first left brace, so input without
        /// any group makes Parse return null.
        /// </summary>
        private TextDocumentLineFormat _LineFormat;

        /// <summary>
        ///     <code>
        /// Line format ::= CellFormatSet
        /// 
        /// CellFormatSet ::= CellFormat LeftBraceToken CellFormatDefinitionSet RightBraceToken
        /// 
        /// CellFormatDefinitionSet ::= FontStyleToken MinWidthToken MaxWidthToken AutoWidthToken RepeatContentsToken CharForFillingCellTrailingSpacesToken TextAlignmentToken WordWrapToken DefaultContentToken </code>
        /// </summary>
        public TextDocumentLineFormatParser()
        {
        }

        /// <summary>
        ///     Parse line format
        /// </summary>
        /// <param name="lineFormat">line format definition</param>
        /// <returns>parsed line format</returns>
        public TextDocumentLineFormat Parse(string lineFormat)
        {
            // Clearing the result matters when a parser instance is reused: LineFormat only
            // creates a line format when the field is null, so without the reset a second Parse
            // would append its cells to the first result.
            InputBuffer = lineFormat;
            _LineFormat = null;
            LineFormat();
            return _LineFormat;
        }

        private void LineFormat()
        {
            while (!Eof)
            {
                Expect(Tokens.LeftBraceToken);

                if (_LineFormat == null)
                {
                    _LineFormat = new TextDocumentLineFormat();
                }

                // Each group starts from a fresh cell, so no setting carries over from the
                // previous group.
                _CellFormat = new TextDocumentCellFormat();

                var close = false;
                while (!close)
                {
                    // These are exactly the tokens the switch below handles. LeftBraceToken is not
                    // among them, and only a right brace sets close.
                    Expect(Tokens.AutoWidthToken, Tokens.FontStyleToken, Tokens.MinWidthToken, Tokens.MaxWidthToken,
                        Tokens.WidthToken, Tokens.PercentualWidthToken, Tokens.RepeatContentsToken,
                        Tokens.CharForFillingCellTrailingSpacesToken, Tokens.TextAlignmentToken, Tokens.WordWrapToken,
                        Tokens.DefaultContentToken, Tokens.RightBraceToken, Tokens.BordersToken,
                        Tokens.CodePageOverrideToken);

                    // Handlers run in token order, which matters where they share a field.
                    // FontStyle replaces the whole style, so "\Bl \sb" keeps only Bold, while "\sb
                    // \Bl" keeps Bold and the left border. Likewise, \a1 after \Ac sets AutoWidth
                    // back to true.
                    switch ((Tokens) CurrentToken)
                    {
                        case Tokens.AutoWidthToken:
                            AutoWidth();
                            break;
                        case Tokens.FontStyleToken:
                            FontStyle();
                            break;
                        case Tokens.MinWidthToken:
                            MinWidth();
                            break;
                        case Tokens.MaxWidthToken:
                            MaxWidth();
                            break;
                        case Tokens.CodePageOverrideToken:
                            CodePageOverride();
                            break;
                        case Tokens.WidthToken:
                            Size();
                            break;
                        case Tokens.PercentualWidthToken:
                            PercentualWidth();
                            break;
                        case Tokens.RepeatContentsToken:
                            RepeatContents();
                            break;
                        case Tokens.CharForFillingCellTrailingSpacesToken:
                            CharForFillingCellTrailingSpaces();
                            break;
                        case Tokens.TextAlignmentToken:
                            TextAlignment();
                            break;
                        case Tokens.BordersToken:
                            Borders();
                            break;
                        case Tokens.WordWrapToken:
                            WordWrap();
                            break;
                        case Tokens.DefaultContentToken:
                            DefaultContent();
                            break;
                        case Tokens.RightBraceToken:
                            close = true;
                            break;
                    }
                }

                // Cells are appended at the closing brace in group order, and that position is the
                // index used for cell values and widths.
                _LineFormat.Cells.Add(_CellFormat);
                _CellFormat = null;
            }
        }

        private void CharForFillingCellTrailingSpaces()
        {
            // The token is \t plus exactly one character, so "\t-" gives '-'.
            _CellFormat.CharForFillingCellTrailingSpaces = CurrentValue[CurrentValue.Length - 1];
        }

        private void DefaultContent()
        {
            // Drops the three-character prefix \d" and the closing quote, so \d"abc" (7
            // characters) gives Substring(3, 3), which is abc. An escaped quote inside stays as
            // backslash-quote.
            _CellFormat.DefaultContent = CurrentValue.Substring(3, CurrentValue.Length - 4);
        }

        private void WordWrap()
        {
            // Only \w1 turns wrapping on; \w0 and a bare \w both give false. \r and \a follow the
            // same rule.
            _CellFormat.WrapText = CurrentValue == @"\w1";
        }

        private void TextAlignment()
        {
            switch (CurrentValue[CurrentValue.Length - 1])
            {
                // left alignment
                case 'l':
                    _CellFormat.TextAlignment = TextDocumentCellAlignment.Left;
                    break;

                // center alignment
                case 'c':
                    _CellFormat.TextAlignment = TextDocumentCellAlignment.Center;
                    // Clearing AutoWidth stops CalcCellWidths from sizing the cell to its content
                    // length. At that width CalcSpaces would find no room to center or
                    // right-align.
                    _CellFormat.AutoWidth = false;
                    break;

                // right alignment
                case 'r':
                    _CellFormat.TextAlignment = TextDocumentCellAlignment.Right;
                    _CellFormat.AutoWidth = false;
                    break;
            }
        }

        private void Borders()
        {
            // Searching from index 2 skips the \B prefix, so letters may come in any order or
            // repeat: "\Blb" adds the left and bottom borders. The flags are OR-ed onto the
            // current style.
            if (CurrentValue.IndexOf('l', 2) > -1)
            {
                _CellFormat.FontStyle = _CellFormat.FontStyle | TextDocumentCellFontStyle.BorderLeft;
            }

            if (CurrentValue.IndexOf('r', 2) > -1)
            {
                _CellFormat.FontStyle = _CellFormat.FontStyle | TextDocumentCellFontStyle.BorderRight;
            }

            if (CurrentValue.IndexOf('t', 2) > -1)
            {
                _CellFormat.FontStyle = _CellFormat.FontStyle | TextDocumentCellFontStyle.BorderTop;
            }

            if (CurrentValue.IndexOf('b', 2) > -1)
            {
                _CellFormat.FontStyle = _CellFormat.FontStyle | TextDocumentCellFontStyle.BorderBottom;
            }
        }

        private void RepeatContents()
        {
            _CellFormat.RepeatContents = CurrentValue == @"\r1";
        }

        private void PercentualWidth()
        {
            // -1 lies outside the 0 to 100 range CalcCellWidths accepts. A \p* cell without auto
            // width or a fixed width therefore shares the rest of the line with other such cells.
            // "\p25" gives 25, and values above 100 are treated the same way as \p*.
            if (CurrentValue == @"\p*")
            {
                _CellFormat.PercentualWidth = -1;
            }
            else
            {
                _CellFormat.PercentualWidth = int.Parse(CurrentValue.Substring(2, CurrentValue.Length - 2));
            }
        }

        private void Size()
        {
            // \e sets the minimum and maximum alike, which CalcCellWidths treats as a fixed width
            // only when the value is above zero. A digit run too long for an int makes int.Parse
            // throw OverflowException, here and in the other numeric handlers.
            _CellFormat.MaxWidth = int.Parse(CurrentValue.Substring(2, CurrentValue.Length - 2));
            _CellFormat.MinWidth = _CellFormat.MaxWidth;
        }

        private void MaxWidth()
        {
            _CellFormat.MaxWidth = int.Parse(CurrentValue.Substring(2, CurrentValue.Length - 2));
        }

        private void CodePageOverride()
        {
            var equal = CurrentValue.IndexOf('=');
            // For \CP12=3 the equals sign is at index 5. Substring(3, 2) gives 12, which goes to
            // the page field, and Substring(6, 1) gives 3.
            _CellFormat.CodePageOverridePage = int.Parse(CurrentValue.Substring(3, equal - 3));
            _CellFormat.CodePageOverrideNo = int.Parse(CurrentValue.Substring(equal + 1, CurrentValue.Length - equal - 1));
        }

        private void MinWidth()
        {
            _CellFormat.MinWidth = int.Parse(CurrentValue.Substring(2, CurrentValue.Length - 2));
        }

        private void AutoWidth()
        {
            _CellFormat.AutoWidth = CurrentValue == @"\a1";
        }

        private void FontStyle()
        {
            // Starting from Regular discards earlier flags, borders from a preceding \B included.
            // A bare \s yields Regular.
            _CellFormat.FontStyle = TextDocumentCellFontStyle.Regular;

            // Searching from index 2 skips the \s prefix, whose own 's' would otherwise set
            // SmallFont every time; "\sbs" gives Bold and SmallFont.
            if (CurrentValue.IndexOf('b', 2) > -1)
            {
                _CellFormat.FontStyle = _CellFormat.FontStyle | TextDocumentCellFontStyle.Bold;
            }

            if (CurrentValue.IndexOf('u', 2) > -1)
            {
                _CellFormat.FontStyle = _CellFormat.FontStyle | TextDocumentCellFontStyle.Underline;
            }

            if (CurrentValue.IndexOf('s', 2) > -1)
            {
                _CellFormat.FontStyle = _CellFormat.FontStyle | TextDocumentCellFontStyle.SmallFont;
            }

            if (CurrentValue.IndexOf('i', 2) > -1)
            {
                _CellFormat.FontStyle = _CellFormat.FontStyle | TextDocumentCellFontStyle.Italic;
            }

            if (CurrentValue.IndexOf('w', 2) > -1)
            {
                _CellFormat.FontStyle = _CellFormat.FontStyle | TextDocumentCellFontStyle.DoubleWidth;
            }

            if (CurrentValue.IndexOf('h', 2) > -1)
            {
                _CellFormat.FontStyle = _CellFormat.FontStyle | TextDocumentCellFontStyle.DoubleHeight;
            }

            if (CurrentValue.IndexOf('x', 2) > -1)
            {
                _CellFormat.FontStyle = _CellFormat.FontStyle | TextDocumentCellFontStyle.Inverse;
            }
        }

        /// <summary>
        ///     Create scanner - capture tokens
        /// </summary>
        /// <returns>scanner </returns>
        protected override Scanner CreateScanner()
        {
            // Options are a backslash plus a case-sensitive letter: \m and \M are the minimum and
            // maximum width, and \a and \A are auto width and alignment. In these verbatim
            // regexes, \\ matches one literal backslash.
            var tokens = new[]
            {
                new TokenDescriptor(Tokens.LeftBraceToken, "{"),
                new TokenDescriptor(Tokens.RightBraceToken, "}"),
                new TokenDescriptor(Tokens.AutoWidthToken, @"\\a0|\\a1|\\a"),
                new TokenDescriptor(Tokens.FontStyleToken, @"\\s[busiwhx]*"),
                new TokenDescriptor(Tokens.MinWidthToken, @"\\m[0-9]+"),
                new TokenDescriptor(Tokens.MaxWidthToken, @"\\M[0-9]+"),
                new TokenDescriptor(Tokens.WidthToken, @"\\e[0-9]+"),
                new TokenDescriptor(Tokens.PercentualWidthToken, @"\\p(?:\*|[0-9]+)"),
                new TokenDescriptor(Tokens.RepeatContentsToken, @"\\r0|\\r1|\\r"),
                new TokenDescriptor(Tokens.CharForFillingCellTrailingSpacesToken, @"\\t."),
                new TokenDescriptor(Tokens.TextAlignmentToken, @"\\A[lrc]"),
                new TokenDescriptor(Tokens.BordersToken, @"\\B[lrtb]*"),
                new TokenDescriptor(Tokens.WordWrapToken, @"\\w0|\\w1|\\w"),
                new TokenDescriptor(Tokens.DefaultContentToken, @"\\d""(?:\\""|[^""])*"""),
                new TokenDescriptor(Tokens.CodePageOverrideToken, @"\\CP[0-9]+=[0-9]+")
            };

            // The invalid pattern matches any run of characters. Its token value appears in none
            // of the lists that LineFormat passes to Expect.
            return new Scanner(new TokenDescriptor(Tokens.WhiteSpaceToken, @"\s+"),
                new TokenDescriptor(Tokens.InvalidToken, @"(?:\W|[^\\]|.)+"), tokens);
        }
    }
}
