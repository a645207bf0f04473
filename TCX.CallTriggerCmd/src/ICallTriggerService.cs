using System.ServiceModel;

namespace TCX.CallTriggerCmd
{
    /// <summary>
    /// The call-trigger service the running program hosts on a named pipe. The click-to-call
    /// command line asks it to dial a destination.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IClientCallback))]
    public interface ICallTriggerService
    {
        [OperationContract]
        void MakeCallEx(string destination, MakeCallOptions options);
    }

    /// <summary>
    /// What the program pushes back to a connected client.
    /// </summary>
    public interface IClientCallback
    {
        [OperationContract(IsOneWay = true)]
        void CurrentProfileChanged(int profileid);

        [OperationContract(IsOneWay = true)]
        void ProfileExtendedStatusChanged(int profileid, string status);

        [OperationContract(IsOneWay = true)]
        void CallStatusChanged();

        [OperationContract(IsOneWay = true)]
        void MyPhoneStatusChanged();
    }
}
