/*
 * WCF service contract with one operation taking a provisioning file path and a flag for the line
 * initialization stage.
 */
using System;
using System.ServiceModel;

namespace _soldeLin.Helpers
{
    [ServiceContract]
    public interface IEmailProvisioning
    {
        [OperationContract]
        void PerformEmailProvisioning(string provisioningFilePath, Boolean isLineInitializationStage);
    }
}
