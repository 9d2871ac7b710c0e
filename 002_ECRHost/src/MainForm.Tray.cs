namespace ECRHost
{
    partial class MainForm
    {
        /// <summary>
        /// Toglie l'icona dalla tray prima della chiusura: su Mono un'icona (o un fumetto) ancora
        /// visibile all'uscita viene chiusa dal finalizzatore quando l'interfaccia è già terminata.
        /// </summary>
        internal void HideTrayIcon()
        {
            notifyIcon.Visible = false;
            notifyIcon.Dispose();
        }
    }
}
