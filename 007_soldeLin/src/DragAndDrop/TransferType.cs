/*
 * Separates blind from attended transfer; Blind is zero, the default.
 */
namespace _soldeLin.DragAndDrop
{
    internal enum TransferType
    {
        Blind,
        Attended
    }
}
