/*
 * Enumerates frontend states: initial, has a number, in call, and transfer.
 */
namespace _soldeLin.Views
{
    public enum MyFrontendState
    {
        Initial,
        HasNumber,
        InCall,
        Transfer
    }
}
