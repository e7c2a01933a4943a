/*
 * Holds the application's settings: login credentials, phone formatting and filtering options, a
 * URL filter string, and Min/Max integer pairs for the list, next-page and detail steps.
 */
using Newtonsoft.Json;

namespace Obsalin
{
    public class AppSettings
    {
        public string PhoneFormat { get; set; }
        public string FilterPhoneInitial { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool IsSaveOnlyHasPhone { get; set; }

        /// <summary>
        /// Each Min/Max pair defaults to 1 and 5, and nothing here checks that Min stays at or
        /// below Max.
        /// </summary>
        public int IntervalListMin { get; set; } = 1;
        public int IntervalListMax { get; set; } = 5;
        public int IntervalNextPageMin { get; set; } = 1;
        public int IntervalNextPageMax { get; set; } = 5;
        public int IntervalDetailMin { get; set; } = 1;
        public int IntervalDetailMax { get; set; } = 5;

        public string FilterUrls { get; set; }

        /// <summary>
        /// Sets the credentials and the URL filter to empty strings rather than null and turns off
        /// the phone-only option; PhoneFormat and FilterPhoneInitial come from Const.id.
        /// </summary>
        public AppSettings()
        {
            Username = "";
            Password = "";
            PhoneFormat = Const.id("");
            FilterPhoneInitial = Const.id("");
            IsSaveOnlyHasPhone = false;

            IntervalListMin = 1;
            IntervalListMax = 5;
            IntervalNextPageMin = 1;
            IntervalNextPageMax = 5;
            IntervalDetailMin = 1;
            IntervalDetailMax = 5;

            FilterUrls = "";
        }
    }
}
