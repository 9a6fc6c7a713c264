// Stand-in for the missing GUI manager: PanelData, what the GUI manager knows of one panel id (classes, configuration, live presenter).
using System;
using System.Collections.Generic;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;

namespace GUIManager.Common
{
    /// <summary>
    /// One entry of the GUI manager's panel registry: the panel class and business presenter class
    /// paired under a panel id, the panel's XML configuration and, while the panel is open, the
    /// live panel and presenters.
    /// </summary>
    public class PanelData
    {
        private readonly Dictionary<string, object> functionalProperties = new Dictionary<string, object>();

        public PanelData(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("A panel needs an id.", "id");
            }
            this.Id = id;
        }

        /// <summary>Panel id.</summary>
        public string Id { get; private set; }

        /// <summary>Full name of the panel class (a PanelContainer).</summary>
        public string PanelTypeName { get; set; }

        /// <summary>Full name of the business presenter class (a BusinessPresenter).</summary>
        public string PresenterTypeName { get; set; }

        /// <summary>Layout context given to BuildLayout when the panel is opened.</summary>
        public string Context { get; set; }

        /// <summary>XML configuration of the panel (the text of its &lt;Configuration&gt; element), or null.</summary>
        public string Configuration { get; set; }

        /// <summary>The business presenter of the open panel; null while the panel is not open.</summary>
        public BusinessPresenter Presenter { get; internal set; }

        /// <summary>The open panel; null while the panel is not open.</summary>
        public PanelContainer Panel { get; internal set; }

        /// <summary>The screen presenter of the open panel; null while the panel is not open.</summary>
        public HMIPresenter HmiPresenter { get; internal set; }

        /// <summary>
        /// Functional properties set through GUIManagerBrick.SetFunctionalProperty; they are given
        /// again to the presenter each time the panel is opened.
        /// </summary>
        public IDictionary<string, object> FunctionalProperties
        {
            get { return functionalProperties; }
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
