/*
 * Kinds of parsed profile lines, with -1 marking lines that failed to parse.
 */
namespace evderix.Utils {
    public enum ProfileLineType {
        Error = -1,
        Empty = 0,
        Comment = 1,
        Section = 2,
        Data = 3
    }
}
