using System.Windows;
using System.Windows.Controls;

namespace PetEdit
{
    /// <summary>
    /// A TreeView whose rows, at every level, fill the tree's width instead of sizing to their
    /// content.
    /// </summary>
    public class StretchTreeView : TreeView
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new StretchTreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is StretchTreeViewItem;
        }
    }

    /// <summary>
    /// The default template puts the header in an Auto column followed by a * column. On Loaded
    /// the last column is dropped and the header's column takes the rest of the width.
    /// </summary>
    public class StretchTreeViewItem : TreeViewItem
    {
        public StretchTreeViewItem()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            this.Loaded += (o, e) =>
            {
                if (VisualChildrenCount > 0 && GetVisualChild(0) is Grid grid && grid.ColumnDefinitions.Count == 3)
                {
                    grid.ColumnDefinitions.RemoveAt(2);
                    grid.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Star);
                }
            };
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new StretchTreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is StretchTreeViewItem;
        }
    }
}
