using System.Windows.Controls;

namespace _soldeLin.Views.Chat
{
    /// <summary>
    /// The body of a group chat window: lists the participants of the conversation its host
    /// shows (the DataContext's Participants).
    /// </summary>
    public partial class ChatView : UserControl
    {
        public ChatView()
        {
            InitializeComponent();
        }
    }
}
