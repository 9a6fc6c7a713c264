namespace ApplicativeFunctions
{
    /// <summary>
    /// Business presenter of the "Applicative functions" tree-view screen (root "Functions.").
    /// Other presenters open a function by setting its "SELECT_NODE" property to { node full
    /// path }: the functional property is sent to the screen, which selects that node and shows
    /// its panel.
    /// </summary>
    public class ApplicativeFunctionsBusinessPresenter : CommonFmkBusinessLib.TreeViewScreen.TreeViewScreenBusinessPresenter
    {
        public const string SELECT_NODE = "SELECT_NODE";

        public override bool InitializePresenter(string id)
        {
            this.panelId = id;
            RootConfigName = "Functions.";
            return base.InitializePresenter(id);
        }

        /// <summary>Asks the screen to select the node of a full path.</summary>
        public void SelectNode(string nodeFullPath)
        {
            SetPropertyValue(panelId, SELECT_NODE, new object[] { nodeFullPath });
        }
    }
}
