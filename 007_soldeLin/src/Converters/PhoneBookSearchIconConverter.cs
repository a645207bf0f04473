/*
 * Picks the icon for a phone book contact as a one-way WPF value converter, returning an
 * ImageSource or null. Convert checks voicemail first and then branches on the contact's extended
 * type. MyPhonePhoneBook contacts go through GetImageForMyPhoneContacts, which branches again on
 * the phone book kind, while Google and Office365 contacts go straight to the number-type icon.
 * For personal phone book extensions, the live presence icon is taken from the shared
 * AllUserPresenceInfoVM instance and redrawn at 12 by 12 by CreateResizedImage. Icons are looked
 * up in application resources by key, so a missing key gives null, and any exception during
 * conversion is logged and turned into null.
 */
using _soldeLin.Helpers;
using _soldeLin.Model;
using _soldeLin.ViewModel;
using ExternalContacts;
using MyPhone.Notifications;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace _soldeLin.Converters
{
    /// <summary>
    /// Used to show the appropriate icon for search results in Phonebook search dialog
    /// </summary>
    public class PhoneBookSearchIconConverter : IValueConverter
    {

        /// <summary>
        /// Compatible version of CreateResizedImage method for Win 8.1. Does not support upscaling
        /// </summary>
        /// <param name="source">The image source</param>
        /// <param name="width">Target width</param>
        /// <param name="height">Target height</param>
        /// <returns>ImageSource that will be returned.</returns>
        private ImageSource CreateResizedImage( ImageSource source, int width, int height )
        {
            // This rectangle sets both the drawn area and, further down, the bitmap's size. The
            // source is stretched to fill it, so a 24 by 16 image asked for at 12 by 12 comes out
            // 12 by 12 with its aspect ratio changed.
            var rect = new Rect( 0, 0, width, height );
            var group = new DrawingVisual();

            // Render image to visual
            using ( DrawingContext dc = group.RenderOpen() )
            {
                // The drawing stays inside the using block because a DrawingContext commits its
                // content to the visual only when it is closed. Rendering before the block ends
                // would give an empty bitmap.
                dc.DrawImage( source, rect );
            }

            // Render visual bitmap
            var resizedImage = new RenderTargetBitmap(
                (int) rect.Width,
                (int) rect.Height,
                96, // Default WPF DPI
                96, // Default WPF DPI
                PixelFormats.Default );
            // With the 96 DPI passed above, one unit of the rectangle maps to one pixel, so a 12
            // by 12 request yields a 12 by 12 pixel bitmap.
            resizedImage.Render( group );

            return resizedImage;
        }

        /// <summary>
        /// Returns the icon according to the status of a personal of company phone book contact
        /// </summary>
        /// <param name="contact"></param>
        /// <returns></returns>
        private ImageSource GetImageForPersonalOrCompanyPhoneBookContact( PhoneBookContact contact )
        {
            // Stays null when the contact is null, has no OwnNumber, or has none of the
            // number-type flags set.
            ImageSource source = null;
            if ( contact != null && !String.IsNullOrEmpty( contact.OwnNumber ) )
            {
                // These checks are not exclusive: each true flag overwrites source, so the last
                // match wins. For example, IsMobileNumber and IsHomeNumber both true give
                // imgHome1.
                if ( contact.IsMobileNumber )
                {
                    source = Application.Current.TryFindResource( "imgMobile2" ) as ImageSource;
                }
                if ( contact.IsMobile2Number )
                {
                    source = Application.Current.TryFindResource( "imgMobile2" ) as ImageSource;
                }
                if ( contact.IsHomeNumber )
                {
                    source = Application.Current.TryFindResource( "imgHome1" ) as ImageSource;
                }
                if ( contact.IsHome2Number )
                {
                    source = Application.Current.TryFindResource( "imgHome2" ) as ImageSource;
                }
                if ( contact.IsBusinessNumber )
                {
                    source = Application.Current.TryFindResource( "imgOffice1AndOffice2" ) as ImageSource;
                }
                if ( contact.IsBusiness2Number )
                {
                    source = Application.Current.TryFindResource( "imgOffice1AndOffice2" ) as ImageSource;
                }
            }
            return source;
        }

        /// <summary>
        /// Gets the appropriate icon for user's presence status
        /// </summary>
        /// <param name="contact"></param>
        /// <returns></returns>
        private ImageSource GetImageForMyPhoneContacts( PhoneBookContact contact )
        {
            // Reached only from Convert, which has already returned for a null contact.
            switch ( contact.PhoneBookContactType )
            {
                // LocalUser and CompanyPhonebook entries get the same number-type icon as external
                // contacts.
                case ContactType.LocalUser:
                case ContactType.CompanyPhonebook:
                    return GetImageForPersonalOrCompanyPhoneBookContact( contact );
                case ContactType.PersonalPhonebook:
                    if ( contact.IsExtensionNumber )
                    {
                        // Compares OwnNumber with each ExtensionNumber by exact string equality;
                        // the first match is used, and no match gives null.
                        var presenceContact =
                            AllUserPresenceInfoVM.Instance.EverybodyUnique.FirstOrDefault(
                                x => x.ExtensionNumber == contact.OwnNumber );
                        if ( presenceContact != null )
                        {
                            ImageSource imgSource = presenceContact.StatusImage;
                            // The presence image is redrawn into a new bitmap rather than returned
                            // as it is, so presence icons in the results are all 12 by 12 whatever
                            // their source size.
                            return CreateResizedImage( imgSource, 12, 12 ); // 12x12 image
                        }
                        else
                        {
                            // An extension with no presence entry falls back to the same icon as a
                            // non-extension number.
                            return  Application.Current.TryFindResource( "imgLocalUserContactsSearch" ) as ImageSource;
                        }
                    }
                    else
                    {
                        return Application.Current.TryFindResource( "imgLocalUserContactsSearch" ) as ImageSource;
                    }
                default:
                    // Any other phone book kind gets no icon.
                    return null;
            }
        }

        #region IValueConverter Members

        /// <summary>
        /// Returns an ImageSource for a PhoneBookContact
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert( object value, Type targetType, object parameter,
            CultureInfo culture )
        {
            try
            {
                // The as cast turns null, and any value that is not a PhoneBookContact, into a
                // null result.
                PhoneBookContact contact = value as PhoneBookContact;
                if ( contact == null )
                {
                    return null;
                }
                // Voicemail is tested before the contact type, so it takes precedence over every
                // other icon.
                if ( contact.IsVoiceMail )
                {
                    return Application.Current.TryFindResource( "imgVoiceMail" ) as ImageSource;
                }
                switch ( contact.ContactType.Type )
                {
                    case ExtendedContactType.MyPhonePhoneBook:
                        return GetImageForMyPhoneContacts( contact );
                    case ExtendedContactType.Google:
                    case ExtendedContactType.Office365:
                        return GetImageForPersonalOrCompanyPhoneBookContact( contact );
                    default:
                        return null;
                }
            }
            catch ( Exception ex )
            {
                // An exception from any step above is logged and swallowed, so the binding
                // receives null instead of an error.
                Log.Error( "Error occurred when converting phone book search icon" );
                Log.Exception( ex );
            }
            return null;
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack( object value, Type targetType, object parameter,
            CultureInfo culture )
        {
            // Bindings that use this converter must be one-way, since converting back always
            // throws.
            throw new NotImplementedException();
        }

        #endregion
    }
}
