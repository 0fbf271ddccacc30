/*
 * Builds the main window, which groups the tab pages into menu contexts and shows one context's
 * pages at a time through a selection manager. At construction, initLists wraps each page in an
 * adapter, registers each context with its menu item, restores each page's saved control values
 * from a binary-serialized FormState, and attaches the footer to the MQTT service and session
 * listeners. On closing, each page writes its values back into the same FormState, which is saved
 * to the same file before the MQTT service stops. Static helpers on the single Instance let pages,
 * from any thread, disable the window and lay a progress overlay over a control collection, then
 * remove it.
 */
using System.Windows.Forms;
using System;
using ActivationSoftware.Telas;
using ActivationSoftware.Utils;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using System.Collections.Generic;
using ActivationSoftware.Telas.Pages;
using System.Configuration;
using System.Globalization;
using System.Threading;
using ActivationSoftware.Sessao;
using ActivationSoftware.SatServices;
using Timer = System.Windows.Forms.Timer;

namespace ActivationSoftware
{
    public partial class FormPrincipal : Form
    {
        /// <summary>
        /// Set only at the end of the constructor, after initLists, so the static helpers that read
        /// Instance cannot be used before then.
        /// </summary>
        private static FormPrincipal instance = null;
        public static FormPrincipal Instance => instance;

        /// <summary>
        /// Holds the seven context lists in a fixed order; the loops in initLists and
        /// FormPrincipal_FormClosing flatten it to reach every adapter.
        /// </summary>
        private List<List<CustomTabPageAdapter>> contextos;
        private List<CustomTabPageAdapter> ativacao;
        private List<CustomTabPageAdapter> atualizacao;
        private List<CustomTabPageAdapter> consultas;
        private List<CustomTabPageAdapter> bloqueioDesbloqueio;
        private List<CustomTabPageAdapter> configuracao;
        private List<CustomTabPageAdapter> validacao;
        private List<CustomTabPageAdapter> modoOperacao;
        private ActivationSoftwareFooter footer;
        private static readonly string SERIALIZATION_FILE = FileUtils.getPathInAppdataDirectory("form.ser");
        private static readonly string CONFIGURATION_APP_FILE = FileUtils.getPathInAppdataDirectory("appconfig.ser");
        public static string APPLICATION_VERSION { get; private set; }
        /// <summary>
        /// Shared with every page: restoreControls reads it at startup and onFormClose fills it at
        /// closing.
        /// </summary>
        public static FormState formState;
        /// <summary>
        /// Replaced with a new Timer by each timed call to setTimedProcess; the one made in
        /// initLists is never started, so disableProgressBar skips its stop branch for untimed
        /// overlays.
        /// </summary>
        private Timer timer;
        private ProgressBar pbWaiting;
        private Label lbAguarde;
        private Panel panelProcessing;

        private void initLists()
        {
            // The overlay controls are created once and reused: setTimedProcess adds them to a
            // collection and disableProgressBar removes them again.
            pbWaiting = new ProgressBar();
            pbWaiting.Style = ProgressBarStyle.Marquee;
            lbAguarde = new Label();
            lbAguarde.AutoSize = true;
            panelProcessing = new Panel();
            timer = new Timer();

            ativacao = new List<CustomTabPageAdapter>();
            atualizacao = new List<CustomTabPageAdapter>();
            bloqueioDesbloqueio = new List<CustomTabPageAdapter>();
            consultas = new List<CustomTabPageAdapter>();
            configuracao = new List<CustomTabPageAdapter>();
            validacao = new List<CustomTabPageAdapter>();
            modoOperacao = new List<CustomTabPageAdapter>();


            contextos = new List<List<CustomTabPageAdapter>>();
            contextos.Add(ativacao);
            contextos.Add(atualizacao);
            contextos.Add(bloqueioDesbloqueio);
            contextos.Add(consultas);
            contextos.Add(configuracao);
            contextos.Add(validacao);
            contextos.Add(modoOperacao);

            //configuracao
            configuracao.Add(new CustomTabPageAdapter(this.tabPageConfigurarRede));
            // The order of each Add fixes the page's index inside its list.
            configuracao.Add(new CustomTabPageAdapter(this.tabPageTrocar));

            //bloqueio/desbloqueio
            bloqueioDesbloqueio.Add(new CustomTabPageAdapter(this.tabPageBloquear));
            bloqueioDesbloqueio.Add(new CustomTabPageAdapter(this.tabPageDesbloquear));

            //consulta 
            consultas.Add(new CustomTabPageAdapter(this.tabPageConsultarSAT));
            consultas.Add(new CustomTabPageAdapter(this.tabPageConsultarStatus));
            consultas.Add(new CustomTabPageAdapter(this.tabPageExtrairLogs));
            consultas.Add(new CustomTabPageAdapter(this.tabPageConsultarSessao));
            consultas.Add(new CustomTabPageAdapter(this.tabPageTesteFimAFim));
            // The consultas list gets six pages; across all lists, each of the 18 tab page fields
            // is wrapped exactly once.
            consultas.Add(new CustomTabPageAdapter(this.tabPageConsultarRede));

            //atualizaçao
            atualizacao.Add(new CustomTabPageAdapter(this.tabPageAtualizar));

            //ativaçao
            ativacao.Add(new CustomTabPageAdapter(this.tabPageAtivar));
            ativacao.Add(new CustomTabPageAdapter(this.tabPageAssociar));
            ativacao.Add(new CustomTabPageAdapter(this.tabPageComunicarCertificado));
            // The validacao and modoOperacao pages carry no heading comment; the two modoOperacao
            // pages sit at index 0 (broker) and 1 (remote SAT).
            validacao.Add(new CustomTabPageAdapter(this.tabPageValidadorDadosVenda));
            validacao.Add(new CustomTabPageAdapter(this.tabPageValidadorDadosCancelamento));
            modoOperacao.Add(new CustomTabPageAdapter(this.tabPageConfiguracaoBroker));
            modoOperacao.Add(new CustomTabPageAdapter(this.tabPageModoOperacao));

            // Pairs each menu item with its list of pages; ativaçãoToolStripMenuItem is also
            // passed to the Builder constructor itself.
            this.tabSelectionManager = new ToolStripManagedTabPages.Builder(this.tabControl, ativaçãoToolStripMenuItem)
                    .addEntry(ativaçãoToolStripMenuItem, ativacao)
                    .addEntry(bloqueioToolStripMenuItem, bloqueioDesbloqueio)
                    .addEntry(atualizaçãoToolStripMenuItem, atualizacao)
                    .addEntry(consultasToolStripMenuItem, consultas)
                    .addEntry(validarDadosToolStripMenuItem, validacao)
                    .addEntry(configuraçãoToolStripMenuItem, configuracao)
                    .addEntry(modoOperacaoConfigurarToolStripMenuItem, modoOperacao, (tabs) => {
                        // For the modoOperacao entry, this picks tabs[1], the remote SAT page,
                        // when the MQTT service reports running, and tabs[0], the broker page,
                        // otherwise; it depends on the Add order above.
                        if (SatServiceLocator.getInstance().getMqttSatService().isRunning()) return tabs[1];
                        else return tabs[0];
                    })
                .build();

            // Exit closes the forms, which raises FormClosing, so the state save below still runs.
            this.sairToolStripMenuItem.Click += (e, h) =>
                    {
                    Application.Exit();
                    };

            // Must come before the loop, because each page restores itself from the formState
            // loaded here.
            deserializeCachedFormState();

            foreach (var list in contextos.SelectMany(i => i))
            {
                // The page shows its help tooltip on a PictureBox, with the text looked up by the
                // page's type name.
                CustomTabPage ctp = list.CustomTabPage;
                ctp.restoreControls(formState);
                ToolTip tip = ctp.getTooltip();
                PictureBox pb = ctp.getPictureBox();
                FileUtils.setToolTip(tip, pb, list.CustomTabPage.GetType().Name);

                pb.Cursor = Cursors.Help;
                pb.Click += delegate
                {
                    // Mono hides a tip opened under the pointer at once; beside the icon it stays.
                    tip.Show(tip.GetToolTip(pb), pb, pb.Width, pb.Height);
                };
            }

            // The footer is registered on three sources: remote service events, remote SAT
            // connection events and session number changes.
            footer = new ActivationSoftwareFooter(activationFooter, activationSoftwareFooterClicked);
            SatServiceLocator.getInstance().getMqttSatService().addRemoteServiceListener(footer);
            SatServiceLocator.getInstance().getMqttSatService().addRemoteSATConnectionListener(footer);
            NumberSession.Instance().addListener(footer);
        }

        /// <summary>
        /// Selects the default query on the session page, then finds the adapter that wraps that
        /// page and selects it; First() finds it because the page is in the consultas list.
        /// </summary>
        private void activationSoftwareFooterClicked()
        {
            this.tabPageConsultarSessao.setConsultaPadraoSelecionada();
            var listAdapter = contextos.SelectMany(list => list).Where(ctpAdapter => ctpAdapter.CustomTabPage == this.tabPageConsultarSessao).First();
            this.tabSelectionManager.setSelected(listAdapter);
        }

        /// <summary>
        /// Reads the state saved at the previous close, with FormStateBinder checking each type
        /// named in the stream before it is loaded.
        /// </summary>
        private void deserializeCachedFormState()
        {
            try
            {
                // Open fails with FileNotFoundException on the first run, which lands in the reset
                // branch below.
                using (Stream stream = new FileStream(SERIALIZATION_FILE, FileMode.Open, FileAccess.Read))
                {
                    // A root object that is not a FormState fails this cast with
                    // InvalidCastException, which also resets the state.
                    formState = (FormState)(new BinaryFormatter() { Binder = new FormStateBinder() }).Deserialize(stream);
                }
            }
            catch (Exception e)
            {
                // A file that cannot be opened (missing file or folder, denied, locked), rejected or
                // unreadable content, or another root type resets the state to a new FormState.
                // Any other exception is swallowed and leaves formState as it already was.
                if (e is IOException || e is UnauthorizedAccessException || e is SerializationException || e is InvalidCastException)
                {
                    formState = new FormState();
                }
            }
        }

        /// <summary>
        /// FileMode.Create replaces any earlier file rather than appending to it.
        /// </summary>
        private void serializeCachedFormState()
        {
            try
            {
                using (Stream stream = new FileStream(SERIALIZATION_FILE, FileMode.Create, FileAccess.Write))
                {
                    (new BinaryFormatter()).Serialize(stream, formState);
                }
            }
            catch (Exception e)
            {
                if (!(e is FileNotFoundException || e is SerializationException || e is System.Security.SecurityException))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Resolves each type named in the serialized stream and refuses, with a
        /// SerializationException, any type that cannot be found or that isAllowed rejects.
        /// </summary>
        private sealed class FormStateBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The false argument makes GetType return null instead of throwing when the type
                // cannot be found.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !isAllowed(type))
                    throw new SerializationException("Tipo não permitido: " + typeName);
                return type;
            }

            /// <summary>
            /// Allows arrays and generics only when their element or argument types pass too,
            /// rejects any delegate type, allows any type from FormState's assembly, and from the
            /// core library allows only the System, System.Collections and
            /// System.Collections.Generic namespaces, minus DelegateSerializationHolder.
            /// </summary>
            private static bool isAllowed(Type type)
            {
                if (type.IsArray)
                    return isAllowed(type.GetElementType());
                // Example: List<string> passes because string is in System, while a generic with a
                // rejected argument fails before its own assembly is checked.
                if (type.IsGenericType && !type.GetGenericArguments().All(isAllowed))
                    return false;
                if (typeof(Delegate).IsAssignableFrom(type))
                    return false;
                if (type.Assembly == typeof(FormState).Assembly)
                    return true;
                return type.Assembly == typeof(object).Assembly
                    && (type.Namespace == "System" || type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic")
                    && type.Name != "DelegateSerializationHolder";
            }
        }

        /// <summary>
        /// Returned by updateProgressBar to say whether the bar ended at its top, at zero, or
        /// between them.
        /// </summary>
        internal enum ProgressBarState
        {
            VALUE_MAX,
            VALUE_MIN,
            VALUE_RANGE
        }

        /// <summary>
        /// The change that updateProgressBar applies to the bar.
        /// </summary>
        internal enum ProgressBarValue
        {
            MAXIMUM,
            INCREMENT,
            DECREMENT
        }

        private delegate void SetEnabledCallback(bool enable);
        private delegate void SetEnabledCallbackCtrl(bool enable, Control.ControlCollection ctrl);

        /// <summary>
        /// AppSettings must hold a DefaultCulture key; CultureInfo throws when given null. The
        /// culture is set before InitializeComponent so the controls are built under it.
        /// </summary>
        public FormPrincipal()
        {
            CultureInfo culture = new CultureInfo(ConfigurationManager.AppSettings["DefaultCulture"]);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;

            // InitializeComponent must run before initLists, which wraps the tab page fields it
            // creates.
            InitializeComponent();
            this.Text = "SAT - Software de Ativação v"+ SoftwareInformation.SOFTWARE_VERSION;
            initLists();
            HashTableIbge.init();
            instance = this;
            // KeyPreview lets the form's KeyPress handler see keys before the focused control
            // does.
            this.KeyPreview = true;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // Calls the handler once by hand for whatever tab is selected now, since any selection
            // made before the subscription above did not reach it.
            this.tabControl_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Advances the timed bar one step per tick and stops the timer once updateProgressBar
        /// reports the top.
        /// </summary>
        internal static void timer_tick_handle(object sender, EventArgs e)
        {
            var state = updateProgressBar(Instance.pbWaiting, ProgressBarValue.INCREMENT);
            if (state == ProgressBarState.VALUE_MAX)
                Instance.timer.Stop();
        }
        
        /// <summary>
        /// Disables the tabs and menu and lays a panel, a progress bar and a label over ctrl,
        /// centred on ctrl.Owner; a call from another thread is passed to the UI thread through
        /// Invoke.
        /// </summary>
        internal static void setTimedProcess(Control.ControlCollection ctrl, String message, int timeEstimateMs)
        {
            if (Instance.tabControl.InvokeRequired)
            {
                Instance.tabControl.Invoke(new Action(() => setTimedProcess(ctrl, message, timeEstimateMs)));//set method call to itself when thread is correct
            }
            else
            {
                //controls
                Instance.tabControl.Enabled = false;
                Instance.menuStrip.Enabled = false;

                // Estimates over 5000 ms get a continuous bar moved by the timer; 5000 ms or less
                // get a marquee.
                if (timeEstimateMs > 5000)
                {
                    Instance.pbWaiting.Style = ProgressBarStyle.Continuous;
                    Instance.pbWaiting.Maximum = 500;
                    Instance.pbWaiting.Step = 1;
                    Instance.pbWaiting.Value = 0;
                    Instance.timer = new Timer();
                    // Spreads 500 steps over the estimate: for 10000 ms the interval is 20 ms, so
                    // the bar reaches its top after about 10 seconds.
                    Instance.timer.Interval = timeEstimateMs / Instance.pbWaiting.Maximum;
                    Instance.timer.Tick += new EventHandler(timer_tick_handle);
                    Instance.timer.Start();
                }
                else
                {
                    Instance.pbWaiting.Style = ProgressBarStyle.Marquee;
                }

                // A null or empty message falls back to the default text.
                if (message != null && message != string.Empty)
                {
                    Instance.lbAguarde.Text = message;
                }
                else
                    Instance.lbAguarde.Text = "Por favor, aguarde...";

                //color
                Color aguardeColor = Color.FromArgb(221, 221, 221);

                //progress bar size, location
                Instance.pbWaiting.Size = new Size(ctrl.Owner.Width / 2, (ctrl.Owner.Height / 8));
                // For an owner 674 wide and 251 high, the bar is 337 by 31 at (168, 110).
                Instance.pbWaiting.Location = new Point((ctrl.Owner.Width - Instance.pbWaiting.Width) / 2, (ctrl.Owner.Height - Instance.pbWaiting.Height) / 2);

                //text
                Instance.lbAguarde.Font = new Font(Instance.lbAguarde.Font.FontFamily, 12, FontStyle.Bold);
                Instance.lbAguarde.Size = new Size(Instance.pbWaiting.Size.Width, Instance.pbWaiting.Size.Height);
                // With the same owner the label, as large as the bar, sits 34 pixels lower, at
                // (168, 144), just under the bar.
                Instance.lbAguarde.Location = new Point(
                    (ctrl.Owner.Width - Instance.lbAguarde.Width) / 2,
                    ((ctrl.Owner.Height - Instance.lbAguarde.Height) / 2) + (Instance.pbWaiting.Height + 3));
                Instance.lbAguarde.AutoSize = false;
                Instance.lbAguarde.BackColor = aguardeColor;
                Instance.lbAguarde.TextAlign = ContentAlignment.MiddleCenter;

                //background panel
                Instance.panelProcessing.Size = new Size((int)(ctrl.Owner.Width * 0.66), (ctrl.Owner.Height / 2));
                // With the same owner the panel is 444 by 125 at (115, 68); the cast truncates 674
                // × 0.66 = 444.84.
                Instance.panelProcessing.Location = new Point((ctrl.Owner.Width - Instance.panelProcessing.Width) / 2, 5 + ((ctrl.Owner.Height - Instance.panelProcessing.Height) / 2));
                Instance.panelProcessing.BackColor = aguardeColor;

                // The panel is added first and the label last, each brought to front, so the label
                // ends on top, the bar below it and the panel behind both.
                ctrl.Add(Instance.panelProcessing);
                Instance.panelProcessing.BringToFront();
                ctrl.Add(Instance.pbWaiting);
                Instance.pbWaiting.BringToFront();
                ctrl.Add(Instance.lbAguarde);
                Instance.lbAguarde.BringToFront();
            }
            
        }

        /// <summary>
        /// Shows an untimed marquee overlay when processing is true and removes the overlay
        /// otherwise.
        /// </summary>
        internal static void setProcessingScreen(bool processing, Control.ControlCollection ctrl)
        {
            if (processing)
                setTimedProcess(ctrl, null, 0);
            else
                disableProgressBar(ctrl);
        }

        /// <summary>
        /// Changes the bar's Value by one step or sets it near the top and says where it ended; the
        /// top state is reported at Maximum - 1.
        /// </summary>
        internal static ProgressBarState updateProgressBar(ProgressBar pb, ProgressBarValue newValue)
        {
            var state = ProgressBarState.VALUE_RANGE;
            switch (newValue)
            {
                case ProgressBarValue.MAXIMUM:
                    pb.Value = pb.Maximum - 1;
                    state = ProgressBarState.VALUE_MAX;
                    break;
                case ProgressBarValue.INCREMENT:
                    if (pb.Value >= pb.Maximum - 1)
                    {
                        // Sets Value to Maximum and then back to Maximum - 1, so a bar already at
                        // the top stays one below Maximum.
                        pb.Value = pb.Maximum;
                        pb.Value = pb.Maximum - 1;
                        state = ProgressBarState.VALUE_MAX;
                    }
                    else
                    {
                        pb.Value += 1;
                        state = ProgressBarState.VALUE_RANGE;
                    }
                    break;
                case ProgressBarValue.DECREMENT:
                    if (pb.Value <= 0)
                        state = ProgressBarState.VALUE_MIN;
                    else
                    {
                        pb.Value -= 1;
                        state = ProgressBarState.VALUE_RANGE;
                    }
                    break;
            }
            // Processes pending window messages so the bar repaints before the caller goes on.
            Application.DoEvents();
            return state;
        }
      
        internal static void setProgressBar(Control.ControlCollection ctrl, ProgressBarValue pValue)
        {
            if (Instance.pbWaiting.InvokeRequired)
                Instance.pbWaiting.Invoke(new MethodInvoker(() => { updateProgressBar(Instance.pbWaiting, pValue); }));
        }

        /// <summary>
        /// Removes the three overlay controls from ctrl and enables the tabs and menu again; a call
        /// from another thread is passed to the UI thread.
        /// </summary>
        internal static void disableProgressBar(Control.ControlCollection ctrl)
        {
            if (Instance.tabControl.InvokeRequired)
            {
                Instance.tabControl.Invoke(new Action(() => disableProgressBar(ctrl)));//set method call to itself when thread is correct
            }
            else
            {
                // Only a running timed overlay gets here: the bar is set near the top and shown
                // for 200 ms, with the UI thread blocked, before it goes.
                if (Instance.timer.Enabled)
                {
                    Instance.timer.Stop();
                    Instance.timer.Enabled = false;
                    updateProgressBar(Instance.pbWaiting, ProgressBarValue.MAXIMUM);
                    System.Threading.Thread.Sleep(200);
                }
                ctrl.Remove(Instance.pbWaiting);
                ctrl.Remove(Instance.lbAguarde);
                ctrl.Remove(Instance.panelProcessing);

                Instance.tabControl.Enabled = true;
                Instance.menuStrip.Enabled = true;
            }
        }

        /// <summary>
        /// Turns the tabs and menu on or off and shows the shared bar directly on the form while
        /// they are off; calls from other threads are passed through Invoke.
        /// </summary>
        internal static void enableScreen(bool enable)
        {
            if (Instance.tabControl.Parent.InvokeRequired)
            {
                
                    FormPrincipal.SetEnabledCallback d = new FormPrincipal.SetEnabledCallback(FormPrincipal.enableScreen);
                    FormPrincipal.Instance.Invoke(d, new object[] { enable });
                
            }
            else
            {
                //controls
                Instance.tabControl.Enabled = enable;
                Instance.menuStrip.Enabled = enable;

                if (!enable)
                {
                    Instance.Controls.Add(Instance.pbWaiting);
                    Instance.pbWaiting.Show();
                }
                else
                {
                    Instance.Controls.Remove(Instance.pbWaiting);
                }
            }
        }

        private void sobreToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            About a = new About();
            a.ShowDialog();
        }

        private void sRGSATToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The SGRSAT link that the menu item opens.
            var url = "https://satsp.fazenda.sp.gov.br/COMSAT";
            // Mono's Process.Start(url) finds no program for a URL on Unix; xdg-open opens it there.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", url);
            else
                System.Diagnostics.Process.Start(url);
        }

        private void FormPrincipal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 13 is the carriage return that Enter produces; it goes to the selected
            // page's EnterKeyPressed.
            if (e.KeyChar == 13)
            {
                //ENTER
                if (this.tabControl.SelectedTab is CustomTabPageAdapter)
                    (this.tabControl.SelectedTab as CustomTabPageAdapter).CustomTabPage.EnterKeyPressed();
            }
        }

        /// <summary>
        /// Tells the newly selected page it has been selected; a null SelectedTab, as when no page
        /// is shown, is ignored.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage tabPage = this.tabControl.SelectedTab;
            if (tabPage == null)
                return;

            (this.tabControl.SelectedTab as CustomTabPageAdapter).CustomTabPage.onSelect();
        }

        /// <summary>
        /// Each page writes its values into formState before the save, and the MQTT service is
        /// stopped after it.
        /// </summary>
        private void FormPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (var list in contextos.SelectMany(i => i))
            {
                list.CustomTabPage.onFormClose(formState);
            }
            serializeCachedFormState();

            var mqttService = SatServiceLocator.getInstance().getMqttSatService();
            mqttService.stopService();
        }

        /// <summary>
        /// Shows only the two modoOperacao pages: index 0 brings the broker page to front and index
        /// 1 the remote SAT page. SelectedIndex is set to -1 before the pages are cleared and added
        /// again, and the body runs on the UI thread through InvokeIfRequired.
        /// </summary>
        internal void tabConfiguracaoRemotaSelected(bool tabConfigurationBrokerInFront)
        {
            ControlInvokeExtension.InvokeIfRequired(this, new MethodInvoker(() => {
                this.tabControl.SelectedIndex = -1;
                this.tabControl.Controls.Clear();
                foreach(CustomTabPageAdapter ctp in this.modoOperacao) { 
                    this.tabControl.Controls.Add(ctp);
                }
                if (tabConfigurationBrokerInFront)
                    this.tabControl.SelectedIndex = 0;
                else
                    this.tabControl.SelectedIndex = 1;
            }));
        }
    }
}
