/*
 * Supplies Telerik controls with display strings for docking-pane menu items and data-pager
 * labels, taken from the WPF application's resource dictionaries. GetStringOverride maps each
 * handled Telerik key to a resource key and passes every other key to the base
 * LocalizationManager.
 */
using Telerik.Windows.Controls;
using System.Windows;

namespace _soldeLin.Helpers
{
    public class CustomLocalizationManager : LocalizationManager
    {
        public override string GetStringOverride(string key)
        {
            switch (key)
            {
                case "Hide":
                    // Each mapped resource key must be defined in application resources:
                    // TryFindResource returns null when it is not, and calling ToString on that
                    // null throws.
                    return Application.Current.TryFindResource("RadPaneHide").ToString();
                case "Auto_hide":
                    return Application.Current.TryFindResource("RadPaneAutoHide").ToString();
                case "Floating":
                    return Application.Current.TryFindResource("RadPaneFloating").ToString();
                case "Dockable":
                    return Application.Current.TryFindResource("RadPaneDockable").ToString();
                case "Tabbed_document":
                    return Application.Current.TryFindResource("RadPaneTabbedDocument").ToString();

                case "RadDataPagerOf":
                    return Application.Current.TryFindResource("RadDataPagerOf").ToString();
                case "RadDataPagerPage":
                    return Application.Current.TryFindResource("RadDataPagerPage").ToString();

                default:
                    // Keys not listed above get Telerik's built-in strings.
                    return base.GetStringOverride(key);
            }
        }
    }
}
