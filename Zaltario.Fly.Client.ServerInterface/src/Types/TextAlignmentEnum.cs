/*
 * Three horizontal alignments, with Left as 0 and the default.
 */
namespace Zaltario.Fly.Server.Interface.Types {
    public enum TextAlignmentEnum {
        Left,
        Center,
        Right
    }
}
