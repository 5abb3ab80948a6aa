/*
 * Raises a button's Click routed event from code, so its Click handlers run as if the user had
 * clicked it.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

public static class ButtonExtensions
{
    public static void SimulateClick(this System.Windows.Controls.Button button)
    {
        button.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent, button));
    }
}
