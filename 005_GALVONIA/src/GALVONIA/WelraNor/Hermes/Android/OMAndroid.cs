/*
 * Declares the callback shapes the Android commands use: an activity's integer result code with
 * its named extras, an error description, and the list of installed packages.
 */
using System.Collections.Generic;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;


namespace GALVONIA.WelraNor.Hermes.Android
{
    /// <summary>
    /// Collection of delegate definitions.
    /// </summary>
    public delegate void ActivityFinishedDelegate(int resultCode, IDictionary<string, object> extras);
    public delegate void ActivityErrorDelegate(string errorDescription);
    public delegate void PackageListDelegate(IList<PackageInfo> packages);
}
