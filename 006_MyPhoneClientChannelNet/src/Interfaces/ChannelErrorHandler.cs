/*
 * Callback signature taking a sender object and a ChannelErrorArgs value, returning nothing.
 */
namespace MyPhoneClientChannelNet.Interfaces
{
    public delegate void ChannelErrorHandler(object sender, ChannelErrorArgs args);
}
