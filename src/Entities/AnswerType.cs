/*
 * Answer kinds: free text is 1, choice is 2.
 */
namespace evderix.Entities {
    public enum AnswerType {
        Text = 1,
        Choice = 2
    }
}
