/*
 * Loads a plain-text script archive into a WPF tree of archive, scripts and message boxes, lets
 * the user edit and move between boxes, and writes the tree back out in the same line format.
 * OpenMenuItem_Click reads and trims the file, ParseFile turns its "###" directives and text lines
 * into one TextArchive at TextArchives[0], and CreateFile rebuilds the text from that archive for
 * saving. State.InputFile holds the text as last loaded or saved, and PetEditWindow_Closing
 * compares it with a fresh CreateFile result to decide whether to ask about unsaved changes, both
 * on window close and before another file is opened. Keyboard handlers move the caret between
 * neighbouring message boxes and scripts, while the background and face combo boxes are captured
 * from their Loaded events and kept in step by LoadFaceNames.
 */
using Microsoft.Win32;
using PetEdit.Backgrounds;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Windows.Threading;

namespace PetEdit
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Each routed command carries its own key gestures, and the constructor binds it to a
        /// handler on the window, so the shortcut works wherever focus is inside the window unless
        /// a focused element handles the key first.
        /// </summary>
        public static RoutedCommand OpenFileCmd = new RoutedCommand("openFile", typeof(MainWindow), new InputGestureCollection { new KeyGesture(Key.O, ModifierKeys.Control) });
        public static RoutedCommand SaveFileCmd = new RoutedCommand("saveFile", typeof(MainWindow), new InputGestureCollection { new KeyGesture(Key.S, ModifierKeys.Control) });
        public static RoutedCommand SaveAsFileCmd = new RoutedCommand("saveAsFile", typeof(MainWindow), new InputGestureCollection { new KeyGesture(Key.S, ModifierKeys.Control | ModifierKeys.Shift) });
        /// <summary>
        /// Key.Prior and Key.Next are Page Up and Page Down; TextBox_KeyDown also catches these
        /// keys in a message box and calls GoToPrevNextScript itself.
        /// </summary>
        public static RoutedCommand PrevScriptCmd = new RoutedCommand("prevScript", typeof(MainWindow), new InputGestureCollection { new KeyGesture(Key.Prior) });
        public static RoutedCommand NextScriptCmd = new RoutedCommand("nextScript", typeof(MainWindow), new InputGestureCollection { new KeyGesture(Key.Next) });
        /// <summary>
        /// OemPlus is listed with and without Shift, so the main-keyboard plus key works either
        /// way, alongside the numeric keypad Add key.
        /// </summary>
        public static RoutedCommand AddTextBox = new RoutedCommand("addTextBox", typeof(MainWindow), new InputGestureCollection
        {
            new KeyGesture(Key.Add, ModifierKeys.Control),
            new KeyGesture(Key.OemPlus, ModifierKeys.Control),
            new KeyGesture(Key.OemPlus, ModifierKeys.Control | ModifierKeys.Shift)
        });
        public static RoutedCommand RemoveTextBox = new RoutedCommand("removeTextBox", typeof(MainWindow), new InputGestureCollection
        {
            new KeyGesture(Key.Subtract, ModifierKeys.Control),
            new KeyGesture(Key.OemMinus, ModifierKeys.Control),
        });

        /// <summary>
        /// Both dialogs are kept as fields so their FileName survives between uses; opening copies
        /// the chosen name into the save dialog and Save As copies it back.
        /// </summary>
        private OpenFileDialog openFileDialog = new OpenFileDialog
        {
            Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*"
        };

        private SaveFileDialog saveFileDialog = new SaveFileDialog
        {
            Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*"
        };

        /// <summary>
        /// These controls are assigned by the matching Loaded handlers and stay null until those
        /// run, which is why LoadFaceNames and the add and remove handlers check them first.
        /// </summary>
        private TreeView BoxTreeView;
        private ComboBox BackgroundComboBox;
        private ComboBox FacesComboBox;
        private Button AddTextBoxButton;
        private Button RemoveTextBoxButton;

        /// <summary>
        /// CurrentFile is null until a file is loaded or saved; Save and the unsaved-changes prompt
        /// do nothing while it is null.
        /// </summary>
        public PetEditState State { get; }

        /// <summary>
        /// ParseFile only ever adds or replaces index 0, and CreateFile reads index 0, so callers
        /// of CreateFile must ensure the collection is not empty.
        /// </summary>
        public ObservableCollection<TextArchive> TextArchives { get; }

        /// <summary>
        /// Index 0 is the initial selection in BackgroundsComboBox_Loaded and the face strip that
        /// FacePicControl_Loaded hands to every face picture control.
        /// </summary>
        public ObservableCollection<TextBoxBackground> Backgrounds { get; } = new ObservableCollection<TextBoxBackground>{
            TextBoxBackground.BN45WideBox,
            TextBoxBackground.BN45PETBox,
            TextBoxBackground.SF1XBox,
            TextBoxBackground.OSSTBox
        };

        public MainWindow()
        {
            State = new PetEditState();
            TextArchives = new ObservableCollection<TextArchive>();

            InitializeComponent();

            // The script tree shows the archive as its root item with the scripts as its children;
            // GoToPrevNextScript relies on this two-level shape.
            scriptTreeView.ItemsSource = TextArchives;

            CommandBindings.Add(new CommandBinding(OpenFileCmd, OpenMenuItem_Click));
            CommandBindings.Add(new CommandBinding(SaveFileCmd, SaveMenuItem_Click));
            CommandBindings.Add(new CommandBinding(SaveAsFileCmd, SaveAsMenuItem_Click));
            CommandBindings.Add(new CommandBinding(PrevScriptCmd, (object o, ExecutedRoutedEventArgs e) => { e.Handled = true; GoToPrevNextScript(-1); }));
            CommandBindings.Add(new CommandBinding(NextScriptCmd, (object o, ExecutedRoutedEventArgs e) => { e.Handled = true; GoToPrevNextScript(1); }));
            CommandBindings.Add(new CommandBinding(AddTextBox, AddTextBoxButton_Click));
            CommandBindings.Add(new CommandBinding(RemoveTextBox, RemoveTextBoxButton_Click));
        }

        private void OpenMenuItem_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            if (openFileDialog.ShowDialog() != true)
            {
                return;
            }

            // The close handler is reused to ask about unsaved changes in the current file; it is
            // called only after a file was chosen, so cancelling the dialog never prompts.
            var closingArgs = new CancelEventArgs();
            PetEditWindow_Closing(null, closingArgs);

            if (closingArgs.Cancel)
            {
                // This means the user cancelled the file opening operation
                return;
            }

            try
            {
                string fileText;
                using (Stream s = openFileDialog.OpenFile())
                using (StreamReader sr = new StreamReader(s))
                {
                    fileText = sr.ReadToEnd();
                }
                // Trimming matches CreateFile, which also trims its result, so an unedited file
                // that round-trips compares equal to State.InputFile and triggers no save prompt.
                fileText = fileText.Trim();

                // ParseFile runs before State is touched; if it throws, the previous archive,
                // State and dialog file names all stay as they were.
                ParseFile(fileText);
                State.InputFile = fileText;
                State.CurrentFile = openFileDialog.FileName;
                SetStatusBarText("Successfully loaded " + Path.GetFileName(State.CurrentFile) + ".");

                saveFileDialog.FileName = openFileDialog.FileName;

            } catch(FileParseException ex)
            {
                // A negative Line means the error has no line position, and a negative Column
                // means only the line is known; ParseFile passes -1 as the line when the archive
                // header is missing.
                string m;
                if (ex.Line < 0)
                {
                    m = "Error parsing file:";
                } else if(ex.Column < 0)
                {
                    m = "Error parsing file on line " + ex.Line + ":";
                } else
                {
                    m = "Error parsing file on line " + ex.Line + ", column " + ex.Column + ":";
                }

                MessageBox.Show(m + Environment.NewLine + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
            } catch(IOException ex)
            {
                MessageBox.Show("Could not open " + Path.GetFileName(openFileDialog.FileName) + ":" + Environment.NewLine + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void SaveMenuItem_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            // With no current file there is nothing to overwrite; Save As must be used first.
            if (State.CurrentFile == null)
            {
                return;
            }

            if (this.TrySave(State.CurrentFile, this.CreateFile()))
            {
                this.SetStatusBarText("Successfully saved " + Path.GetFileName(State.CurrentFile) + ".");
            }
        }

        private void SaveAsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            // CreateFile reads TextArchives[0], so Save As does nothing until a file has been
            // parsed.
            if (TextArchives.Count < 1)
            {
                return;
            }

            if (saveFileDialog.ShowDialog() != true)
            {
                return;
            }

            if (TrySave(saveFileDialog.FileName, CreateFile()))
            {
                // TrySave has already set State.CurrentFile to the new path, so the status names
                // the file just written.
                SetStatusBarText("Successfully saved " + Path.GetFileName(State.CurrentFile) + ".");
                openFileDialog.FileName = saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Treats the archive root as position 0 and its scripts as positions 1 to Count, then
        /// steps by direction. With the root selected and direction 1, position becomes 1 and the
        /// first script is selected; with the third script selected (index 2), position is 3, and
        /// direction -1 gives 2, selecting index 1. A selection outside the root's items gives
        /// IndexOf -1, so position starts at 0. Moving past either end, or a container that has not
        /// been generated, leaves the selection unchanged.
        /// </summary>
        private void GoToPrevNextScript(int direction)
        {
            var rootItem = (TreeViewItem)scriptTreeView.ItemContainerGenerator.ContainerFromIndex(0);

            if (rootItem != null)
            {
                int position = 0;

                if (!rootItem.IsSelected)
                {
                    position = 1 + rootItem.Items.IndexOf(scriptTreeView.SelectedItem);
                }

                position += direction;

                if (position == 0)
                {
                    rootItem.IsSelected = true;
                }
                else if (position > 0 && position <= rootItem.Items.Count)
                {
                    var item = (TreeViewItem)rootItem.ItemContainerGenerator.ContainerFromIndex(position - 1);
                    if (item != null)
                    {
                        item.IsSelected = true;
                    }
                }
            }
        }

        private bool TrySave(string path, string contents)
        {
            try
            {
                // FileMode.Create truncates an existing file, and StreamWriter with Encoding.UTF8
                // writes a byte order mark, which StreamReader recognises when the file is read
                // back.
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read))
                using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                {
                    sw.Write(contents);
                }

                // State is updated only after the write completed, so a failed save keeps the old
                // baseline for the unsaved-changes check.
                State.InputFile = contents;
                State.CurrentFile = path;

                return true;
            } catch(Exception ex)
            {
                MessageBox.Show("Could not save " + Path.GetFileName(path) + ":" + Environment.NewLine + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);

                return false;
            }
        }

        /// <summary>
        /// One timer is shared by all status messages and created on first use.
        /// </summary>
        private DispatcherTimer timer;

        private void SetStatusBarText(string text, int timeout = 3000)
        {
            if (timer == null)
            {
                timer = new DispatcherTimer();
                timer.Tick += new EventHandler((o, e) =>
                {
                    this.statusBarTextBlock.Text = "";
                    ((DispatcherTimer)o).Stop();
                });
            }

            // Stopping and restarting gives each new message the full timeout, so an older
            // message's tick cannot clear it early; the tick handler stops the timer so it fires
            // only once per message.
            this.timer.Stop();
            this.statusBarTextBlock.Text = text;
            this.timer.Interval = TimeSpan.FromMilliseconds(timeout);
            this.timer.Start();
        }

        /// <summary>
        /// Builds a TextArchive from the file lines. "###TextArchive:id" must appear once before
        /// any "###Script:n"; each Script header starts a script with one empty box. A "###" line
        /// followed only by '-' or only by '+' (a bare "###" counts as '-') starts a new box inside
        /// a script, with '+' marking it IsAdded. "###Mugshot:name" sets the current box's face.
        /// Before the first script, "##" lines form the preamble; inside a script, any "##" line
        /// and any unrecognised "###" line becomes box text verbatim, and other lines become text
        /// and mark the box used.
        /// </summary>
        private void ParseFile(string file)
        {
            string[] lines = Regex.Split(file, @"\r?\n");

            TextArchive archive = null;
            StringBuilder preambleBuilder = new StringBuilder();
            Script script = null;
            TextBox box = null;
            // newLine is true while the current box has received no text line yet; it decides
            // whether a line break is inserted before the next line and whether a box can be
            // dropped as empty.
            bool newLine = true;

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];

                if (line.StartsWith("###"))
                {
                    bool isSeparator = false;
                    bool isAdded = false;

                    // Substring(3) of a line that is exactly "###" is empty, and All on an empty
                    // sequence is true, so that line counts as a '-' separator.
                    if (line.Substring(3).All(c => c == '-'))
                    {
                        isSeparator = true;
                        isAdded = false;
                    } else if (line.Substring(3).All(c => c == '+'))
                    {
                        isSeparator = true;
                        isAdded = true;
                    }

                    // Outside a script a separator is not a box boundary; it falls through to the
                    // name lookup and, matching no case, ends up in the preamble.
                    if(isSeparator && script != null)
                    {
                        box = new TextBox
                        {
                            IsAdded = isAdded
                        };
                        newLine = true;
                        script.TextBoxes.Add(box);

                        continue;
                    }

                    int colonPos = line.IndexOf(':');
                    int nameEnd = (colonPos < 0 ? line.Length : colonPos);

                    // Name is the trimmed text between "###" and the first colon, and value the
                    // trimmed text after it, or null without a colon; "###Script: 12" gives name
                    // "Script" and value "12".
                    string name = line.Substring(3, nameEnd - 3).Trim();
                    string value = null;
                    if (colonPos >= 0)
                    {
                        value = line.Substring(colonPos + 1).Trim();
                    }

                    switch (name)
                    {
                        case "TextArchive":
                            if (archive != null)
                            {
                                throw new FileParseException("A text archive is already loaded", i + 1);
                            }

                            archive = new TextArchive
                            {
                                Identifier = value
                            };

                            continue;

                        case "Script":
                            if (archive == null)
                            {
                                throw new FileParseException("A text archive is not loaded.", i + 1);
                            }
                            if (value == null)
                            {
                                throw new FileParseException("Script number not specified.", i + 1);
                            }

                            if (!int.TryParse(value, out int id))
                            {
                                throw new FileParseException("\"" + value + "\" is not a valid integer.", i + 1);
                            }

                            // Drops the box left open by the previous script when it received no
                            // text line, which is the box created by the trailing "###--------"
                            // that CreateFile writes after every script; a box holding only a
                            // Mugshot is dropped as well.
                            if (box != null && newLine)
                            {
                                script.TextBoxes.RemoveAt(script.TextBoxes.Count - 1);
                            }

                            script = new Script(id);
                            archive.Scripts.Add(script);

                            box = new TextBox();
                            newLine = true;
                            script.TextBoxes.Add(box);

                            continue;

                        // Before any script a Mugshot line breaks out of the switch and is kept in
                        // the preamble; inside one the value may be null if the line has no colon.
                        case "Mugshot":
                            if (script == null)
                            {
                                break;
                            }

                            box.Face = value;

                            continue;

                        default:
                            break;
                    }
                }

                // Lines starting with "###" that were not consumed above also start with "##" and
                // take this branch.
                if (line.StartsWith("##"))
                {
                    if (script != null)
                    {
                        if (!newLine)
                        {
                            box.Text += Environment.NewLine;
                        }
                        newLine = false;

                        // Text from "##" lines is added without setting IsUsed, unlike plain text
                        // lines below.
                        box.Text += line;
                    }
                    else
                    {
                        // Preamble lines are joined with line breaks; "##" lines lose the marker
                        // and leading spaces, so "##   intro" is stored as "intro", while "###"
                        // lines are kept whole.
                        if (preambleBuilder.Length > 0)
                        {
                            preambleBuilder.AppendLine();
                        }

                        if (line.StartsWith("###"))
                        {
                            preambleBuilder.Append(line);
                        }
                        else
                        {
                            preambleBuilder.Append(line.Substring(2).TrimStart());
                        }
                    }
                }
                else
                {
                    // The file was trimmed, so a blank or plain text line before the first Script
                    // header raises this error.
                    if (script == null)
                    {
                        throw new FileParseException("Script not loaded.", i + 1);
                    }

                    if (!newLine)
                    {
                        box.Text += Environment.NewLine;
                    }
                    newLine = false;

                    box.IsUsed = true;
                    box.Text += line;
                }
            }

            // The box opened by the final trailing separator has no text and is removed here; this
            // check uses the text length rather than newLine, so a last box with only a Mugshot
            // line survives.
            if (box != null && box.Text.Length == 0)
            {
                script.TextBoxes.RemoveAt(script.TextBoxes.Count - 1);
            }

            if (archive == null)
            {
                throw new FileParseException("A text archive is not loaded.", -1);
            }

            archive.Preamble = preambleBuilder.ToString();

            // The new archive replaces the old one only after the whole file parsed.
            if (TextArchives.Count < 1)
            {
                TextArchives.Add(archive);
            } else
            {
                TextArchives[0] = archive;
            }
        }

        /// <summary>
        /// Writes the archive in the format ParseFile reads. For a script 3 with boxes "Hi" and an
        /// added "Bye" the output is "###Script:3", "Hi", "###++++++++", "Bye", "###--------".
        /// Every script ends with "###--------", which ParseFile turns into an empty box and then
        /// removes. Preamble lines are written back with "## ", so "intro" becomes "## intro" and
        /// parses back to "intro". The result is trimmed like the text read in OpenMenuItem_Click.
        /// </summary>
        private string CreateFile()
        {
            var builder = new StringBuilder();

            var archive = TextArchives[0];

            builder.AppendLine("###TextArchive:" + archive.Identifier);

            if (!String.IsNullOrEmpty(archive.Preamble))
            {
                // Removing carriage returns first makes both "\r\n" and "\n" preamble line breaks
                // split the same way.
                foreach (string line in archive.Preamble.Replace("\r", "").Split('\n'))
                {
                    if (line.StartsWith("###"))
                    {
                        builder.AppendLine(line);
                    } else
                    {
                        builder.AppendLine("## " + line);
                    }                    
                }
            }

            foreach (var script in archive.Scripts)
            {
                builder.AppendLine("###Script:" + script.Index);

                bool firstBox = true;
                foreach (var box in script.TextBoxes)
                {
                    // The first box of a script needs no separator because the Script header
                    // itself opens it.
                    if (!firstBox)
                    {
                        if (box.IsAdded)
                        {
                            builder.AppendLine("###++++++++");
                        }
                        else
                        {
                            builder.AppendLine("###--------");
                        }
                    }

                    // Faces that are null, empty or whitespace are omitted, so they read back as
                    // no face.
                    if (!String.IsNullOrWhiteSpace(box.Face))
                    {
                        builder.AppendLine("###Mugshot:" + box.Face);
                    }

                    // An unused box is written as a separator alone; when read back it stays an
                    // empty, unused box as long as another separator follows it.
                    if (box.IsUsed)
                    {
                        builder.AppendLine(box.Text);
                    }
                    
                    firstBox = false;
                }

                builder.AppendLine("###--------");
            }

            return builder.ToString().Trim();
        }

        /// <summary>
        /// Selects the tree item that contains the focused control, so clicking into a message box
        /// also selects its box in the tree. The walk follows visual parents and stops at the
        /// nearest TreeViewItem or when a parent is not a FrameworkElement.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            FrameworkElement fe = sender as FrameworkElement;

            while (fe != null)
            {
                if (fe is TreeViewItem)
                {
                    ((TreeViewItem)fe).IsSelected = true;
                    return;
                }

                fe = VisualTreeHelper.GetParent(fe) as FrameworkElement;
            }
        }

        /// <summary>
        /// Decides whether the key leaves the current message box: Ctrl+Up or Ctrl+Down always
        /// does, plain Up only on the first line, Down only on the last line, Left only at index 0
        /// and Right only at the end. Page Up and Page Down switch scripts instead, and every other
        /// key is left to the text box.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            System.Windows.Controls.TextBox box = (System.Windows.Controls.TextBox)sender;

            var text = box.Text;
            var caretIndex = box.CaretIndex;
            var caretLine = box.GetLineIndexFromCharacterIndex(caretIndex);

            // The caret's horizontal position is kept so Up and Down can land at the same visual
            // column in the neighbouring box.
            var x = box.GetRectFromCharacterIndex(caretIndex).Left;

            int offset;

            if (e.Key == Key.Up && Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                offset = -1;
            }
            else if (e.Key == Key.Down && Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                offset = 1;
            }
            else if (e.Key == Key.Up && caretLine == 0)
            {
                offset = -1;
            }
            else if (e.Key == Key.Down && caretLine == box.LineCount - 1)
            {
                offset = 1;
            }
            else if (e.Key == Key.Left && caretIndex == 0)
            {
                offset = -1;
            }
            else if (e.Key == Key.Right && caretIndex >= text.Length)
            {
                offset = 1;
            }
            else if (e.Key == Key.Prior)
            {
                GoToPrevNextScript(-1);

                e.Handled = true;

                return;
            }
            else if (e.Key == Key.Next)
            {
                GoToPrevNextScript(1);

                e.Handled = true;

                return;
            } else
            {
                e.Handled = false;

                return;
            }

            FrameworkElement fe = sender as FrameworkElement;

            // Walks up to the nearest TreeView, which lists the boxes, and moves the selected
            // index by offset; a target outside the list returns without handling, so the text box
            // processes the key normally.
            while (fe != null)
            {
                if (fe is TreeView tv)
                {
                    int i = tv.Items.IndexOf(tv.SelectedItem);
                    i += offset;

                    if (i < 0 || i >= tv.Items.Count)
                    {
                        return;
                    }

                    var newBoxParent = tv.ItemContainerGenerator.ContainerFromIndex(i);
                    // The target box is found by name inside the neighbouring item; if that item
                    // has no container or no such box yet, the loop is left and the key is not
                    // handled.
                    var newBox = (System.Windows.Controls.TextBox)FindVisualChild(newBoxParent, "messageTextBox");

                    if (newBox == null)
                    {
                        break;
                    }

                    switch (e.Key)
                    {
                        case Key.Left:
                            newBox.CaretIndex = newBox.Text.Length;
                            break;

                        case Key.Prior:
                        case Key.Next:
                        case Key.Right:
                            newBox.CaretIndex = 0;
                            break;

                        // Moving up lands on the last line of the box above, at the nearest
                        // character to the saved x on that line's top edge.
                        case Key.Up:
                            int lastLineStart = newBox.GetCharacterIndexFromLineIndex(newBox.LineCount - 1);
                            var lastLineY = newBox.GetRectFromCharacterIndex(lastLineStart).Top;
                            newBox.CaretIndex = newBox.GetCharacterIndexFromPoint(new System.Windows.Point(x, lastLineY), true);
                            break;

                        case Key.Down:
                            // Moving down lands on the first line of the box below, at y 0.
                            newBox.CaretIndex = newBox.GetCharacterIndexFromPoint(new System.Windows.Point(x, 0), true);
                            break;
                    }

                    // Snapping picks a character's leading edge; if its trailing edge is nearer to
                    // x, the caret moves one further. With x at 50 and a character spanning 45 to
                    // 53, the leading distance is 5 and the trailing 3, so the caret goes after
                    // it. For Down the step is skipped when the caret is already at the end of the
                    // text.
                    if (e.Key == Key.Up || (e.Key == Key.Down && newBox.CaretIndex < newBox.Text.Length))
                    {
                        var leadingX = newBox.GetRectFromCharacterIndex(newBox.CaretIndex).Left;

                        if (Math.Abs(newBox.GetRectFromCharacterIndex(newBox.CaretIndex, true).Left - x) < Math.Abs(x - leadingX))
                        {
                            newBox.CaretIndex = newBox.CaretIndex + 1;
                        }
                    }

                    RefreshCaret(newBox);
                    newBox.Focus();

                    e.Handled = true;

                    return;
                }

                fe = VisualTreeHelper.GetParent(fe) as FrameworkElement;
            }
        }

        /// <summary>
        /// Moves the caret one character and back through the editing commands, ending where it
        /// started: index 3 of 5 goes to 4 and back to 3, and index 5 of 5 goes to 4 and back to 5.
        /// An empty text runs neither branch.
        /// </summary>
        private static void RefreshCaret(System.Windows.Controls.TextBox box)
        {
            if (box.CaretIndex <= box.Text.Length - 1)
            {
                EditingCommands.MoveRightByCharacter.Execute(null, box);
                EditingCommands.MoveLeftByCharacter.Execute(null, box);
            }
            else if (box.Text.Length > 0)
            {
                EditingCommands.MoveLeftByCharacter.Execute(null, box);
                EditingCommands.MoveRightByCharacter.Execute(null, box);
            }
        }

        /// <summary>
        /// Depth-first search in child order that returns the first FrameworkElement with the given
        /// Name, including node itself; a null node or a child that is not a FrameworkElement ends
        /// that branch with null.
        /// </summary>
        private static DependencyObject FindVisualChild(DependencyObject node, string name)
        {
            FrameworkElement fe = node as FrameworkElement;

            if (fe != null)
            {
                if (fe.Name == name)
                {
                    return fe;
                }

                int numChildren = VisualTreeHelper.GetChildrenCount(fe);

                for (int i = 0; i < numChildren; i++)
                {
                    DependencyObject o = FindVisualChild(VisualTreeHelper.GetChild(fe, i), name);

                    if (o != null)
                    {
                        return o;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The face list depends on both combo boxes, so each Loaded handler calls LoadFaceNames,
        /// which does nothing until the second one has arrived.
        /// </summary>
        private void BackgroundsComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            BackgroundComboBox = (ComboBox)sender;

            BackgroundComboBox.ItemsSource = Backgrounds;
            BackgroundComboBox.SelectedIndex = 0;

            LoadFaceNames();
        }

        private void BackgroundsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A new list deselects a face it lacks, and the Face box's Text binding would write "" into the box.
            string face = FacesComboBox?.Text;

            LoadFaceNames();

            if (FacesComboBox != null)
            {
                // Restoring the text after the item list changes keeps the box's face value.
                FacesComboBox.Text = face;
            }
        }

        private void FacesComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            FacesComboBox = (ComboBox)sender;

            LoadFaceNames();
        }

        private void LoadFaceNames()
        {
            if (FacesComboBox == null || BackgroundComboBox == null)
            {
                return;
            }

            // The face names come from the selected background's face strip, which may be null.
            var strip = ((TextBoxBackground)BackgroundComboBox.SelectedItem).FaceStrip;

            // The list is an empty entry for no face, then alias names in sorted order, then each
            // index as text. Aliases "smile" and "angry" with FaceCount 3 give "", "angry",
            // "smile", "0", "1", "2"; a null strip gives only "".
            var names = strip?.FaceAliases.Keys.ToList() ?? new List<string>();
            names.Sort();
            names.Insert(0, "");

            if (strip != null)
            {
                for (int i = 0; i < strip.FaceCount; i++)
                {
                    names.Add(i.ToString());
                }
            }

            FacesComboBox.ItemsSource = names;
        }

        private void BoxTreeView_Loaded(object sender, RoutedEventArgs e)
        {
            BoxTreeView = (TreeView)sender;
        }

        /// <summary>
        /// Every face picture control gets the strip of the first background, independent of the
        /// combo box selection.
        /// </summary>
        private void FacePicControl_Loaded(object sender, RoutedEventArgs e)
        {
            ((FacePicControl)sender).FaceStrip = Backgrounds[0].FaceStrip;
        }

        private void AddTextBoxButton_Loaded(object sender, RoutedEventArgs e)
        {
            AddTextBoxButton = (Button)sender;
        }

        private void RemoveTextBoxButton_Loaded(object sender, RoutedEventArgs e)
        {
            RemoveTextBoxButton = (Button)sender;
        }

        /// <summary>
        /// An unused box is first revived by marking it used, without inserting anything. A used
        /// box gets a new added, used box with the same face inserted after it in the script
        /// selected in scriptTreeView, and that new box is selected if its container already
        /// exists.
        /// </summary>
        private void AddTextBoxButton_Click(object sender, RoutedEventArgs e)
        {
            if (BoxTreeView == null)
            {
                return;
            }

            if (BoxTreeView.SelectedItem is TextBox oldBox)
            {
                if (!oldBox.IsUsed)
                {
                    oldBox.IsUsed = true;

                    return;
                }

                int i = BoxTreeView.Items.IndexOf(oldBox);

                var newBox = new TextBox
                {
                    Face = oldBox.Face,
                    IsAdded = true,
                    IsUsed = true
                };

                ((Script)scriptTreeView.SelectedItem).TextBoxes.Insert(i + 1, newBox);

                var tvi = (TreeViewItem)BoxTreeView.ItemContainerGenerator.ContainerFromIndex(i + 1);

                if (tvi != null)
                {
                    tvi.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Boxes that came from the file (not IsAdded) are only marked unused and keep their place,
        /// so CreateFile still writes their separator; added boxes are deleted after the box before
        /// them is selected.
        /// </summary>
        private void RemoveTextBoxButton_Click(object sender, RoutedEventArgs e)
        {
            if (BoxTreeView == null)
            {
                return;
            }

            if (BoxTreeView.SelectedItem is TextBox box)
            {
                if (!box.IsAdded)
                {
                    box.IsUsed = false;

                    return;
                }

                int i = BoxTreeView.Items.IndexOf(box);

                var tvi = (TreeViewItem)BoxTreeView.ItemContainerGenerator.ContainerFromIndex(i - 1);

                if (tvi != null)
                {
                    tvi.IsSelected = true;
                }

                ((Script)scriptTreeView.SelectedItem).TextBoxes.RemoveAt(i);
            }
        }

        /// <summary>
        /// Serves both window closing and the check before opening another file. Nothing is asked
        /// when no file is open or when CreateFile reproduces State.InputFile exactly. Yes saves
        /// and cancels the close if saving fails, No proceeds, and Cancel, which is also the
        /// default button, stops it.
        /// </summary>
        private void PetEditWindow_Closing(object sender, CancelEventArgs e)
        {
            if (State.CurrentFile == null)
            {
                return;
            }

            string text = CreateFile();

            if (text == State.InputFile)
            {
                return;
            }

            switch (MessageBox.Show(this, "Do you want to save changes to " + Path.GetFileName(State.CurrentFile) + "?", "PetEdit", MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Cancel))
            {
                case MessageBoxResult.Yes:
                    e.Cancel = !TrySave(State.CurrentFile, text);

                    break;

                case MessageBoxResult.No:
                    e.Cancel = false;

                    break;

                case MessageBoxResult.Cancel:
                    e.Cancel = true;

                    break;
            }
        }

        /// <summary>
        /// Marking the event handled keeps this box tree's selection change from bubbling to
        /// ancestor elements.
        /// </summary>
        private void BoxTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            e.Handled = true;

            TreeView tv = (TreeView)e.Source;
            int i = tv.Items.IndexOf(e.NewValue);

            // The container may not be loaded yet right after the selection moves, so focusing
            // waits for its Loaded event in that case.
            var tvi = (TreeViewItem)tv.ItemContainerGenerator.ContainerFromIndex(i);

            if (tvi != null)
            {
                if (tvi.IsLoaded)
                {
                    HandleLoaded();
                }
                else
                {
                    tvi.Loaded += (o, args) => HandleLoaded();
                }
            }

            void HandleLoaded()
            {
                var box = FindVisualChild(tvi, "messageTextBox") as System.Windows.Controls.TextBox;

                // A box that already has focus keeps its caret; this is the case when the
                // selection came from clicking into it or from TextBox_KeyDown, whose Focus call
                // selects the item through TextBox_GotFocus.
                if (box != null && !box.IsFocused)
                {
                    box.Focus();
                    box.CaretIndex = box.Text.Length;
                    RefreshCaret(box);
                }
            }
        }
    }
}
