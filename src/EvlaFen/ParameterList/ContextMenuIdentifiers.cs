/*
 * Holds the string keys for a context menu entry's type, text and image.
 */
namespace EvlaFen.ParameterList
{
    public class ContextMenuIdentifiers
    {
        public const string MenuElementTypeId = "MenuElementType";
        public const string MenuTextId = "MenuText";
        public const string MenuImageId = "MenuImage";
    }
}
