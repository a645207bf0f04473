/*
 * Enumerates grouped or list layouts and the switchboard modes from user through wallboard.
 */
using System.Collections.Generic;

namespace _soldeLin.ViewModel.Switchboard
{
    public enum ViewMode
    {
        Grouped,
        List
    }

    public enum SwitchboardMode
    {
        UserMode,
        OperatorMode,
        SupervisorMode,
        QueueManagerMode,
        WallboardMode
    }
}
