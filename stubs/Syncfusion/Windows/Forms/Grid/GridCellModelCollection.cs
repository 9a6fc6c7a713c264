// Stand-in for the missing third-party grid control: GridCellModelCollection (cell models by cell type name).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridCellModelCollection : IEnumerable
    {
        private readonly Dictionary<string, GridCellModelBase> models = new Dictionary<string, GridCellModelBase>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Adds a model; a name already registered throws ArgumentException.</summary>
        public void Add(string cellType, GridCellModelBase model)
        {
            if (cellType == null) throw new ArgumentNullException("cellType");
            if (model == null) throw new ArgumentNullException("model");
            models.Add(cellType, model);
        }

        public bool Remove(string cellType)
        {
            return cellType != null && models.Remove(cellType);
        }

        public bool ContainsKey(string cellType)
        {
            return cellType != null && models.ContainsKey(cellType);
        }

        public GridCellModelBase this[string cellType]
        {
            get
            {
                GridCellModelBase model;
                return cellType != null && models.TryGetValue(cellType, out model) ? model : null;
            }
            set
            {
                models[cellType] = value;
            }
        }

        public int Count
        {
            get { return models.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return models.Values.GetEnumerator();
        }
    }
}
