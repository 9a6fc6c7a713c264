/*
 * Serializable containers that describe panel pages. Panels holds an ordered list of PanelPage
 * entries for one context and finds a page by its panel id. Each PanelPage carries ids and names
 * fixed at construction, plus a mutable list of child pages. ServiceType states whether a service
 * is absent, synchronous or asynchronous. Pages are added with AddPanel and later looked up with
 * GetPage; nothing checks for duplicate ids, so GetPage returns the first match added.
 */
using System;
using System.Collections.Generic;

namespace CommonDtmShared.Services
{
    [Serializable]
    public class PresenterPages
    {
        /// <summary>
        /// The outer class carries no state and only groups the nested types.
        /// </summary>
        public PresenterPages()
        {
        }

        [Serializable]
        public class Panels
        {
            private readonly List<PanelPage> list = new List<PanelPage>();

            private readonly List<PanelPage> childlist = new List<PanelPage>();

            /// <summary>
            /// Initializes a new instance of the <see cref="Panels" /> class
            /// </summary>
            /// <param name="context">HMI or USER</param>
            public Panels(string context)
            {
                this.Context = context;
            }

            /// <summary>
            /// Gets the Context value
            /// </summary>
            public string Context { get; private set; }

            /// <summary>
            /// Gets the PanelLabels
            /// </summary>
            public IList<PanelPage> PanelLabels
            {
                // Returns the internal list itself, so changes made through this property affect
                // the panels that GetPage sees.
                get
                {
                    return this.list;
                }
            }

            /// <summary>
            /// Add the panel to list
            /// </summary>
            /// <param name="panel">Panellist</param>
            public void AddPanel(PanelPage panel)
            {
                // Appends in call order without any null or duplicate check.
                this.list.Add(panel);
            }

            /// <summary>
            /// Returns the page which matches the panel id
            /// </summary>
            /// <param name="parentPanelId">panel Id</param>
            /// <returns>matched page</returns>
            public PanelPage GetPage(string parentPanelId)
            {
                // Linear scan with ordinal, case-sensitive string equality: the first page with a
                // matching PanelId wins, and null means no match. A page whose PanelId is null
                // throws NullReferenceException when the scan reaches it.
                foreach (PanelPage panel in this.list)
                {
                    if (panel.PanelId.Equals(parentPanelId))
                    {
                        return panel;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// All properties have private setters and are set once by the constructor; only Child can
        /// change afterwards, and it starts empty rather than null.
        /// </summary>
        [Serializable]
        public class PanelPage
        {
            /// <summary>
            /// child panel
            /// </summary>
            public List<PanelPage> Child = new List<PanelPage>();

            /// <summary>
            /// Initializes a new instance of the <see cref="PanelPage" /> class
            /// </summary>
            /// <param name="id">page id</param>
            /// <param name="panelId">panel id</param>
            /// <param name="isChildPanel">set true if child panel</param>
            /// <param name="panelName">panel name</param>
            /// <param name="mainGroupId">main group id</param>
            /// <param name="mainGroupName">main group name</param>
            public PanelPage(string id, string panelId, bool isChildPanel, string panelName, string mainGroupId, string mainGroupName)
            {
                this.Id = id;
                this.PanelId = panelId;
                this.IsChildPanel = isChildPanel;
                this.PanelName = panelName;
                this.MainGroupId = mainGroupId;
                this.MainGroupName = mainGroupName;
            }

            /// <summary>
            /// Gets the panel id
            /// </summary>
            public string PanelId { get; private set; }

            /// <summary>
            /// Gets a value indicating whether child panel
            /// </summary>
            public bool IsChildPanel { get; private set; }

            /// <summary>
            ///  Gets the page id
            /// </summary>
            public string Id { get; private set; }

            /// <summary>
            /// Gets the panel name
            /// </summary>
            public string PanelName { get; private set; }

            /// <summary>
            /// Gets the main group id
            /// </summary>
            public string MainGroupId { get; private set; }

            /// <summary>
            /// Gets the main group name
            /// </summary>
            public string MainGroupName { get; private set; }
        }

        /// <summary>
        /// ServiceNotExists is 0, so an unassigned ServiceType reads as no service.
        /// </summary>
        [Serializable]
        public enum ServiceType
        {
            ServiceNotExists,
            SynchronousService,
            AsynchronousService
        }
    }
}
