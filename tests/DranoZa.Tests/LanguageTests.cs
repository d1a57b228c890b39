/*
 * Checks that choosing a language in the intro's selector changes both the saved culture setting
 * and the texts that L10n returns, and how lookups fall back when a text is missing. The tests
 * share one running app through the "app" collection, so each test puts the language back in its
 * finally block and leaves the next test with the language it found.
 */
using Xunit;

namespace DranoZa.Tests
{
    [Collection("app")]
    public class LanguageTests
    {
        readonly AppFixture app;

        public LanguageTests(AppFixture app) => this.app = app;

        /// <summary>Chooses the language in the intro's selector as the user does.</summary>
        void Choose(int index)
        {
            // Selection runs on the UI thread, and the intro is brought to the top and focused
            // first; setting SelectedIndex then fires the combo's change handling. From the
            // assertions, index 0 is de-DE, 1 is en-US and 3 is pl-PL.
            app.Ui(() =>
            {
                G.UC_Intro.BringToTop();
                app.Form.Activate();
                var cb = G.UC_Intro.LanguageSelector1.cbLanguage;
                cb.Focus();
                cb.SelectedIndex = index;
            });
        }

        [Fact]
        public void TheSelectorSwitchesTheTextsAndKeepsTheChoice()
        {
            // The culture from before the test, so the finally block can restore it even if an
            // assertion fails partway through.
            var before = Settings.Default.culture;
            try
            {
                Choose(3);
                Assert.Equal("pl-PL", Settings.Default.culture);
                Assert.Equal("Anuluj", L10n.L("Cancel"));
                Assert.Equal("Drukuj", L10n.L("Print"));
                Assert.Equal("Język", app.Ui(() => G.UC_Intro.LanguageSelector1.GB_Sprache.Text));
                Choose(0);
                Assert.Equal("de-DE", Settings.Default.culture);
                Assert.Equal("Abbrechen", L10n.L("Cancel"));
                Assert.Equal("Drucken", L10n.L("Print"));
                Assert.Equal("Sprache", app.Ui(() => G.UC_Intro.LanguageSelector1.GB_Sprache.Text));
                Choose(1);
                Assert.Equal("en-US", Settings.Default.culture);
                Assert.Equal("Parameters", L10n.L("SLCAT_PARAMS"));
            }
            finally
            {
                // Saving the setting and applying the language again keeps a failure here from
                // leaving the shared app in Polish.
                Settings.Default.culture = before;
                Settings.Default.Save();
                app.Ui(() => L10n.SetLanguage(before));
            }
        }

        [Fact]
        public void MissingTextsFallBackToEnglishThenToTheKey()
        {
            try
            {
                // French has no text for this key, yet a text still comes back.
                app.Ui(() => L10n.SetLanguage("fr-FR"));
                Assert.Equal("on", L10n.L("__on"));
                app.Ui(() => L10n.SetLanguage("pl-PL"));
                // A key with no Polish text comes back just as it was given.
                Assert.Equal("Cable valid till:", L10n.L("Cable valid till:"));
                // The leading "__" is dropped when nothing is found for the key.
                Assert.Equal("no such key", L10n.L("__no such key"));
            }
            finally
            {
                // The setting was never changed here, so reapplying it restores the language the
                // test started with.
                app.Ui(() => L10n.SetLanguage(Settings.Default.culture));
            }
        }
    }
}
