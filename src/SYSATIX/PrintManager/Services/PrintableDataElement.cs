using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SYSATIX.PrintManager.Services
{
    /// <summary>Raised when an element's selection for printing changes.</summary>
    public delegate void PrintableDataElementSelectedStateChangedHandler(PrintableDataElement changedElement, bool isSelected);

    /// <summary>
    /// One printable item of a data set (a page, a table, a group of them): its id and title, whether
    /// it can be printed (IsEnabled) and whether the user chose to print it (IsSelected). Children
    /// are added through a PrintableDataGroup; Owner is the data set the element belongs to.
    /// </summary>
    public class PrintableDataElement
    {
        private readonly List<PrintableDataElement> childs = new List<PrintableDataElement>();
        private bool isSelected;

        public PrintableDataElement(string id, string title)
        {
            Id = id;
            Title = title;
            IsEnabled = true;
            isSelected = true;
        }

        /// <summary>Raised after IsSelected changed.</summary>
        public event PrintableDataElementSelectedStateChangedHandler selectedStateChangedEvent;

        public string Id { get; private set; }

        public string Title { get; set; }

        public bool IsEnabled { get; set; }

        /// <summary>The data set this element belongs to (set when it is added to the set's tree).</summary>
        public PrintableDataSet Owner { get; internal set; }

        /// <summary>The parent element, null for the root of a data set.</summary>
        public PrintableDataElement Parent { get; private set; }

        /// <summary>The child elements, in print order.</summary>
        public IList<PrintableDataElement> Childs
        {
            get { return new ReadOnlyCollection<PrintableDataElement>(childs); }
        }

        /// <summary>Chosen for printing; a change is told to selectedStateChangedEvent.</summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value)
                {
                    return;
                }
                isSelected = value;
                PrintableDataElementSelectedStateChangedHandler handler = selectedStateChangedEvent;
                if (handler != null)
                {
                    handler(this, value);
                }
            }
        }

        /// <summary>True when this element or one of its descendants is enabled and selected.</summary>
        public bool HasSelectedContent
        {
            get
            {
                if (!IsEnabled)
                {
                    return false;
                }
                if (isSelected && childs.Count == 0)
                {
                    return true;
                }
                foreach (PrintableDataElement child in childs)
                {
                    if (child.HasSelectedContent)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>Appends a child element; it takes this element's owner.</summary>
        protected void AddChildElement(PrintableDataElement child)
        {
            if (child == null || childs.Contains(child))
            {
                return;
            }
            child.Parent = this;
            child.SetOwner(Owner);
            childs.Add(child);
        }

        internal void SetOwner(PrintableDataSet owner)
        {
            Owner = owner;
            foreach (PrintableDataElement child in childs)
            {
                child.SetOwner(owner);
            }
        }
    }
}
