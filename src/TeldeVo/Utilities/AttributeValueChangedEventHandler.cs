/*
 * Delegate signature for handlers that receive ColorRampValueChangedEventArgs with their sender.
 */
namespace TeldeVo.Utilities {
    public delegate void AttributeValueChangedEventHandler(object sender, ColorRampValueChangedEventArgs e);
}
