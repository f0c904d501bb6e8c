// Stand-in for ModernUI.WPF: ModernWindow is a plain Window here.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://firstfloorsoftware.com/ModernUI", "FirstFloor.ModernUI.Windows.Controls")]

namespace FirstFloor.ModernUI.Windows.Controls
{
    /// <summary>
    /// Hauptfenster der Anwendung
    /// </summary>
    public class ModernWindow : Window
    {
    }
}
