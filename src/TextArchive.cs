/*
 * Holds an identifier, a preamble and a getter-only observable list of Script objects.
 */
using System.Collections.ObjectModel;

namespace PetEdit
{
    public class TextArchive
    {
        public string Identifier { get; set; }

        public string Preamble { get; set; }

        public ObservableCollection<Script> Scripts { get; } = new ObservableCollection<Script>();
    }
}
