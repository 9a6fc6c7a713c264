/*
 * Serves a help-document dialog by handling PerformActionRqst messages for three actions: the user
 * picks a help file, the user opens an online manual page for a fieldbus reference, or the user
 * copies a chosen PDF to a target path. InitializePresenter fetches the functions manager brick,
 * which the file dialog needs, and fills the fieldbus-to-manual lookup once. ReleasePresenter
 * drops both, so the next initialization rebuilds them. A request flows from
 * TreatCurrentExternalRequest to PerformAction and then to one helper per action ID, and the
 * helper's outcome goes into the response Result. Failures come back as false, null or an unset
 * Result rather than as exceptions.
 */
namespace FortisDtmKernelPresenters.InformationTopologyPanel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using FortisDtmKernelPresenters.Properties;
    using GUILibraryInterfaces.DialogBox;
    using GUILibraryInterfaces.UIPresenter;
    using KernelInterfaces.Techno;
    using UIMessagesLibrary.UISpecificMessages;

    public class HelpDocumentBusinessPresenter : PSDialogBoxGenericPresenter
    {
        // Action IDs
        private const string LOCATE_HELP_DOCUMENT = "LOCATE_HELP_DOCUMENT";

        /// <summary>
        /// Action IDs are compared with PerformActionRqst.ActionId in PerformAction; an ID that
        /// matches none of them produces a response whose Result is never set.
        /// </summary>
        private const string LOCATE_HELP_IN_SE_WEBSITE = "LOCATE_HELP_IN_SE_WEBSITE";

        private const string COPY_TO_DTM_HELP_LOCATION = "COPY_TO_DTM_HELP_LOCATION";

        // Fieldbus Reference -> Help File Reference (addition to URL)
        private Dictionary<string, string> fieldbusReferenceAndHelpFileReferenceDict;

        // Path of the functions bricks
        private const string FUNCTION_BRICK_PATH = "FORTIS#FunctionModule#FunctionModule.DD.UserFunctions";
        private const string DTM_HELP_RELATIVE_PATH = @"Help\Dtm\1033";
        /// <summary>
        /// Guards Initialize so the fixed entries are added only once, because Dictionary.Add
        /// throws on a repeated key. ReleasePresenter resets this flag when it clears the
        /// dictionary.
        /// </summary>
        private bool initializedHelpReferences;

        // used to open filedialog-window
        private const string OPENFILE_DAILOG = "OpenFileDialog";

        /// <summary>
        /// Fetched on every InitializePresenter and set to null on release. While it is null,
        /// ShowOpenFileDialog returns null without showing a dialog.
        /// </summary>
        private DD.FM.Architecture.FunctionsManagerBrick functionManager;

        /// <summary>
        /// Only PerformActionRqst is handled; any other request type gets a null response.
        /// </summary>
        public override UiResponseMessage TreatCurrentExternalRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            if (request is PerformActionRqst)
            {
                response = this.PerformAction((PerformActionRqst)request);
            }

            return response;
        }

        /// <summary>
        /// Initializes the presenter. (Prepares the presenter on the UI service side.)
        /// </summary>
        /// <param name="id">The unique identifier that the UI service uses for the presenter.</param>
        /// <returns>True if the initialization was successful.</returns>
        public override bool InitializePresenter(string id)
        {
            this.panelId = id;
            this.functionManager = this.kernel.ElementsProvider.GetElement<DD.FM.Architecture.FunctionsManagerBrick>(
                FUNCTION_BRICK_PATH);

            // After a release this flag is false again, so a re-initialized presenter rebuilds the
            // lookup table.
            if (!this.initializedHelpReferences)
            {
                this.Initialize();
            }

            return base.InitializePresenter(id);
        }

        /// <summary>
        /// Releases the presenter.
        /// </summary>
        /// <returns>True if the release was successful.</returns>
        public override bool ReleasePresenter()
        {
            this.functionManager = null;

            // Clearing is done only when Initialize has run, since before that the dictionary may
            // still be null.
            if (this.initializedHelpReferences)
            {
                this.fieldbusReferenceAndHelpFileReferenceDict.Clear();
                this.fieldbusReferenceAndHelpFileReferenceDict = null;
                this.initializedHelpReferences = false;
            }

            return base.ReleasePresenter();
        }

        private PerformActionRspExt PerformAction(PerformActionRqst request)
        {
            // ActionId is echoed back so the caller can match the response to its request. Result
            // stays unset when no case applies or the arguments are not usable.
            PerformActionRspExt response = new PerformActionRspExt(this.panelId) { ActionId = request.ActionId };

            if (request != null)
            {
                switch (request.ActionId)
                { 
                    case LOCATE_HELP_DOCUMENT:
                        string helpFilePath = this.ShowOpenFileDialog();
                        // A null or empty path means the dialog was cancelled or the functions
                        // manager was unavailable, so Result is left unset.
                        if (!string.IsNullOrEmpty(helpFilePath))
                        {
                            response.Result = helpFilePath;
                            // The selected path is returned wrapped in a one-element object array.
                            response.Result = new object[] { helpFilePath };
                        }
                        break;

                    case LOCATE_HELP_IN_SE_WEBSITE:
                        // Arguments is read as a string context. A non-string argument becomes
                        // null, and then only the base URL is opened.
                        string helpUrl = this.GetFieldbusManualUrl(request.Arguments as string);
                        bool urlOpened = false;
                        try
                        {                        
                            // Process.Start on a URL hands it to the system's default handler. Any
                            // exception from that call is swallowed, and Result is reported as
                            // false.
                            System.Diagnostics.Process.Start(helpUrl);
                            urlOpened = true;
                        }
                        catch (Exception)
                        {
                        }

                        response.Result = urlOpened;

                        break;

                    case COPY_TO_DTM_HELP_LOCATION:
                        object[] args = request.Arguments as object[];
                        // Exactly two arguments are required: args[0] is the source file the user
                        // picked and args[1] is the destination path in the help model. They are
                        // passed in reverse order to match the parameter list. Any other argument
                        // shape leaves Result unset.
                        if (args != null && args.Length == 2)
                        {
                            bool success = this.CopyHelpFileToDtmLocation(args[1] as string, args[0] as string);
                            response.Result = success;
                        }
                        break;
                }
            }

            return response;
        }

        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "No issue. Method is not too complex.")]
        private string ShowOpenFileDialog()
        {
            // Build the parameters
            FileDialogSettings dial = new FileDialogSettings(
                OPENFILE_DAILOG, Environment.GetFolderPath(Environment.SpecialFolder.Desktop), string.Empty, Resources.FILEPATH_EXTENSION, false);

            // Check that the functions manager is available.
            if (this.functionManager != null)
            {
                // Call the functions API call to launch the dialog box.
                object[] result = this.functionManager.DisplayFileDialogBox(dial);

                // Check if the user has selected a file
                if (result != null)
                {
                    // result[0] holds the pressed button as an int, and result[1] holds the
                    // updated settings carrying the selected file.
                    if ((int)result[0] == (int)DlgBtResult.DLG_BT_RESULT_OK)
                    {
                        return ((FileDialogSettings)result[1]).SelectedFile;
                    }
                }
            }

            // Reached when the functions manager is missing, the call returned null, or the user
            // did not confirm.
            return null;
        }

        private bool CopyHelpFileToDtmLocation(string helpFilePathInHelpModel, string helpFilePath)
        {
            bool success = false;
            // If either path is missing there is nothing to copy, so false is returned before the
            // file system is touched.
            if (string.IsNullOrEmpty(helpFilePathInHelpModel) || string.IsNullOrEmpty(helpFilePath))
            {
                return success;
            }

            // Only PDF sources are copied. Both extensions are lower-cased with the invariant
            // culture, so the test ignores case: 'Guide.PDF' gives '.pdf' and passes, while
            // 'Guide.txt' returns false.
            if (!string.IsNullOrEmpty(helpFilePath) &&
                !Path.GetExtension(helpFilePath.ToLower(CultureInfo.InvariantCulture)).Equals(
                    Resources.PDF_EXTENSTION.ToLower(CultureInfo.InvariantCulture)))
            {
                return success;
            }

            // Any exception from FileInfo or File.Copy, such as a malformed path, a missing source
            // or denied access, ends in false.
            try
            {
                // the path specified may not exist. So, parsing the directory and checking for existence.
                FileInfo fileInfo = new FileInfo(helpFilePathInHelpModel);
                // The destination folder is not created here; if it does not exist, the method
                // returns false without copying.
                if (Directory.Exists(fileInfo.DirectoryName))
                {                    
                    // Copying the file to DTM, specified path. (Overwrite, if already exists.)
                    File.Copy(helpFilePath, helpFilePathInHelpModel, true);
                    success = true;
                }
            }
            catch (Exception)
            {
                // Failed to copy the help file to DTM help model
                success = false;
            }

            return success;
        }
        
        /// <summary>
        /// Builds a manual URL from a help context. For 'Key=VW3A3607', splitting on '=' gives
        /// ['Key','VW3A3607']; the second part becomes the lookup key, and its mapped value
        /// 'NHA80941' is appended to the base URL. A context without '=' is used as is. With
        /// several '=' signs, only the text between the first and the second is kept. An unknown
        /// key, an empty context or a missing dictionary returns the base URL alone.
        /// </summary>
        private string GetFieldbusManualUrl(string helpContext)
        {
            string baseUrlManual = "http://www.vendor-docs.example/ww/en/download/document/";
            if (!string.IsNullOrEmpty(helpContext))
            {
                // Check the context ID format and modify it, if required.
                string[] valueParts = helpContext.Split('=');
                if (valueParts.Length >= 2)
                {
                    helpContext = valueParts[1];
                }

                // The dictionary is null after ReleasePresenter until the next InitializePresenter
                // runs Initialize.
                if (this.fieldbusReferenceAndHelpFileReferenceDict != null)
                {
                    if (this.fieldbusReferenceAndHelpFileReferenceDict.ContainsKey(helpContext))
                    {
                        baseUrlManual = baseUrlManual + this.fieldbusReferenceAndHelpFileReferenceDict[helpContext];
                    }
                }
            }

            return baseUrlManual;
        }

        /// <summary>
        /// Does nothing while the flag is set. Otherwise it creates the dictionary if needed and
        /// adds all fixed entries in one pass.
        /// </summary>
        private void Initialize()
        {
            if (!this.initializedHelpReferences)
            {
                // Just initialize a dictionary with reference of fieldbus module
                // and corresponding help source. (Application Note, Programming Manual)
                if (this.fieldbusReferenceAndHelpFileReferenceDict == null)
                {
                    this.fieldbusReferenceAndHelpFileReferenceDict = new Dictionary<string, string>();
                }

                this.fieldbusReferenceAndHelpFileReferenceDict.Add("VW3A3720", "EAV64328");
                this.fieldbusReferenceAndHelpFileReferenceDict.Add("VW3A3607", "NHA80941");
                this.fieldbusReferenceAndHelpFileReferenceDict.Add("VW3A3609", "NHA80942");
                this.fieldbusReferenceAndHelpFileReferenceDict.Add("VW3A3627", "NHA80943");
                // Several module references share one document value; only the keys have to be
                // unique.
                this.fieldbusReferenceAndHelpFileReferenceDict.Add("VW3A3608", "NHA80945");
                this.fieldbusReferenceAndHelpFileReferenceDict.Add("VW3A3618", "NHA80945");
                this.fieldbusReferenceAndHelpFileReferenceDict.Add("VW3A3628", "NHA80945");
                this.fieldbusReferenceAndHelpFileReferenceDict.Add("EmbeddedEthernet", "NHA80940");
                this.fieldbusReferenceAndHelpFileReferenceDict.Add("VW3A3601", "NHA80946");

                // Setting the flag last means a second call skips the Add calls, which would
                // otherwise throw on the existing keys.
                this.initializedHelpReferences = true;
            }
        }
    }
}
