// Stand-in for System.Windows.Forms.MessageBox, which .NET on Linux lacks: Show writes the text to
// standard error. Only the member Program.cs calls is here.
namespace System.Windows.Forms
{
    public static class MessageBox
    {
        public static void Show(string Text)
        {
            Console.Error.WriteLine(Text);
        }
    }
}
