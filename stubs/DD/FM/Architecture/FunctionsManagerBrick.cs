// Stand-in for the missing functions manager: FunctionsManagerBrick ("<DomainId>#FunctionModule#FunctionModule.DD.UserFunctions"), its dialogs and its functions.
namespace DD.FM.Architecture
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Services;
    using GUILibraryInterfaces.DialogBox;
    using ParametersManager.Architecture;

    /// <summary>
    /// The functions manager brick. Dialogs: message boxes, panels of the GUI manager shown in a
    /// modal window (DisplayComplexDialogBox), file dialogs. Functions: see FunctionsProvider.
    /// For tests without a screen, the static MessageDialogAnswer, ComplexDialogAnswer and
    /// FileDialogAnswer answer the dialogs in place of a window; without them and without a
    /// screen a dialog answers its default (message box: its default button; others: cancel).
    /// </summary>
    public class FunctionsManagerBrick : ArchitectureElement, IFunctionsProvider
    {
        /// <summary>Element id of the functions manager, after the domain id.</summary>
        public const string ElementIdSuffix = "#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>Element id of the functions parameter model (SystemFunctions...), after the domain id.</summary>
        public const string ParameterModelIdSuffix = "#FunctionModule#FunctionModule.CD.ParameterModel";

        private readonly FunctionsProvider provider;
        private IParametersManagerPort functionsParameters;

        public FunctionsManagerBrick()
        {
            provider = new FunctionsProvider(this);
        }

        public FunctionsManagerBrick(string id, IKernel kernel)
            : base(id, kernel)
        {
            provider = new FunctionsProvider(this);
        }

        /// <summary>Test hook: answers every message box (configuration, lines) instead of a window.</summary>
        public static Func<MsgConf, IList<string>, MsgBt> MessageDialogAnswer { get; set; }

        /// <summary>Test hook: answers every complex dialog (panelId, userData) instead of a window.</summary>
        public static Func<string, object[], object[]> ComplexDialogAnswer { get; set; }

        /// <summary>Test hook: answers every file dialog instead of a window.</summary>
        public static Func<FileDialogSettings, object[]> FileDialogAnswer { get; set; }

        /// <summary>The function states and function services.</summary>
        public FunctionsProvider functionsProvider
        {
            get { return provider; }
        }

        /// <summary>
        /// Port of the functions parameter model (models SystemFunctions, &lt;deviceId&gt;Functions),
        /// taken from the element "&lt;DomainId&gt;#FunctionModule#FunctionModule.CD.ParameterModel"
        /// until set.
        /// </summary>
        public IParametersManagerPort parametersManager
        {
            get
            {
                if (functionsParameters == null && kernel != null && kernel.ElementsProvider != null)
                {
                    ParametersManagerBrick brick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ParameterModelElementId);
                    if (brick != null)
                    {
                        functionsParameters = brick.parameterManagerPort;
                    }
                }
                return functionsParameters;
            }
            set
            {
                functionsParameters = value;
                provider.ClearCache();
            }
        }

        /// <summary>Element id of the functions parameter model beside this brick.</summary>
        public string ParameterModelElementId
        {
            get
            {
                string id = Id;
                const string ownSuffix = ".DD.UserFunctions";
                if (!string.IsNullOrEmpty(id) && id.EndsWith(ownSuffix, StringComparison.Ordinal))
                {
                    return id.Substring(0, id.Length - ownSuffix.Length) + ".CD.ParameterModel";
                }
                return (kernel != null ? kernel.DomainId : "FORTIS") + ParameterModelIdSuffix;
            }
        }

        // ---- message boxes ----

        public MsgBt DisplayMessageDialogBox(MsgConf configuration, IList<string> messages)
        {
            Func<MsgConf, IList<string>, MsgBt> answer = MessageDialogAnswer;
            if (answer != null)
            {
                return answer(configuration, messages);
            }
            return MessageDialog.Show(configuration, messages);
        }

        /// <summary>The same message box for callers of RENLAVO.FM.</summary>
        public RENLAVO.FM.MsgBt DisplayMessageDialogBox(RENLAVO.FM.MsgConf configuration, IList<string> messages)
        {
            return (RENLAVO.FM.MsgBt)(int)DisplayMessageDialogBox(configuration != null ? configuration.ToMsgConf() : null, messages);
        }

        // ---- panels in a modal window ----

        public object[] DisplayComplexDialogBox(string panelId, params object[] userData)
        {
            return ShowPanel(panelId, true, userData);
        }

        public object[] DisplayComplexDialogBoxNoBorder(string panelId, params object[] userData)
        {
            return ShowPanel(panelId, false, userData);
        }

        public bool IsDisplayComplexDialogBoxAvailable(string panelId)
        {
            if (string.IsNullOrEmpty(panelId))
            {
                return false;
            }
            GUIManager.Architecture.GUIManagerBrick gui = GuiManager;
            return gui != null && gui.ContainsPanel(panelId);
        }

        private GUIManager.Architecture.GUIManagerBrick GuiManager
        {
            get
            {
                if (kernel == null || kernel.ElementsProvider == null)
                {
                    return null;
                }
                IList<GUIManager.Architecture.GUIManagerBrick> managers = kernel.ElementsProvider.GetElements<GUIManager.Architecture.GUIManagerBrick>();
                return managers != null && managers.Count > 0 ? managers[0] : null;
            }
        }

        private object[] ShowPanel(string panelId, bool withBorder, object[] userData)
        {
            Func<string, object[], object[]> answer = ComplexDialogAnswer;
            if (answer != null)
            {
                return NormalizeResult(answer(panelId, userData));
            }
            if (!IsDisplayComplexDialogBoxAvailable(panelId))
            {
                System.Diagnostics.Trace.WriteLine("FunctionsManagerBrick: no panel '" + panelId + "' for a dialog box.");
                return null;
            }
            if (!DialogThread.CanShowWindows)
            {
                return CancelResult(userData);
            }
            GUIManager.Architecture.GUIManagerBrick gui = GuiManager;
            return NormalizeResult(DialogThread.Run(owner => ShowPanelWindow(owner, gui, panelId, withBorder, userData)));
        }

        private static object[] ShowPanelWindow(IWin32Window owner, GUIManager.Architecture.GUIManagerBrick gui, string panelId, bool withBorder, object[] userData)
        {
            Control panel;
            // The dialog gets the user data before its layout is built (dialogs read it in BuildLayout).
            bool handed = false;
            EventHandler<GUIManager.Common.HmiManagerEventArgs> handOn = (sender, e) =>
            {
                PSDialogBoxGeneric created = e.Value as PSDialogBoxGeneric;
                if (e.EventName == panelId && created != null && !handed)
                {
                    handed = true;
                    created.SetUserData(userData);
                }
            };
            gui.PanelCreated += handOn;
            try
            {
                panel = gui.OpenPanel(panelId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("FunctionsManagerBrick: the panel '" + panelId + "' cannot be opened: " + ex.Message);
                return null;
            }
            finally
            {
                gui.PanelCreated -= handOn;
            }
            if (panel == null)
            {
                return null;
            }
            object[] result = null;
            PSDialogBoxGeneric dialogPanel = panel as PSDialogBoxGeneric;
            try
            {
                using (Form form = new Form())
                {
                    form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                    form.ShowInTaskbar = owner == null;
                    form.MinimizeBox = false;
                    form.MaximizeBox = false;
                    form.FormBorderStyle = withBorder ? FormBorderStyle.FixedDialog : FormBorderStyle.None;
                    form.Text = panelId;
                    form.ClientSize = panel.Size.IsEmpty ? panel.PreferredSize : panel.Size;
                    panel.Dock = DockStyle.Fill;
                    form.Controls.Add(panel);

                    if (dialogPanel != null)
                    {
                        if (!handed)
                        {
                            dialogPanel.SetUserData(userData);
                        }
                        if (!string.IsNullOrEmpty(dialogPanel.Title))
                        {
                            form.Text = dialogPanel.Title;
                        }
                        dialogPanel.TitleChanged += (sender, e) => form.Text = dialogPanel.Title;
                        dialogPanel.DialogBoxClosed += (sender, e) =>
                        {
                            result = e.Result;
                            if (form.Visible && !form.Modal)
                            {
                                form.Close();
                            }
                        };
                        form.FormClosing += (sender, e) =>
                        {
                            if (e.CloseReason == CloseReason.UserClosing && result == null && !dialogPanel.BeforeClosing())
                            {
                                e.Cancel = true;
                            }
                        };
                    }

                    DialogResult closed = owner != null ? form.ShowDialog(owner) : form.ShowDialog();
                    if (result == null)
                    {
                        result = dialogPanel != null ? dialogPanel.Result : null;
                        if (result == null || result.Length == 0)
                        {
                            result = new object[] { closed == DialogResult.OK ? 1 : 0 };
                        }
                        else if (result[0] == null)
                        {
                            result = (object[])result.Clone();
                            result[0] = closed == DialogResult.OK ? 1 : 0;
                        }
                    }
                    form.Controls.Remove(panel);
                }
            }
            finally
            {
                gui.ClosePanel(panelId);
            }
            return result;
        }

        /// <summary>The answer of a dialog closed without OK: 0, then the user data.</summary>
        private static object[] CancelResult(object[] userData)
        {
            object[] result = new object[(userData != null ? userData.Length : 0) + 1];
            result[0] = 0;
            if (userData != null)
            {
                userData.CopyTo(result, 1);
            }
            return result;
        }

        /// <summary>
        /// Makes the answer's first slot an int when it is an enum (its number) or missing (0). The product's
        /// ModalResult stays: its callers compare the answer with ModalResult values.
        /// </summary>
        private static object[] NormalizeResult(object[] result)
        {
            if (result == null)
            {
                return null;
            }
            if (result.Length == 0)
            {
                return new object[] { 0 };
            }
            object first = result[0];
            // A bool answer is the dialog's own choice (e.g. the mode dialog's standard/expert) and stays.
            if (first == null || (first is Enum && !(first is CommonDtmShared.CommonEnums.ModalResult)))
            {
                result = (object[])result.Clone();
                if (first == null)
                {
                    result[0] = 0;
                }
                else
                {
                    result[0] = Convert.ToInt32(first, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            return result;
        }

        // ---- file dialogs ----

        /// <summary>
        /// Shows an open or save file dialog (settings.DialogType "OpenFileDialog" / "SaveFileDialog").
        /// Answers { 1, settings } with settings.SelectedFile set when the user confirmed, else { 0, settings }.
        /// </summary>
        public object[] DisplayFileDialogBox(FileDialogSettings settings)
        {
            Func<FileDialogSettings, object[]> answer = FileDialogAnswer;
            if (answer != null)
            {
                return answer(settings);
            }
            if (settings == null)
            {
                return new object[] { 0, null };
            }
            if (!DialogThread.CanShowWindows)
            {
                return new object[] { 0, settings };
            }
            return DialogThread.Run(owner => ShowFileDialog(owner, settings));
        }

        private static object[] ShowFileDialog(IWin32Window owner, FileDialogSettings settings)
        {
            bool save = settings.DialogType != null && settings.DialogType.IndexOf("Save", StringComparison.OrdinalIgnoreCase) >= 0;
            using (FileDialog dialog = save ? (FileDialog)new SaveFileDialog() : new OpenFileDialog())
            {
                if (!string.IsNullOrEmpty(settings.InitialDirectory))
                {
                    dialog.InitialDirectory = settings.InitialDirectory;
                }
                if (!string.IsNullOrEmpty(settings.FileName))
                {
                    dialog.FileName = settings.FileName;
                }
                if (!string.IsNullOrEmpty(settings.Filter))
                {
                    try
                    {
                        dialog.Filter = settings.Filter;
                    }
                    catch (ArgumentException)
                    {
                        // A filter without "text|pattern" pairs is only an extension.
                        string pattern = settings.Filter.StartsWith(".", StringComparison.Ordinal) ? "*" + settings.Filter : settings.Filter;
                        dialog.Filter = pattern + "|" + pattern;
                    }
                }
                OpenFileDialog open = dialog as OpenFileDialog;
                if (open != null)
                {
                    open.Multiselect = settings.MultiSelect;
                }

                DialogResult shown = owner != null ? dialog.ShowDialog(owner) : dialog.ShowDialog();
                if (shown != DialogResult.OK)
                {
                    return new object[] { 0, settings };
                }
                settings.SelectedFile = dialog.FileName;
                return new object[] { 1, settings };
            }
        }

        // ---- functions (see FunctionsProvider) ----

        public void EnableFunctions(params string[] functionIds)
        {
            provider.EnableFunctions(functionIds);
        }

        public void DisableFunctions(params string[] functionIds)
        {
            provider.DisableFunctions(functionIds);
        }

        public object GetFunctionState(string functionModelId, string functionId, string state)
        {
            return provider.GetFunctionState(functionModelId, functionId, state);
        }

        public bool ChangeFunctionState(string functionModelId, string functionId, string state, string value)
        {
            return provider.ChangeFunctionState(functionModelId, functionId, state, value);
        }

        public void EnableNotifications(bool enable)
        {
            provider.EnableNotifications(enable);
        }

        public ServiceResult ExecuteFunctionId(string functionId, IAsynchronousServiceLauncher launcher)
        {
            return provider.ExecuteFunctionId(functionId, launcher);
        }

        public bool ExecuteFunctionId(string functionId, IAsynchronousServiceLauncher launcher, out ServiceResult result)
        {
            return provider.ExecuteFunctionId(functionId, launcher, out result);
        }

        /// <summary>Registers the service the function functionId runs.</summary>
        public void RegisterFunction(string functionId, Service service)
        {
            provider.RegisterFunction(functionId, service);
        }

        /// <summary>Registers a service as the function of its id.</summary>
        public void RegisterFunction(Service service)
        {
            provider.RegisterFunction(service);
        }
    }
}
