/*
 * Represents one terminal operation as a value whose type says which single payload field is set;
 * each static factory fills in only that field, and the private setters stop any change after
 * creation.
 */
using System.Windows.Forms;
using static SFCore.ConsoleVT102;

namespace rucksack
{
    public class TerminalCommand
    {
        /// <summary>
        /// Sets only the type, so payload fields keep their defaults, such as a count of 0 or empty
        /// text, unless a factory fills them.
        /// </summary>
        public TerminalCommand(CommandType command)
        {
            type = command;
        }

        public static TerminalCommand PrintTextCommand(string text)
        {
            var cmd = new TerminalCommand(CommandType.PrintText);
            cmd.text = text;
            return cmd;
        }

        public static TerminalCommand CursorCommand(CursorDirection direction, int count)
        {
            var cmd = new TerminalCommand(CommandType.Cursor);
            cmd.cursorDirection = direction;
            // The count is stored as given, with no check for zero or negative values.
            cmd.count = count;
            return cmd;
        }

        public static TerminalCommand SetAttributeCommand(DisplayAttribute attribute)
        {
            var cmd = new TerminalCommand(CommandType.SetAttribute);
            cmd.attribute = attribute;
            return cmd;
        }

        public static TerminalCommand EraseCommand(EraseType eraseType)
        {
            var cmd = new TerminalCommand(CommandType.Erase);
            cmd.eraseType = eraseType;
            return cmd;
        }

        public enum CommandType
        {
            PrintText,
            Cursor,
            SetAttribute,
            Erase
        }

        /// <summary>
        /// Starts as empty rather than null, so non-print commands still carry a non-null string.
        /// </summary>
        public string text { get; private set; } = string.Empty;
        public CommandType type { get; private set; }
        public CursorDirection cursorDirection { get; private set; }
        public int count { get; private set; }
        public DisplayAttribute attribute { get; private set; }
        public EraseType eraseType { get; private set; }
    }
}
