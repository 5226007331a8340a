/*
 * Exposes one shared code page that maps a fixed set of box-drawing, shade and block characters to
 * single printer bytes; any character missing from the table has no entry in Mapping, so
 * converters go on to other pages or to replacements.
 */
using System.Collections.Generic;

using Dict = System.Collections.Generic.Dictionary<char, byte>;

namespace PrintingService.Drivers
{
  public class CPBoxDrawing : CodePage
  {
    /// <summary>
    /// A private constructor leaves Instance as the only object of this class.
    /// </summary>
    private CPBoxDrawing()
    {
    }

    static readonly IReadOnlyDictionary<char, byte> _Mapping = new Dict
    {
      { '░', 176 }, { '▒', 177 }, { '▓', 178 }, { '│', 179 },
      { '┤', 180 }, { '╣', 185 }, { '║', 186 }, { '╗', 187 },
      { '╝', 188 }, { '┐', 191 }, { '└', 192 }, { '┴', 193 },
      { '┬', 194 }, { '├', 195 }, { '─', 196 }, { '┼', 197 },
      { '╚', 200 }, { '╔', 201 }, { '╩', 202 }, { '╦', 203 },
      { '╠', 204 }, { '═', 205 }, { '╬', 206 }, { '┘', 217 },
      { '┌', 218 }, { '█', 219 }, { '▄', 220 }, { '▀', 223 },
      { '■', 254 }
    };

    public override IReadOnlyDictionary<char, byte> Mapping => _Mapping;

    public static CodePage Instance { get; } = new CPBoxDrawing();
  }
}
