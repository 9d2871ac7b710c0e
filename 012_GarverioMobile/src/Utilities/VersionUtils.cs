/*
 * Compares version strings or System.Version values numerically, component by component, so "1.10"
 * is greater than "1.9" and "1.2.0" is greater than "1.2". A malformed string throws from the
 * Version constructor.
 */
using System;

namespace Garverio.Mobile.Utilities
{
    public static class VersionUtils
    {
        public static bool IsAGreaterThanB(string versionA, string versionB) 
        {
            System.Version vA = new System.Version(versionA);
            System.Version vB = new System.Version(versionB);

            return IsAGreaterThanB(vA, vB);
        }

        public static bool IsAGreaterThanB(System.Version versionA, System.Version versionB)
        {
            return versionA.CompareTo(versionB) > 0;
        }
    }
}
