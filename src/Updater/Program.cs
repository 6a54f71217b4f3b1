/*
 * Entry point: parses the command-line options, warns when the updater itself is out of date,
 * loads the server content through UpdaterManager, then runs the main window. Only --root is
 * required. A parse error, a missing root or a failure in Initialize shows the error and exits,
 * while a failed version check is shown and then ignored.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using LorleTec.Updater.Interaction;
using Mono.Options;

namespace LorleTec.Updater
{
    internal static class Program
    {
        /// <summary>
        /// Punto di ingresso dell'updater.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string root = null;
            string user = null;
            string source = null;
            // dest defaults to an empty string, unlike the other options, which stay null when
            // absent.
            string dest = "";
            bool unattended = false;
            // Options ending in "=" take a value, while --unattended is a flag whose v is non-null
            // when it is given.
            OptionSet options = new OptionSet()
            {
                { "root=", "cartella radice del server degli aggiornamenti", v => root = v },
                { "user=", "id dell'utente", v => user = v },
                { "source=", "pacchetto installato, relativo alla radice", v => source = v },
                { "dest=", "cartella in cui installare il pacchetto", v => dest = v },
                { "unattended", "installa l'aggiornamento senza chiedere nulla", v => unattended = v != null },
            };

            // Visual styles are set before any window is created, including the error dialogs
            // shown below.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                options.Parse(args);
                if (string.IsNullOrEmpty(root))
                    throw new OptionException("Manca l'opzione --root=URI", "root");
            }
            catch (OptionException ex)
            {
                ShowError(ex);
                return;
            }

            try
            {
                string remoteVer;
                string localVer = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                if (!UpdaterManager.CheckVersion(localVer, out remoteVer))
                    MessageBox.Show(string.Format("È disponibile la versione {0} dell'updater (installata: {1})", remoteVer, localVer), "Updater", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }

            UpdaterManager manager = new UpdaterManager(root);
            try
            {
                manager.Initialize(user, source);
            }
            catch (Exception ex)
            {
                ShowError(ex);
                return;
            }

            // Runs the message loop until the form closes, which FormUpdater does by itself in
            // unattended runs.
            Application.Run(new FormUpdater(manager, dest, unattended));
        }

        private static void ShowError(Exception ex)
        {
            using (FormErrorMessage form = new FormErrorMessage(ex))
            {
                form.ShowDialog();
            }
        }
    }
}
