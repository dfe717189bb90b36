/*
 * Holds one text box entry for data binding: a face key, the text, and two flags for whether the
 * box is used and whether it was added. Every setter stores the value and raises PropertyChanged
 * under its own name with no equality check, so assigning the same value still notifies listeners.
 */
using Microsoft.Win32;
using PetEdit.Backgrounds;
using PetEdit.Fonts;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace PetEdit
{
    public class TextBox : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string _face;
        public string Face
        {
            get
            {
                return _face;
            }
            set
            {
                _face = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Face)));
            }
        }

        private string _text;
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Text)));
            }
        }

        private bool _isUsed;
        public bool IsUsed
        {
            get
            {
                return _isUsed;
            }
            set
            {
                _isUsed = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsUsed)));
            }
        }

        private bool _isAdded;
        public bool IsAdded
        {
            get
            {
                return _isAdded;
            }
            set
            {
                _isAdded = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsAdded)));
            }
        }

        /// <summary>
        /// Starts with empty strings rather than null and both flags false. The events raised here
        /// have no subscribers yet, since no handler can be attached before the constructor
        /// returns, and ?. keeps them from throwing.
        /// </summary>
        public TextBox()
        {
            this.Face = "";
        	this.Text = "";
            this.IsUsed = false;
            this.IsAdded = false;
        }
    }
}
