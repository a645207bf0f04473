/*
 * Provides the default list of video resolutions as checked items, all marked true.
 */
using _soldeLin.ViewModel;
using System.Collections.Generic;

namespace _soldeLin
{
    class Resolutions
    {
        static readonly _soldeLin.ViewModel.CheckedItem[] DEF_RESOLUTIONS = new _soldeLin.ViewModel.CheckedItem[]
		{ 
			new _soldeLin.ViewModel.CheckedItem("640x480", "640x480", true), 
			new _soldeLin.ViewModel.CheckedItem("352x288", "352x288", true), 
			new _soldeLin.ViewModel.CheckedItem("176x144", "176x144", true), 
			new _soldeLin.ViewModel.CheckedItem("88x72", "88x72", true)
		};

        public static List<CheckedItem> GetResolutionsFromProfile(AccountsData.ProfileInfoRow profileRow)
		{
            // The list is built from the four defaults through CheckedListFuncs, with an empty
            // name and null passed on.
            return new CheckedListFuncs(DEF_RESOLUTIONS).GetItemsFromProfile(string.Empty, null, false);
		}
    }
}
