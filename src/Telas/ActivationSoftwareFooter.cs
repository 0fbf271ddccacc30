/*
 * Turns service and session events into text on the main window's status strip. One label shows
 * the operation mode with a coloured background and a two-line tooltip, and the other shows the
 * last session number as a link. The constructor builds both labels and shows local mode and the
 * stored last session. Every label change, from the constructor or a listener method, is wrapped
 * in statusStrip.InvokeIfRequired.
 */
using System;
using System.Windows.Forms;
using ActivationSoftware.SatServices;
using ActivationSoftware.Sessao;
using ActivationSoftware.Utils;

namespace ActivationSoftware.Telas
{
    /// <summary>
    /// The main window's footer: the operation mode (local, remote on the broker, remote on a
    /// SAT) and the last session number, which opens Consultar Sessão when clicked. The listener
    /// calls come from worker threads.
    /// </summary>
    class ActivationSoftwareFooter : RemoteServiceListener, RemoteSATConnection, NumberSessionChanged
    {
        private readonly StatusStrip statusStrip;
        private readonly ToolStripStatusLabel lblModo;
        private readonly ToolStripStatusLabel lblSessao;

        public ActivationSoftwareFooter(StatusStrip statusStrip, Action onSessionClick)
        {
            this.statusStrip = statusStrip;
            statusStrip.ShowItemToolTips = true;
            lblModo = new ToolStripStatusLabel();
            lblSessao = new ToolStripStatusLabel();
            // Spring lets the session label take the strip's remaining width, so with right
            // alignment its text sits at the far end.
            lblSessao.Spring = true;
            lblSessao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblSessao.IsLink = true;
            // The footer itself opens nothing; a click only runs the action passed to the
            // constructor.
            lblSessao.Click += (sender, e) => onSessionClick();
            statusStrip.Items.Add(lblModo);
            statusStrip.Items.Add(lblSessao);

            setModo("Modo: Local", Constants.TOOLTIP_SAT_OPERATION_MODE_LOCAL_TITLE, Constants.TOOLTIP_SAT_OPERATION_MODE_LOCAL_MSG, Constants.ACTIVATIONSOFTWARE_GREEN);
            PelrizoSessionRegister last = NumberSession.Instance().getLastRegister();
            // A null last register becomes a null number here, which setSessao shows as Nenhuma
            // sessão.
            setSessao(last == null ? null : last.NumberSession);
        }

        private void setModo(string text, string title, string message, System.Drawing.Color color)
        {
            statusStrip.InvokeIfRequired(() =>
            {
                lblModo.Text = text;
                // Title and message go on separate lines of the same tooltip.
                lblModo.ToolTipText = title + Environment.NewLine + message;
                lblModo.BackColor = color;
            });
        }

        private void setSessao(string numberSession)
        {
            statusStrip.InvokeIfRequired(() =>
            {
                lblSessao.Text = numberSession == null ? "Nenhuma sessão" : "Última Sessão: " + numberSession;
            });
        }

        /// <summary>
        /// Remote mode starts yellow with the not-configured message until a SAT connect event
        /// turns it green.
        /// </summary>
        void RemoteServiceListener.onRemoteServiceStart(string networkName)
        {
            setModo("Modo: Remoto (" + networkName + ") - S@T não conectado", Constants.TOOLTIP_SAT_OPERATION_MODE_REMOTE_TITLE, Constants.TOOLTIP_SAT_OPERATION_MODE_REMOTE_NOT_CONFIGURED, Constants.ACTIVATIONSOFTWARE_YELLOW);
        }

        void RemoteServiceListener.onRemoteServiceStop()
        {
            setModo("Modo: Local", Constants.TOOLTIP_SAT_OPERATION_MODE_LOCAL_TITLE, Constants.TOOLTIP_SAT_OPERATION_MODE_LOCAL_MSG, Constants.ACTIVATIONSOFTWARE_GREEN);
        }

        void RemoteSATConnection.onRemoteSATConnect(string networkName, string localName, string satRemote)
        {
            setModo("Modo: Remoto (" + networkName + ") - S@T " + satRemote, Constants.TOOLTIP_SAT_OPERATION_MODE_REMOTE_TITLE, Constants.TOOLTIP_SAT_OPERATION_MODE_REMOTE_OK, Constants.ACTIVATIONSOFTWARE_GREEN);
        }

        /// <summary>
        /// A disconnect turns the mode red but keeps the network and SAT names in the text. Only a
        /// remote service stop brings back local mode in green.
        /// </summary>
        void RemoteSATConnection.onRemoteSATDisconnect(string networkName, string localName, string satRemote)
        {
            setModo("Modo: Remoto (" + networkName + ") - S@T " + satRemote + " desconectado", Constants.TOOLTIP_SAT_OPERATION_MODE_REMOTE_TITLE, Constants.TOOLTIP_SAT_OPERATION_MODE_REMOTE_NOT_CONNECTED, Constants.ACTIVATIONSOFTWARE_RED);
        }

        void NumberSessionChanged.lastNumberSessionChanged(string newSession)
        {
            setSessao(newSession);
        }
    }
}
