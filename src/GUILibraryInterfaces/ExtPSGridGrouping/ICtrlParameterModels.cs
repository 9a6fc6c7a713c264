namespace GUILibraryInterfaces.ExtPSGridGrouping
{
    /// <summary>
    /// A grid control fed from parameter models: it builds itself for a data source (a group or
    /// configuration of a model) of a client owner and rebuilds when the data source changes.
    /// </summary>
    public interface ICtrlParameterModels
    {
        /// <summary>Asks for the data of the data source and builds the grid.</summary>
        void GetInitialGridPanelData(string clientOwnerId, string selectedDataSourceId, bool rebuildDataSource);

        /// <summary>Asks for the changed data of the data source and rebuilds the grid.</summary>
        void GetUpdatedGridPanelData(string clientOwnerId, string selectedDataSourceId);

        /// <summary>Shows the data source among those already known.</summary>
        void BuildGridByDataSourceId(string selectedDataSourceId);
    }
}
