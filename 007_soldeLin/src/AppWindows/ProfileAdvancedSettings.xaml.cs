/*
 * Lets the user edit a profile's advanced settings, where the profile row is an
 * AccountsData.ProfileInfoRow held in DataContext. On Window_Loaded, BindControls copies the row
 * into the controls, and the audio and video codec lists are built from the row. Pressing OK runs
 * Validate, which outlines bad fields in red. Only if every check passes does
 * SaveValuesToDataContext write the controls back into the row and close the window. Cancel and
 * the close button close the window without saving, so the row changes only through that save
 * path.
 */
using _soldeLin.ViewModel;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Collections.ObjectModel;
using _soldeLin.ExtendedControls;
using System.Linq;

namespace _soldeLin.AppWindows
{
	public partial class ProfileAdvancedSettings : MyWindow
    {
        public ProfileAdvancedSettings()
		{
			InitializeComponent();
			// The title label takes the text of the "MainTitle" resource found from this window.
			this.txtTitle.Content = this.TryFindResource("MainTitle").ToString();   
		}

        public bool IsNewRow { get; set; } = false;

        /// <summary>
        /// Joins the string form of each item with ';', so three items A, B, C give "A;B;C". An
        /// empty sequence gives an empty string, which the caller treats as "leave the stored list
        /// alone".
        /// </summary>
        static string MakeCSVString(IEnumerable<object> _codecs)
        {
            string codecs = string.Empty;
            foreach (var codec in _codecs)
            {
                if (codecs.Length > 0)
                    codecs += ";";
                codecs += codec.ToString();
            }
            return codecs;
        }

		/// <summary>
		/// Does nothing unless DataContext is a ProfileInfoRow. Each field is assigned only when
		/// the new value differs from what the row already holds.
		/// </summary>
		void SaveValuesToDataContext()
		{
			if (DataContext != null)
			{
				AccountsData.ProfileInfoRow row = DataContext as AccountsData.ProfileInfoRow;
				if (row != null)
				{
					if (row.StunAddr != this.txtStunServer.Text.Trim())
						row.StunAddr = this.txtStunServer.Text.Trim();
					// UseStun is not a separate control. It is on exactly when the trimmed STUN
					// address is non-empty.
					bool useStun = !string.IsNullOrEmpty(row.StunAddr);
					if (row.UseStun != useStun)
						row.UseStun = useStun;

					int maxRegTime;
					// If parsing fails, maxRegTime is 0, and the clamp below then raises it to
					// 120. For example, "60" is saved as 120 and "3600" is saved unchanged.
					Int32.TryParse(this.txtRegistrationTime.Text.Trim(), out maxRegTime);

					if (maxRegTime < 120)
						maxRegTime = 120;

					if (row.MaxRegistrationTime != maxRegTime)
						row.MaxRegistrationTime = maxRegTime;

					int rtpMode = this.cmbRTPMode.SelectedIndex;
					if (row.RTPTransport != rtpMode)
						row.RTPTransport = rtpMode;

                    int sipTransport = this.cmbSIPTransport.SelectedIndex;
                    if (row.SIPTransport != sipTransport)
                        row.SIPTransport = sipTransport;

					// The DTMF combo index picks one flag: 0 means RFC, 1 in-band and 2 SIP INFO.
					// With no selection (index -1), all three flags are saved as false.
					bool dtmfRfc = this.cmbDTMFMode.SelectedIndex == 0;
					if (row.DtmfRFC != dtmfRfc)
						row.DtmfRFC = dtmfRfc;

					bool dtmfInBand = this.cmbDTMFMode.SelectedIndex == 1;
					if (row.DtmfInBand != dtmfInBand)
						row.DtmfInBand = dtmfInBand;

					bool dtmfSipInfo = this.cmbDTMFMode.SelectedIndex == 2;
					if (row.DtmfSipInfo != dtmfSipInfo)
						row.DtmfSipInfo = dtmfSipInfo;

					if (row.PBXVoiceMail != this.txtPBXVoiceMail.Text.Trim())
						row.PBXVoiceMail = this.txtPBXVoiceMail.Text.Trim();

					if (row.UseProxy != this.chkUseOutboundProxyServer.IsChecked.Value)
						row.UseProxy = (bool)this.chkUseOutboundProxyServer.IsChecked;

					if (row.ProxyAddr != this.txtOutboundProxy.Text.Trim())
						row.ProxyAddr = this.txtOutboundProxy.Text.Trim();

					if (row.UseIdleStatus != this.chkUseIdleStatus.IsChecked)
						row.UseIdleStatus = this.chkUseIdleStatus.IsChecked.GetValueOrDefault();

					// The idle time and idle status are written only while idle status is enabled.
					// Otherwise the row keeps its earlier values for both.
					if (row.UseIdleStatus)
					{
						int idleStatusTime;
						Int32.TryParse(this.txtIdleTimeOut.Text.Trim(), out idleStatusTime);

						if (idleStatusTime < 1)
							idleStatusTime = 1;
						// The text box holds minutes but the row stores seconds, with a floor of
						// one minute. For example, "5" is saved as 300, and "0" or bad text is
						// saved as 60.
						idleStatusTime = idleStatusTime * 60;

						if (row.IdleStatusTime != idleStatusTime)
							row.IdleStatusTime = idleStatusTime;

                        if (this.cmbIdleStatus.SelectedItem != null)
                        {
                            // The stored idle status is the Tag of the selected item, not its
                            // displayed text. BindControls uses the same Tag to find the item
                            // again.
                            string idleStatus = (this.cmbIdleStatus.SelectedItem as ListBoxItem).Tag.ToString();
                            if (row.IdleStatus != idleStatus)
                                row.IdleStatus = idleStatus;
                        }
					}

                    if (row.UseIntercomInMakeCall != this.chkUseInterComWhenMakeCall.IsChecked.Value)
						row.UseIntercomInMakeCall = (bool)this.chkUseInterComWhenMakeCall.IsChecked;

					string codecs = MakeCSVString(AudioCodecs.ItemsSource);
					// An empty codec string is not saved, so the row's previous codec list is
					// kept.
					if (!string.IsNullOrEmpty(codecs) && row.Codecs != codecs)
						row.Codecs = codecs;

					string videocodecs = MakeCSVString(VideoCodecs.ItemsSource);
					if (!string.IsNullOrEmpty(videocodecs) && row.VideoCodecs != videocodecs)
						row.VideoCodecs = videocodecs;
					if (row.UseInternationalDialingCode != (bool)this.chkUseIntDialingCode.IsChecked)
						row.UseInternationalDialingCode = (bool)this.chkUseIntDialingCode.IsChecked;
					// The dialing code is saved untrimmed, and only while its checkbox is ticked.
					if ((bool)this.chkUseIntDialingCode.IsChecked && row.InternationalDialingCode != this.txtIntDialCode.Text)
						row.InternationalDialingCode = this.txtIntDialCode.Text;
				}
			}
		}

		/// <summary>
		/// Fills the controls from the row. With no DataContext, it only sets the international
		/// dialing code box to the default "00".
		/// </summary>
		void BindControls()
		{
			if (this.DataContext != null)
			{
				AccountsData.ProfileInfoRow row = DataContext as AccountsData.ProfileInfoRow;
                if (row != null)
                {
                    this.txtPBXVoiceMail.Text = row.PBXVoiceMail.ToString();
                    this.txtStunServer.Text = row.StunAddr.ToString();
                    this.txtRegistrationTime.Text = row.MaxRegistrationTime.ToString();

                    this.cmbRTPMode.SelectedIndex = row.RTPTransport;
                    this.cmbSIPTransport.SelectedIndex = row.SIPTransport;
                    // In-band is tested before SIP INFO, so a row with both flags set shows as
                    // in-band. A row with neither flag shows as RFC.
                    if (row.DtmfInBand)
                        this.cmbDTMFMode.SelectedIndex = 1;
                    else if (row.DtmfSipInfo)
                        this.cmbDTMFMode.SelectedIndex = 2;
                    else
                        this.cmbDTMFMode.SelectedIndex = 0;

                    this.chkUseOutboundProxyServer.IsChecked = row.UseProxy;
                    this.txtOutboundProxy.IsEnabled = row.UseProxy;
                    this.txtOutboundProxy.Text = row.ProxyAddr;

                    this.chkUseIdleStatus.IsChecked = row.UseIdleStatus;
                    this.grpIdleStatusContent.IsEnabled = row.UseIdleStatus;
                    // Integer division turns stored seconds back into minutes. For example, 300
                    // shows as "5", and 90 shows as "1".
                    this.txtIdleTimeOut.Text = (row.IdleStatusTime / 60).ToString();

                    // When the current profile has at least five status items, items 1 to 4 supply
                    // the captions of the four idle-status choices. Item 0 is not used here.
                    if (DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems.Count >= 5)
                    {
                        this.cmbItemIdleAway.Content = DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems[1].CustomName;
                        this.cmbItemIdleOOO.Content = DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems[2].CustomName;
                        this.cmbItemIdleCustom1.Content = DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems[3].CustomName;
                        this.cmbItemIdleCustom2.Content = DialPadOperationsVM.Instance.CurrentUserProfileInfo.ProfileStatusItems[4].CustomName;
                    }

                    // The first entry is the fallback. It stays selected when no item's Tag
                    // matches the stored idle status.
                    this.cmbIdleStatus.SelectedIndex = 0;

                    foreach (var item in this.cmbIdleStatus.Items)
                    {
                        if ((item as ListBoxItem).Tag.ToString() == row.IdleStatus)
                        {
                            this.cmbIdleStatus.SelectedItem = item;
                            break;
                        }
                    }

                    this.chkUseInterComWhenMakeCall.IsChecked = row.UseIntercomInMakeCall;
                    this.chkUseIntDialingCode.IsChecked = row.UseInternationalDialingCode;
                    // An empty stored code shows as "00".
                    this.txtIntDialCode.Text = String.IsNullOrEmpty(row.InternationalDialingCode) ? "00" : row.InternationalDialingCode;
                }
			}
            else
            {
                this.txtIntDialCode.Text = "00";
            }
		}

        private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			this.titleGrid.Background = MainGlobalOperationsVM.Instance.TitleBarBrush;
			this.Background = MainGlobalOperationsVM.Instance.MainBackGroundBrush;
			// The controls are bound before the codec lists are built. Validate and
			// SaveValuesToDataContext both read those lists from ItemsSource.
			BindControls();
			var row = DataContext as AccountsData.ProfileInfoRow;
            if (row != null)
            {
                AudioCodecs.ItemsSource = new ObservableCollection<CheckedItem>(Codecs.GetCodecsFromProfile(row));
                VideoCodecs.ItemsSource = new ObservableCollection<CheckedItem>(Codecs.GetVideoCodecsFromProfile(row));
            }
			// The Checked and Unchecked handlers fire only when the value changes, so the text
			// box's enabled state is set here to match the value the checkbox was loaded with.
			this.txtIntDialCode.IsEnabled = (bool)this.chkUseIntDialingCode.IsChecked;
		}
		private void btnMinimize_Click(object sender, RoutedEventArgs e)
		{
			this.WindowState = WindowState.Minimized;
		}

		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Passes only when the text is one or more ASCII digits, so empty text fails. A failing
		/// box gets a red border, and nothing here resets the border on a later pass.
		/// </summary>
		bool _ValidateDigits(TextBox tb)
		{
			bool ret = System.Text.RegularExpressions.Regex.Match(tb.Text, "^[0-9]+$").Success;
			if (!ret)
				tb.BorderBrush = new SolidColorBrush(Colors.Red);
			return ret;
		}

		/// <summary>
		/// Every check is made even after one fails, so all invalid fields are marked at once. The
		/// idle-time and dialing-code checks apply only while their checkboxes are ticked. Each
		/// codec list needs at least one enabled item.
		/// </summary>
		protected override bool Validate()
		{
			bool ret = true;
			if (!this._ValidateDigits(this.txtRegistrationTime))
				ret = false;
			if ((bool)this.chkUseIdleStatus.IsChecked && !this._ValidateDigits(this.txtIdleTimeOut))
				ret = false;
			if ((bool)this.chkUseIntDialingCode.IsChecked && !this._ValidateDigits(this.txtIntDialCode))
				ret = false;
			if (!((IEnumerable<CheckedItem>)this.AudioCodecs.ItemsSource).Any(x => x.Enabled))
			{
				this.AudioCodecs.lstAudioCodecs.BorderBrush = new SolidColorBrush(Colors.Red);
				ret = false;
			}
			if (!((IEnumerable<CheckedItem>)this.VideoCodecs.ItemsSource).Any(x => x.Enabled))
			{
				// The video codec control's border is set through its member named lstAudioCodecs,
				// the same member the audio control uses.
				this.VideoCodecs.lstAudioCodecs.BorderBrush = new SolidColorBrush(Colors.Red);
				ret = false;
			}
			return ret;
        }

        private void chkUseOutboundProxyServer_Click(object sender, RoutedEventArgs e)
        {
            this.txtOutboundProxy.IsEnabled = this.chkUseOutboundProxyServer.IsChecked == true;
        }

        private void chkUseIdleStatus_Click(object sender, RoutedEventArgs e)
        {
            this.grpIdleStatusContent.IsEnabled = this.chkUseIdleStatus.IsChecked == true;
        }

        private void chkUseIntDialingCode_Checked(object sender, RoutedEventArgs e)
        {
            this.txtIntDialCode.IsEnabled = true;
        }

        private void chkUseIntDialingCode_Unchecked(object sender, RoutedEventArgs e)
        {
            this.txtIntDialCode.IsEnabled = false;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The row is written only after validation succeeds. A failed validation leaves the
            // window open with the bad fields marked.
            if (this.Validate())
            {
                this.SaveValuesToDataContext();
                Close();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}
	}
}
