using GUIDeviceLibrary.SketchView;
using GUILibraryInterfaces.UIPresenter;
using GUIManager.Architecture;
using GUIManager.Common;
using KernelInterfaces.Techno;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UIMessagesLibrary.UISpecificMessages;

namespace DiagnosticPresenter
{
    /// <summary>
    /// Represents the business presenter for the current status of the diagnostic.
    /// </summary>
    public class CurrentStatusBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        /// <summary>
        /// Initializes the presenter with the specified panel ID.
        /// </summary>
        /// <param name="panelId">The ID of the panel.</param>
        /// <returns><c>true</c> if the presenter is successfully initialized; otherwise, <c>false</c>.</returns>
        public override bool InitializePresenter(string panelId)
        {
            // A null panel id leaves the presenter uninitialised and skips the base
            // initialisation.
            bool success = false;

            if (panelId != null)
            {
                base.InitializePresenter(panelId);
                this.panelId = panelId;
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Only info requests are handled. "IsPS3FDT" goes to the base presenter and any other
        /// non-null id to the private lookup below.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage responseMessage = null;

            if (request is GetInfoRqst)
            {
                if ((request as GetInfoRqst).InfoId != null && (request as GetInfoRqst).InfoId != "IsPS3FDT")
                {
                    responseMessage = GetInfoIdValue((request as GetInfoRqst).InfoId);
                }
                else if ((request as GetInfoRqst).InfoId != null && (request as GetInfoRqst).InfoId == "IsPS3FDT")
                {
                    responseMessage = base.GetInfoIdValue((request as GetInfoRqst).InfoId);
                }
            }
            return responseMessage;
        }

        /// <summary>
        /// Retrieves information based on the specified info ID.
        /// </summary>
        /// <param name="infoId">The ID of the information to retrieve.</param>
        /// <returns>The response message containing the requested information.</returns>
        private UiResponseMessage GetInfoIdValue(string infoId)
        {
            // A response is always built, so an unrecognised id returns a message whose Value is
            // unset rather than null.
            GetInfoRsp rspInfo = new GetInfoRsp(panelId)
            {
                InfoId = infoId
            };

            // Treat GetInfo message
            if (infoId == "GetCurrentStatusPanels") {
                rspInfo.Value = GetCurrentStatusPanels();
            }

            return rspInfo;
        }

        /// <summary>
        /// Retrieves the list of current status panels.
        /// </summary>
        /// <returns>A list of strings representing the current status panels.</returns>
        private List<string> GetCurrentStatusPanels()
        {
            List<string> panels = new List<string>();

            // Uses the first GUIManagerBrick the kernel provides. An empty element list makes the
            // indexer throw before the null check runs.
            GUIManagerBrick guiManagerBrick = kernel.ElementsProvider.GetElements<GUIManagerBrick>()[0];

            if (guiManagerBrick != null)
            {
                PanelData panelData = guiManagerBrick.GetPanelData(panelId);

                if (panelData != null)
                {
                    string configuration = panelData.Configuration;
                    if (!string.IsNullOrEmpty(configuration)) {
                        // Scans the whole configuration XML, not just top-level nodes, so any
                        // element at any depth with an "id" attribute contributes a panel name.
                        XmlReader reader = XmlReader.Create(new StringReader(configuration));
                        while(reader.Read()) {
                            // AttributeCount > 0 skips attribute-less elements cheaply. Elements
                            // with attributes but no "id" are filtered by the empty check below.
                            if (reader.IsStartElement() && reader.NodeType == XmlNodeType.Element && reader.AttributeCount > 0) {      
                                string name =  reader.GetAttribute("id");
                                // Names are kept in document order, and a repeated id is listed
                                // only once. For example, ids A, B, A produce [A, B].
                                if (!string.IsNullOrEmpty(name) && !panels.Contains(name)) {
                                    panels.Add(name);
                                }
                             }
                        }
                        reader.Close();
                    }
                }
            }

            return panels;
        }
    }
}
