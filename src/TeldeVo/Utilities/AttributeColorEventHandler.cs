/*
 * Delegate signature for handlers that receive AttributeColorEventArgs with their sender.
 */
namespace TeldeVo.Utilities {
    public delegate void AttributeColorEventHandler(object sender, AttributeColorEventArgs e);
}
