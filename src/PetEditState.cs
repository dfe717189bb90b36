/*
 * Holds editor-wide state for data binding: the current and input file paths, plus a window title
 * computed from the current file. Each setter raises PropertyChanged for its own property, even
 * when the value is unchanged.
 */
using System.ComponentModel;
using System.IO;

namespace PetEdit
{
    public class PetEditState : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string _currentFile;
        public string CurrentFile {
            get {
                return _currentFile;
            }
            set {
                _currentFile = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentFile)));
                // WindowTitle has no backing field and is computed from CurrentFile, so its change
                // must be announced here for a bound title to refresh.
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(WindowTitle)));
            }
        }

        private string _inputFile;
        public string InputFile {
            get {
                return _inputFile;
            }
            set {
                _inputFile = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(InputFile)));
            }
        }

        public string WindowTitle
        {
            get
            {
                string windowTitle = "PetEdit v0.2.2";

                // For a CurrentFile of C:\docs\a.txt the title becomes "a.txt - " followed by the
                // base title.
                if (this.CurrentFile != null)
                {
                    windowTitle = Path.GetFileName(this.CurrentFile) + " - " + windowTitle;
                }

                return windowTitle;
            }
        }

    }
}
