/*
 * Lists the lamp types a user can choose, each with a localized label and the BusyLampFieldType it
 * stands for. The list is built once from application resources and shared by all callers. Its
 * first entry is a blank choice with no type, which the static constructor exposes as EmptyBLF and
 * which BLFSettingsViewModel picks as its default.
 */
using System.Collections.Generic;
using System.Windows;

namespace _soldeLin.MyPhoneClient.BusyLamp
{
    public class BusyLampFieldTypeViewModel
    {
        /// <summary>
        /// Label should be displayed for corresponding BLF type on UI.
        /// </summary>
        public string Label { get; private set; }

        /// <summary>
        /// Corresponding BLF model.
        /// </summary>
        public BusyLampFieldType? Model { get; private set; }

        /// <summary>
        /// The shared cache; the static constructor and PossibleValues both go through
        /// InitPossibleValues, so the list is built only while this is null.
        /// </summary>
        private static List<BusyLampFieldTypeViewModel> BusyLampFieldTypeViewModels;

        private static List<BusyLampFieldTypeViewModel> InitPossibleValues()
        {
            // Callers depend on the order: index 0 must stay the blank entry for EmptyBLF. Line
            // and NotSet have no entry, so a lookup by Model finds nothing for them.
            if (BusyLampFieldTypeViewModels == null)
                BusyLampFieldTypeViewModels = new List<BusyLampFieldTypeViewModel>()
                {
                    new BusyLampFieldTypeViewModel
                    {
                        // Labels are looked up while the list is built, so Application.Current and
                        // its resources must exist by then.
                        Label = Application.Current.TryFindResource("Blank").ToString(),
                        Model = null,
                    },
                    new BusyLampFieldTypeViewModel
                    {
                        Label = Application.Current.TryFindResource("BLF").ToString(),
                        Model = BusyLampFieldType.BLF,
                    },
                    new BusyLampFieldTypeViewModel
                    {
                        Label = Application.Current.TryFindResource("SpeedDial").ToString(),
                        Model = BusyLampFieldType.SpeedDial,
                    },
                    new BusyLampFieldTypeViewModel
                    {
                        Label = Application.Current.TryFindResource("CustomSpeedDial").ToString(),
                        Model = BusyLampFieldType.CustomSpeedDial,
                    },
                    new BusyLampFieldTypeViewModel
                    {
                        Label = Application.Current.TryFindResource("SharedParking").ToString(),
                        Model = BusyLampFieldType.SharedParking,
                    },
                    new BusyLampFieldTypeViewModel
                    {
                        Label = Application.Current.TryFindResource("AgentLoginLogout").ToString(),
                        Model = BusyLampFieldType.QueueLogin,
                    },
                    new BusyLampFieldTypeViewModel
                    {
                        Label = Application.Current.TryFindResource("ChangeStatus").ToString(),
                        Model = BusyLampFieldType.ProfileStatus,
                    }
                };

            return BusyLampFieldTypeViewModels;
        }

        public static IEnumerable<BusyLampFieldTypeViewModel> PossibleValues
        {
            get
            {
                InitPossibleValues();
                return BusyLampFieldTypeViewModels;
            }
        }

        public static BusyLampFieldTypeViewModel EmptyBLF;

        /// <summary>
        /// Runs before any static member is first used, so EmptyBLF and PossibleValues always share
        /// the same list.
        /// </summary>
        static BusyLampFieldTypeViewModel()
        {
            var valuesList = InitPossibleValues();
            EmptyBLF = valuesList[0];
        }
    }
}
