/*
 * Declares a single-method contract that maps an encrypted string to its plain text.
 */
namespace MyPhoneClientChannelNet.Interfaces
{
    public interface IDecryptMethod
    {
        string Decrypt(string data);
    }
}
