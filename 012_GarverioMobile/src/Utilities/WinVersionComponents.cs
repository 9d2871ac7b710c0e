/*
 * Indexes of the version parts, with Build at 0, ahead of Major, Minor and Release.
 */
namespace Garverio.Mobile.Utilities
{
    public enum WinVersionComponents
    {
        Build = 0,
        Major = 1,
        Minor = 2,
        Release = 3
    }
}
