/*
 * Handler signature for slider notifications that pass the sender and a decimal value.
 */
namespace XComponent.SliderBar
{
    public delegate void ValueChangedHandler(object sender, decimal value);
}
