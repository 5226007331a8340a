/*
 * Two table shapes: Round is 0 and default, Square is 1.
 */
namespace Zaltario.Fly.Server.Interface.Types {
    public enum TableKind {
        Round,
        Square
    }
}
