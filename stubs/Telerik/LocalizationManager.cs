// Stand-in for the third-party WPF control library that can't be had here: looks up the texts
// the controls show (the data pager's), letting an application supply its own manager.
namespace Telerik.Windows.Controls
{
	public class LocalizationManager
	{
		private static LocalizationManager manager = new LocalizationManager();

		/// <summary>The manager the controls ask for their texts; null restores the built-in one.</summary>
		public static LocalizationManager Manager
		{
			get { return manager; }
			set { manager = value ?? new LocalizationManager(); }
		}

		/// <summary>The text for a key: the manager's override, else the built-in text.</summary>
		public static string GetString(string key)
		{
			return Manager.GetStringOverride(key) ?? GetBuiltInString(key);
		}

		public virtual string GetStringOverride(string key)
		{
			return GetBuiltInString(key);
		}

		private static string GetBuiltInString(string key)
		{
			switch (key)
			{
				case "RadDataPagerPage": return "Page";
				case "RadDataPagerOf": return "of";
				default: return key;
			}
		}
	}
}
