/*
 * Holds the serializable data shapes for a wizard's navigation tree. A WizardHeaders collection
 * for one context holds top-level WizardMainHeader entries, and each header holds WizardPageGroup
 * entries. Groups can nest further groups and list PanelHeader entries, and each PanelHeader can
 * carry child panels. Trees are built through the Add methods, and lookup is only by top-level
 * header id. The file also declares the model-creator interface and the ServiceType enum.
 */
using System;
using System.Collections.Generic;
using GUILibraryInterfaces.BaseClassContainer;

namespace GUILibraryInterfaces.Common
{
    [Serializable]
    public partial class CommonSharedLibrary
    {
        [Serializable]
        public class WizardMainHeader
        {
            public string HeaderId { get; set; }
            public string HeaderName { get; set; }
            /// <summary>
            /// A public field initialized inline, so Add always has a list to add to unless a
            /// caller replaces it.
            /// </summary>
            public IList<WizardPageGroup> PageGroups = new List<WizardPageGroup>();

            public void Add(WizardPageGroup wizardSubMenu)
            {
                this.PageGroups.Add(wizardSubMenu);
            }
        }

        /// <summary>
        /// Like the other header types this is marked Serializable, so a WizardMainHeader that
        /// holds groups can be serialized with them.
        /// </summary>
        [Serializable]
        public class WizardPageGroup
        {
            public string SubHeaderId { get; set; }
            public string SubHeaderName { get; set; }
            public IList<WizardPageGroup> SubMenuHeaderGroups = new List<WizardPageGroup>();
            public IList<PanelHeader> PanelMenusList = new List<PanelHeader>();

            public void Add(PanelHeader panelMenu)
            {
                PanelMenusList.Add(panelMenu);
            }

            /// <summary>
            /// Shares its name with the panel overload; the argument's type decides whether it goes
            /// into the nested groups or into the panel list.
            /// </summary>
            public void Add(WizardPageGroup wizardPageGroup)
            {
                SubMenuHeaderGroups.Add(wizardPageGroup);
            }
        }

        [Serializable]
        public class PanelHeader
        {
            /// <summary>
            /// Lets panels nest under a panel to any depth.
            /// </summary>
            public List<PanelHeader> Child = new List<PanelHeader>();
            public string PanelId { get; set; }
            public string PanelName { get; set; }
            public string ActiveImagePath { get; set; }
            public string ConfiguredImagePath { get; set; }
            public string NonConfiguredImagePath { get; set; }
            public bool Visibility { get; set; }
            public string AssemblyPath { get; set; }
            public string Type { get; set; }
            public string ModelObjectPath { get; set; }
            public bool IsOnlineScreen { get; set; }
        }

        public class WizardHeaders
        {
            /// <summary>
            /// Keeps insertion order, which is the order HeaderLabels exposes; the getter returns
            /// this list itself, so callers can change it.
            /// </summary>
            private readonly List<WizardMainHeader> list = new List<WizardMainHeader>();
            private readonly List<WizardMainHeader> childlist = new List<WizardMainHeader>();

            public WizardHeaders(string context)
            {
                Context = context;
            }

            public string Context { get; private set; }

            public IList<WizardMainHeader> HeaderLabels
            {
                get
                {
                    return list;
                }
            }

            public void AddPanel(WizardMainHeader panel)
            {
                list.Add(panel);
            }

            /// <summary>
            /// A linear search that returns the first header whose HeaderId equals the argument, or
            /// null if none does. Equals is called on each stored id, so every added header needs a
            /// non-null HeaderId.
            /// </summary>
            public WizardMainHeader GetPage(string parentPanelId)
            {
                foreach (WizardMainHeader wizardHeader in list)
                {
                    if (wizardHeader.HeaderId.Equals(parentPanelId))
                        return wizardHeader;
                }
                return null;
            }
        }

        public interface ICRDataModelCreator
        {
            IComissioningDataModel CRDataModel { get; }
            void ClearModel();
            void SetNewDataModel(IComissioningDataModel model);
        }

        [Serializable]
        public enum ServiceType
        {
            ServiceNotExists,
            SynchronousService,
            AsynchronousService
        }
    }
}
