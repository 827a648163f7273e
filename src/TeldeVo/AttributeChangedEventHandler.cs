/*
 * Delegate signature for handlers that receive an AttributeEventArgs with their sender.
 */
namespace TeldeVo {
    public delegate void AttributeChangedEventHandler(object sender, AttributeEventArgs e);
}
