/*
 * Converts strings into printable bytes for an ordered list of code pages. Each character is
 * looked up first in the pages in order, then in a replacement table that gives ASCII text, and
 * otherwise becomes '?'. StringToTextBytes groups consecutive characters that resolve to the same
 * page into one TextBytes run. MapString rewrites a string so that characters found in no page are
 * replaced before layout.
 */
using System.Collections.Generic;
using System.Text;

namespace PrintingService.Drivers
{
  public class TextBytes
  {
    public TextBytes(CodePage codePage, byte[] text)
    {
      CodePage = codePage;
      Text = text;
    }

    public byte[] Text { get; set; }
    public CodePage CodePage { get; set; }
  }

  public class TextToTextBytesConverter : ITextToTextBytesConverter
  {
    public IEnumerable<TextBytes> StringToTextBytes(string str, IDictionary<char, string> replacements, List<CodePage> codePages)
    {
      if (string.IsNullOrEmpty(str))
        yield break;

      List<byte> bytes = new List<byte>();
      CodePage prevCodePage = null;

      foreach (var ch in str)
      {
        var (charCodePage, charCodes) = MapChar(ch, replacements, codePages);

        // Replacement and '?' characters all resolve to a null page, so adjacent ones merge into
        // one run. For example, two characters from page A followed by one replacement give a run
        // for A with 2 bytes and then a null-page run.
        if (charCodePage != prevCodePage)
        {
          if (bytes.Count > 0)
          {
            yield return new TextBytes(prevCodePage, bytes.ToArray());
            bytes.Clear();
          }
          // On the first character prevCodePage is null; if that character also resolves to null,
          // no switch happens and its bytes start a null-page run.
          prevCodePage = charCodePage;
        }
        bytes.AddRange(charCodes);
      }

      if (bytes.Count > 0)
        yield return new TextBytes(prevCodePage, bytes.ToArray());
    }

    //returns a string with characters replaced to ones that will be suported in the the provide code page(s)
    public string MapString(string str, IDictionary<char, string> replacements, List<CodePage> codePages)
    {
      StringBuilder sb = new StringBuilder();

      foreach (var ch in str)
      {
        var (charCodePage, charCodes) = MapChar(ch, replacements, codePages);

        if (charCodePage != null)
        {
          sb.Append(ch);
        }
        else
        {
          // ASCII encoding had already turned any non-ASCII character in a replacement into '?',
          // so the text appended here is plain ASCII.
          sb.Append(Encoding.ASCII.GetString(charCodes));
        }
      }

      return sb.ToString();
    }

    //return codepage and code byte(s) that should be used for given character
    private (CodePage codePage, byte[] bytes) MapChar(char ch, IDictionary<char, string> replacements, List<CodePage> codePages)
    {
      foreach (var codePage in codePages)
      {
        if (codePage.Mapping.TryGetValue(ch, out var charCode))
          return (codePage, new byte[] { charCode });
      }

      // A null replacement table is allowed and sends every unmapped character straight to '?'.
      if (replacements != null && replacements.TryGetValue(ch, out var str))
        return (null, Encoding.ASCII.GetBytes(str));

      return (null, new byte[] { (byte)'?' });
    }
  }
}
