/*
 * Describes the panel pages shown for a context. Panels keeps a flat, ordered list of PanelPage
 * entries and finds one by its panel id, while each PanelPage can hold child pages. A page's
 * identifying values are fixed at construction and cannot be set afterwards, though its Child list
 * stays open to changes.
 */
using System;
using System.Collections.Generic;

namespace GUILibraryInterfaces.Common
{
    [Serializable]
    public class PresenterPages
    {
        [Serializable]
        public class Panels
        {
            public string Context { get; private set; }

            private readonly List<PanelPage> list = new List<PanelPage>();
            private readonly List<PanelPage> childlist = new List<PanelPage>();

            public Panels(string context)
            {
                Context = context;
            }

            public IList<PanelPage> PanelLabels
            {
                get
                {
                    return list;
                }
            }

            public void AddPanel(PanelPage panel)
            {
                list.Add(panel);
            }

            /// <summary>
            /// Returns the first page whose PanelId equals the argument, or null if none does;
            /// every stored PanelId must be non-null, since Equals is called on it.
            /// </summary>
            public PanelPage GetPage(string parentPanelId)
            {
                foreach (PanelPage panelPage in list)
                {
                    if (panelPage.PanelId.Equals(parentPanelId))
                        return panelPage;
                }
                return null;
            }
        }

        [Serializable]
        public class PanelPage
        {
            public List<PanelPage> Child = new List<PanelPage>();
            /// <summary>
            /// The parameter order puts id before panelId; both are strings, so swapped arguments
            /// still compile.
            /// </summary>
            public PanelPage(string id, string panelId, bool isChildPanel, string panelName, string mainGroupId, string mainGroupName)
            {
                Id = id;
                PanelId = panelId;
                IsChildPanel = isChildPanel;
                PanelName = panelName;
                MainGroupId = mainGroupId;
                MainGroupName = mainGroupName;
            }

            public string PanelId { get; private set; }

            public bool IsChildPanel { get; private set; }

            public string Id { get; private set; }

            public string PanelName { get; private set; }

            public string MainGroupId { get; private set; }

            public string MainGroupName { get; private set; }
        }
    }
}
