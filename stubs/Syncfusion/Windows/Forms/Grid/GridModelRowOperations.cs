// Stand-in for the missing third-party grid control: GridModelRowOperations (row side of a grid model).
namespace Syncfusion.Windows.Forms.Grid
{
    public class GridModelRowOperations
    {
        internal GridModelRowOperations(GridModel model)
        {
            Model = model;
        }

        public GridModel Model { get; private set; }
    }
}
