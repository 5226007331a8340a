/*
 * Five glyph placements for a button, implicitly numbered 0 to 4.
 */
namespace Zaltario.Fly.Server.Interface.Types {
    public enum ButtonLayout {
        blGlyphLeft,
        blGlyphRight,
        blGlyphTop,
        blGlyphBottom,
        blGlyphCenter
    }
}
