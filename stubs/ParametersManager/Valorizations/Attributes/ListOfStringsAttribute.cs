// Stand-in for the missing framework's parameter model: ListOfStringsAttribute, an attribute holding a list of texts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>
    /// Holds a list of strings; its text form joins them with ';'.
    /// </summary>
    public class ListOfStringsAttribute : Attribute
    {
        public const char Separator = ';';

        public ListOfStringsAttribute(string id, IElement parent)
            : base(id, parent, new List<string>())
        {
        }

        /// <summary>The items of the list.</summary>
        public new IList<string> Value
        {
            get { return this.AsList(); }
        }

        public List<string> AsList()
        {
            return new List<string>((List<string>)this.RawValue);
        }

        public IList<string> GetValues()
        {
            return this.AsList();
        }

        /// <summary>Empties the list (raises ValueChanged).</summary>
        public int Count
        {
            get { return this.AsList().Count; }
        }

        public string GetItem(int index)
        {
            return this.AsList()[index];
        }

        public void Clear()
        {
            this.ChangeFrom(this, new List<string>(), true);
        }

        /// <summary>Appends an item (raises ValueChanged).</summary>
        public void Add(string item)
        {
            this.Add(item, true);
        }

        /// <summary>Removes the first item equal to the text (raises ValueChanged); false when absent.</summary>
        public bool Remove(string item)
        {
            List<string> list = this.AsList();
            bool removed = list.Remove(item);
            if (removed)
            {
                this.ChangeFrom(this, list, true);
            }
            return removed;
        }

        /// <summary>True when an item equals the text.</summary>
        public bool ContainsAsString(string item)
        {
            return ((List<string>)this.RawValue).Contains(item);
        }

        /// <summary>Appends an item; notify raises ValueChanged.</summary>
        public void Add(string item, bool notify)
        {
            List<string> list = this.AsList();
            list.Add(item);
            this.ChangeFrom(this, list, notify);
        }

        public override object AsObject()
        {
            return this.AsList();
        }

        protected override bool TryConvert(object input, out object converted)
        {
            List<string> list = new List<string>();
            if (input is string)
            {
                string text = (string)input;
                if (text.Length > 0)
                {
                    list.AddRange(text.Split(Separator));
                }
            }
            else if (input is IEnumerable && !(input is byte[]))
            {
                foreach (object item in (IEnumerable)input)
                {
                    list.Add(Convert.ToString(item, CultureInfo.InvariantCulture));
                }
            }
            else if (input != null)
            {
                list.Add(Convert.ToString(input, CultureInfo.InvariantCulture));
            }
            converted = list;
            return true;
        }

        protected override string Format(object nativeValue)
        {
            List<string> list = nativeValue as List<string>;
            return list == null ? string.Empty : string.Join(Separator.ToString(), list.ToArray());
        }

        protected override byte[] ToBytes(object nativeValue)
        {
            return Encoding.UTF8.GetBytes(this.Format(nativeValue));
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new StringType();
        }
    }
}
