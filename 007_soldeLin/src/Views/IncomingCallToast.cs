/*
 * Builds in code a small topmost tool window for one ringing call, showing the caller as its title
 * and text, with Answer and Decline buttons that pass the call's slot to the callbacks the creator
 * handed in. The toast takes no focus when it appears. Once laid out, it places itself 8 pixels in
 * from the bottom-right corner of the work area.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.ViewModel;

namespace _soldeLin.Views
{
    /// <summary>
    /// Small window over the others, at the bottom right of the screen, for a call ringing in
    /// while the main window is not active: the caller, Answer and Decline.
    /// </summary>
    public class IncomingCallToast : Window
    {
        public IncomingCallToast(RingingCall call, Action<int, bool> answer, Action<int> decline)
        {
            Call = call;
            Title = call.Caller;
            Topmost = true;
            ShowActivated = false;
            ShowInTaskbar = false;
            ResizeMode = ResizeMode.NoResize;
            WindowStyle = WindowStyle.ToolWindow;
            SizeToContent = SizeToContent.WidthAndHeight;

            // TryFindResource gives null when no resource of that key is in reach, so the English
            // word is the fallback label.
            var answerButton = new Button { Content = TryFindResource("Answer") ?? "Answer", Margin = new Thickness(4), MinWidth = 80 };
            answerButton.Click += (sender, e) => answer(Call.Slot, false);
            var declineButton = new Button { Content = TryFindResource("Decline") ?? "Decline", Margin = new Thickness(4), MinWidth = 80 };
            declineButton.Click += (sender, e) => decline(Call.Slot);

            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
            buttons.Children.Add(answerButton);
            buttons.Children.Add(declineButton);
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(new TextBlock { Text = call.Caller, FontSize = 14, Margin = new Thickness(4) });
            panel.Children.Add(buttons);
            Content = panel;

            // The position is set on Loaded because ActualWidth and ActualHeight are known only
            // after SizeToContent has measured the window; WorkArea leaves out the taskbar.
            Loaded += (sender, e) =>
            {
                var area = SystemParameters.WorkArea;
                Left = area.Right - ActualWidth - 8;
                Top = area.Bottom - ActualHeight - 8;
            };
        }

        public RingingCall Call { get; private set; }
    }
}
