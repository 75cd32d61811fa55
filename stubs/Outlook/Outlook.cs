// Stand-in for the Outlook interop assembly, which no package registry serves: only the types
// and members rucksack (frmMain.MenuCommands.cs, "Email log file to support") names, declared as
// plain interfaces and enums so the code compiles. Nothing here implements them, registers a
// ProgID or makes Outlook look installed, so with no Outlook on the machine the program takes its
// .eml path. These are not COM interfaces: to drive an installed Outlook, build against the real
// interop assembly instead (with this one the cast of Outlook's COM object fails and the .eml
// path runs).
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0
    }

    public enum OlImportance
    {
        olImportanceLow = 0,
        olImportanceNormal = 1,
        olImportanceHigh = 2
    }

    public interface Application
    {
        object CreateItem(OlItemType ItemType);
    }

    public interface MailItem
    {
        string To { get; set; }
        string Subject { get; set; }
        string HTMLBody { get; set; }
        OlImportance Importance { get; set; }
        Attachments Attachments { get; }
        void Display(object Modal);
    }

    public interface Attachments
    {
        object Add(object Source, object Type, object Position, object DisplayName);
    }
}
