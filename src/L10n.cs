/*
 * Localized string lookup with one process-wide current language. SetLanguage maps a culture name
 * to one of four languages, sets the thread culture, loads the matching resource set and raises
 * LanguageEvent on the shared Default instance so listeners can refresh. L looks a key up in the
 * current set, then in English, and finally returns the key itself without leading underscores.
 */
using System;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;

namespace DranoZa
{
	public class L10n
    {
        private enum Languages 
        { 
            en, 
            de,
			fr,
			pl
        } 
		public delegate void LanguageEventEventHandler();

		public static L10n Default = new L10n();

		/// <summary>
		/// Null until SetLanguage runs; lookups before that fall through to the English and key
		/// fallbacks.
		/// </summary>
		private static ResourceManager rm;
        /* Set default language to DE */
        private static Languages curLang = Languages.de;
        private static readonly CultureInfo enCI = new CultureInfo("en-US");
        private static readonly ResourceManager enRM = new ResourceManager(
            "DranoZa.Resources_en-US",
            Assembly.GetExecutingAssembly());

		public event LanguageEventEventHandler LanguageEvent;
		public void SigChanged()
		{
			if (LanguageEvent != null)
				LanguageEvent();
		}

		public static string GetLanguage()
		{
			// Returns the part of the thread culture name before the first dash, for example "de"
			// for "de-DE".
			String[] temp = Thread.CurrentThread.CurrentCulture.ToString().Split(new Char[] { Convert.ToChar("-") });
			try
			{
				return temp[0];
			}
			catch(Exception)
			{
				return "de";
			}
		}

		public static string GetLanguageLong()
		{
			try
			{
				return Thread.CurrentThread.CurrentCulture.ToString();
			}
			catch (Exception)
			{
				return "de-DE";
			}
		}

		public static void SetLanguage(string lng)
		{
			// en-GB and any unlisted name fall back to en-US, so only four resource sets can be
			// loaded.
			switch (lng)
			{
				case "en-US":
					lng = "en-US";
                    curLang = Languages.en;
					break;
				case "en-GB":
					lng = "en-US";
                    curLang = Languages.en;
					break;
				case "de-DE":
					lng = "de-DE";
                    curLang = Languages.de;
                    break;
                case "fr-FR":
					lng = "fr-FR";
					curLang = Languages.fr;
					break;
				case "pl-PL":
					lng = "pl-PL";
					curLang = Languages.pl;
					break;
				default:
					lng = "en-US";
                    curLang = Languages.en;
                    break;
			}

			// The culture is set before the event fires, so listeners that call GetLanguage see
			// the new value.
			Thread.CurrentThread.CurrentCulture = new CultureInfo(lng);
			rm = new ResourceManager(
				"DranoZa.Resources_"+lng, 
				Assembly.GetExecutingAssembly());

			Default.SigChanged();
		}

		public static string L(string s)
		{
            string res = "";
            /* try current resource string first */
            try
            {
                res = rm.GetString(s);
            }
            catch (Exception)
            {
                /* no problem */
            }

            // An empty translation counts as missing and falls through to the next source.
            if (!String.IsNullOrEmpty(res))
            {
                return res;
            }

            /* fall back to english translations if current assembly isn't english */
            if (curLang != Languages.en)
            {
                try
                {
                    res = enRM.GetString(s, enCI);
                }
                catch (Exception)
                {
                    /* no problem */
                }

                if (!String.IsNullOrEmpty(res))
                {
                    return res;
                }
            }

            try
			{
				// Last resort: the key without its leading underscores, so "__off" becomes "off".
				return s.TrimStart(new char[]{Convert.ToChar("_")});
			}
			catch (Exception)
			{ /* hide error message */ }
			return s;
		}

		public static string Lu(string s) // upper case L
		{
			string l = L(s);
			try
			{
				// Capitalizes the first character; an empty string throws here and is returned
				// unchanged.
				char upper = char.ToUpperInvariant(l[0]);
				l = l.Remove(0, 1).Insert(0, upper.ToString());
			}
			catch (Exception)
			{ /* hide error message */ }
			return l;
		}

	}

}
