using System;

namespace PetEdit
{
    /// <summary>
    /// Line and Column are 1-based; a negative value means the error has no line or column.
    /// </summary>
    public class FileParseException : Exception
    {
        public int Line { get; }

        public int Column { get; }

        public FileParseException(string message, int line, int column = -1) : base(message)
        {
            Line = line;
            Column = column;
        }
    }
}
