/*
 * Defines argument types and delegates that pass progress (a message with a percentage), a Version
 * value, or a bare percentage to handlers.
 */
using System;

namespace MiriLio
{
    public class InitilizationEventArgs : EventArgs
    {
        public string Message { get; private set; }
        public int PercentDone { get; private set; }

        /// <summary>
        /// Both properties have private setters, so handlers cannot change the values set here.
        /// </summary>
        public InitilizationEventArgs(string message, int percentDone)
        {
            Message = message;
            PercentDone = percentDone;
        }
    }

    public class NewVersionInstalledEventArgs : EventArgs
    {
        public Version Version { get; private set; }

        public NewVersionInstalledEventArgs(Version version)
        {
            Version = version;
        }
    }

    public delegate void InitilizationEventHandler(InitilizationEventArgs e);

    public delegate void NewVersionInstalledEventHandler(NewVersionInstalledEventArgs e);

    /// <summary>
    /// Unlike the two delegates above, this one receives a plain int rather than an EventArgs
    /// object.
    /// </summary>
    public delegate void BackupRestoreCallback(int percentDone);
}
