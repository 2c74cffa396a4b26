using System.Windows.Forms;

namespace Zalnodor.Interest.App.Views.CustomControls
{
    /// <summary>
    /// Yes/No question; ShowDialog returns DialogResult.Yes or DialogResult.No, or Cancel when the
    /// window is closed without an answer.
    /// </summary>
    public class QuestionMessageForm : InformationMessageForm
    {
        public QuestionMessageForm(string message, string caption)
            : base(message, caption, DialogResult.Yes, DialogResult.No) { }
    }
}
