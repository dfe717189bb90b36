/*
 * Pairs a read-only index, fixed at construction, with an observable collection of TextBox items.
 */
using System.Collections.ObjectModel;

namespace PetEdit
{
    public class Script
    {
        public int Index { get; }

        public ObservableCollection<TextBox> TextBoxes { get; } = new ObservableCollection<TextBox>();

        public Script(int index)
        {
            Index = index;
        }
    }
}
