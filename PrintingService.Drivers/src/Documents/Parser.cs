/*
 * Splits an input string into tokens using one combined regular expression, and checks those
 * tokens against expected token ids. A derived parser supplies the token set through
 * CreateScanner, sets InputBuffer, then walks the input with repeated Expect calls. Scanner holds
 * the buffer position and the current token. Parser copies each checked token into its own fields
 * before the scanner advances, so CurrentToken and CurrentValue describe the token just accepted
 * while the scanner already sits on the next one.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace PrintingService.Drivers.Documents
{
    public abstract class Parser
    {
        /// <summary>
        /// CreateScanner runs here, before the derived class's constructor body, so it must not
        /// rely on fields that body sets.
        /// </summary>
        public Parser()
        {
            _Scanner = CreateScanner();
        }

        protected abstract Scanner CreateScanner();

        protected class TokenDescriptor
        {
            public TokenDescriptor(object tokenId, string regex)
            {
                _Regex = regex;
                _TokenId = tokenId;
            }

            public string Regex { get { return _Regex; } }
            public object TokenId { get { return _TokenId; } }


            private string _Regex;
            private object _TokenId;
        }

        protected class Scanner
        {
            public Scanner(TokenDescriptor[] tokenDescriptors) : this(null, null, tokenDescriptors)
            {
            }

            /// <summary>
            /// Joins every token regex into one alternation, each wrapped in its own group, in this
            /// order: given tokens, then whitespace, then invalid. _TokenDescriptors is filled in
            /// the same order, so capture group j maps to descriptor j-1; that holds only while
            /// token regexes add no capturing groups of their own. Alternation tries branches left
            /// to right, so an earlier token wins when two match at the same spot, and the invalid
            /// token catches only what nothing else does. Example: digits \d+, word [a-z]+ and
            /// whitespace \s+ give (\d+)|([a-z]+)|(\s+).
            /// </summary>
            public Scanner(TokenDescriptor whiteSpaceToken, TokenDescriptor invalidToken, TokenDescriptor[] tokens)
            {
                _TokenDescriptors = new TokenDescriptor[tokens.Length + (whiteSpaceToken == null ? 0 : 1) + (invalidToken == null ? 0 : 1)];
                String pattern = "";

                for (int i = 0; i < tokens.Length; i++)
                {
                    _TokenDescriptors[i] = tokens[i];

                    if (pattern.Length > 0)
                    {
                        pattern += "|";
                    }

                    pattern += ("(" + tokens[i].Regex + ")");
                }

                _WhiteSpaceToken = whiteSpaceToken;
                if (_WhiteSpaceToken != null)
                {
                    _TokenDescriptors[tokens.Length] = _WhiteSpaceToken;
                    if (pattern.Length > 0)
                    {
                        pattern += "|";
                    }

                    pattern += ("(" + _WhiteSpaceToken.Regex + ")");
                }

                _InvalidToken = invalidToken;
                if (_InvalidToken != null)
                {
                    _TokenDescriptors[tokens.Length + (_WhiteSpaceToken == null ? 0 : 1)] = _InvalidToken;
                    if (pattern.Length > 0)
                    {
                        pattern += "|";
                    }

                    pattern += ("(" + _InvalidToken.Regex + ")");
                }

                _TokenPattern = new Regex(pattern);
            }

            public string InputBuffer
            {
                get { return _Buffer; }
                set
                {
                    // Only a changed value resets the scan; assigning the same string again keeps
                    // the current position.
                    if ((_Buffer == null && value != null) || (_Buffer != null && !_Buffer.Equals(value)))
                    {
                        _Buffer = value;
                        Reset();
                    }
                }
            }

            public object CurrentToken
            {
                get
                {
                    if (_Bof)
                    {
                        throw new Exception("No current token. Call NextToken first.");
                    }

                    return _CurrentToken;
                }
            }

            public string CurrentValue
            {
                get
                {
                    if (_Bof)
                    {
                        throw new Exception("No current value. Call NextToken first.");
                    }

                    return _CurrentValue;
                }
            }

            public bool Eof { get { return _Eof; } }

            public bool Bof { get { return _Bof; } }

            /// <summary>
            /// Advances to the next non-whitespace token and returns false once the buffer is used
            /// up. With the pattern above on "ab 12", the first call matches group 2 and gives the
            /// word id with value "ab", leaving position 2. The next call matches whitespace,
            /// loops, then matches "12" as the digit id, leaving position 5.
            /// </summary>
            public bool NextToken()
            {
                do
                {
                    // A call after the end was reported throws instead of returning false again;
                    // Reset sets this flag at once for a null or empty buffer, so the first call
                    // on such input throws.
                    if (_Eof)
                    {
                        throw new Exception("No more tokens in input buffer.");
                    }

                    if (_CurrentBufferPosition >= _Buffer.Length)
                    {
                        _Eof = true;
                        return false;
                    }

                    // Match searches from the position onward, so a match that starts later means
                    // the characters in between matched no token.
                    Match match = _TokenPattern.Match(_Buffer, _CurrentBufferPosition);

                    if (match.Success)
                    {
                        if (match.Index != _CurrentBufferPosition)
                        {
                            throw new Exception("Invalid token set. Tokens don't cover all posible input.");
                        }

                        for (int j = 1; j < match.Groups.Count; j++)
                        {
                            if (match.Groups[j].Captures.Count > 0)
                            {
                                _CurrentToken = _TokenDescriptors[j - 1].TokenId;
                                break;
                            }
                        }

                        // A zero-length match would leave the position unchanged and repeat
                        // forever.
                        if (match.Length == 0)
                        {
                            throw new Exception(String.Format("Invalid token: {0}. Token's regular expression can't result in zero length match.", this._CurrentToken));
                        }

                        _CurrentValue = match.Value;
                        _Bof = false;
                        _CurrentBufferPosition = match.Index + match.Length;
                    }
                    else
                    {
                        throw new Exception("Invalid token set. Tokens don't cover all posible input.");
                    }
                }
                while (_WhiteSpaceToken != null && _WhiteSpaceToken.TokenId == _CurrentToken);

                return true;
            }

            public void Reset()
            {
                _Bof = true;
                _CurrentBufferPosition = 0;
                _Eof = String.IsNullOrEmpty(_Buffer);
            }

            private Regex _TokenPattern;
            private TokenDescriptor[] _TokenDescriptors;
            private object _CurrentToken;
            private string _CurrentValue;
            private Boolean _Bof = true;
            private Boolean _Eof = true;
            private string _Buffer;
            private int _CurrentBufferPosition;
            private TokenDescriptor _WhiteSpaceToken;
            private TokenDescriptor _InvalidToken;
        }

        protected string InputBuffer { get { return _Scanner.InputBuffer; } set { _Scanner.InputBuffer = value; } }

        protected bool Eof { get { return _Scanner.Eof; } }

        protected string CurrentValue { get { return _CurrentValue; } }

        protected object CurrentToken { get { return _CurrentToken; } }

        /// <summary>
        /// Accepts the current token if it equals firstToken or any of otherTokens, then moves the
        /// scanner on. The first call after a buffer is set primes the scanner, which starts before
        /// the first token. On a mismatch the message lists every expected id and the text actually
        /// found, and CurrentToken and CurrentValue are already updated.
        /// </summary>
        protected void Expect(object firstToken, params object[] otherTokens)
        {
            if (_Scanner.Bof)
            {
                _Scanner.NextToken();
            }

            _CurrentToken = _Scanner.CurrentToken;
            _CurrentValue = _Scanner.CurrentValue;

            if (!_Scanner.CurrentToken.Equals(firstToken))
            {
                bool found = false;
                for (int i = 0; i < otherTokens.Length; i++)
                {
                    if (otherTokens[i].Equals(_Scanner.CurrentToken))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(firstToken.ToString());
                    for (int i = 0; i < otherTokens.Length; i++)
                    {
                        sb.Append(", ");
                        sb.Append(otherTokens[i]);
                    }

                    throw new Exception(String.Format("Expected token not found. Expected [{0}], Found: {1}", sb.ToString(), _CurrentValue));
                }
            }

            // At the end of input this returns false and sets Eof instead of throwing, so the last
            // token can be accepted.
            _Scanner.NextToken();
        }
        private Scanner _Scanner;
        private string _CurrentValue;
        private object _CurrentToken;
    }
}
