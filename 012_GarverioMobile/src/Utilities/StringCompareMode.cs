/*
 * Two comparison modes, exact match or contains; IsEqualTo is another name for scmMatch.
 */
namespace Garverio.Mobile.Utilities
{
    public enum StringCompareMode
    {
        scmMatch,
        scmContains,

        IsEqualTo = scmMatch
    }
}
