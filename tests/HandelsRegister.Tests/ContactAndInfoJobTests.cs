/*
 * Drives the contact and information screens on a fresh device through text commands, then checks
 * the rendered screen text, the device log and the server's log file. The App field is created for
 * each test instance, so every test starts at the launcher activity of its own device, and Dispose
 * quits that device and deletes its folder. Tests that send text tag it with _text, a string
 * unique to this instance. That lets a Contains on the shared server log match only what this run
 * stored, and lets a DoesNotContain prove that nothing from this run was stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using HandelsRegister.Droid.Service;

namespace HandelsRegister.Tests
{
    // The post-purchase survey, asking a question, giving feedback, the contact
    // choice, the information tab and its screens, from the app's start against the server stand-in.
    public class ContactAndInfoJobTests : IDisposable
    {
        /// <summary>
        /// Constructed with no folder, so it creates a new temporary device folder and starts the
        /// app there.
        /// </summary>
        readonly App _app = new App();

        // A text that only this run sends, to find what the server stored for it.
        readonly string _text = "Toelichting " + Guid.NewGuid().ToString("N");

        /// <summary>
        /// Returns a copy taken under a lock on the live log list, so assertions iterate a snapshot
        /// while the app may keep adding entries.
        /// </summary>
        List<string> Log()
        {
            lock (_app.Device.Log) return new List<string>(_app.Device.Log);
        }

        // What the server stand-in stored, from its log in the repo.
        static string ServerLog([CallerFilePath] string source = "") =>
            File.ReadAllText(Path.Combine(Path.GetDirectoryName(source), "..", "..", ".run", "server.log"));

        // The first free purchase on a fresh device, which shows the survey.
        string BuyFirstFree() => _app.Run("type CompanyList_input_Search Spaak", "search CompanyList_input_Search",
            "tap item_search_name#1", "tap product_purchase#1", "tap Downloaden");

        /// <summary>
        /// Information tab, then its first row, the contact choice. The question tests and the
        /// feedback tests both start from here.
        /// </summary>
        string OpenContactChoice() => _app.Run("tap bottomBarInformation", "tap info_item_text#1");

        [Fact]
        public void SurveyAsksAnExplanationThenAScoreSendsBothAndCloses()
        {
            // On a fresh device, the first free download shows the survey's first step. The
            // feedback field is not on screen yet.
            var screen = BuyFirstFree();
            Assert.Contains("mopinionTitle \"Uw mening telt\"", screen);
            Assert.DoesNotContain("mopinionFeedbackInput", screen);

            // Picking score 3 reveals the explanation field and the Next button. Pressing Next
            // while the field is empty shows a dialog and does not advance.
            screen = _app.Run("tap mopinionValue3Button");
            Assert.Contains("mopinionFeedbackLabel \"Kunt u uw antwoord toelichten?\"", screen);
            Assert.Contains("[button] mopinionNextButton \"Volgende\"", screen);
            screen = _app.Run("tap mopinionNextButton");
            Assert.Contains("\"Vul uw toelichting in.\"", screen);

            // After the dialog is dismissed and the explanation is filled in, Next shows the 0–10
            // score buttons. The Send button only appears once a score is picked.
            screen = _app.Run("tap OK", "type mopinionFeedbackInput " + _text, "tap mopinionNextButton");
            Assert.Contains("[button] mopinionNpsValue10Button \"10\"", screen);
            Assert.DoesNotContain("mopinionSendButton", screen);
            // Back goes to the first step, which keeps the explanation.
            screen = _app.Run("back");
            Assert.Contains("mopinionFeedbackInput: \"" + _text + "\"", screen);
            Assert.DoesNotContain("npsLayout", screen);

            screen = _app.Run("tap mopinionNextButton", "tap mopinionNpsValue8Button");
            Assert.Contains("[button] mopinionSendButton \"Verzenden\"", screen);
            screen = _app.Run("tap mopinionSendButton");
            Assert.Contains("confirmationTitle \"Bedankt voor uw mening!\"", screen);
            // The stored record carries score 3 from the first step, not the 8 picked later.
            // ServerLog reads the whole log file from a path built from this source file's
            // compile-time location (CallerFilePath), two folders up under .run.
            Assert.Contains("ces-na-aankoop: {\"score\":3,\"text\":\"" + _text + "\",\"device\":\"Android\"}", ServerLog());

            // On success, the card closes by itself within four seconds and a firebase event
            // records it as sent. Back then returns to the company screen.
            screen = _app.Run("wait 4");
            Assert.DoesNotContain("mopinionCardview", screen);
            Assert.Contains("[firebase] mopinion {action=aankoop_mopinion, label=verzonden}", Log());
            Assert.Contains("== CompanyActivity", _app.Run("back"));
        }

        [Fact]
        public void SurveyShowsAFailedSendInPlaceOfTheConfirmationAndDismissCloses()
        {
            BuyFirstFree();
            _app.Run("tap mopinionValue7Button", "type mopinionFeedbackInput " + _text, "tap mopinionNextButton",
                "tap mopinionNpsValue0Button", "network off");
            var screen = _app.Run("tap mopinionSendButton");
            Assert.Contains("confirmationTitle \"Verbinding mislukt\"", screen);
            // Unlike the success path, the card is still there four seconds later, even after the
            // network is back.
            Assert.Contains("mopinionCardview", _app.Run("network on", "wait 4"));

            screen = _app.Run("tap mopinionDismissButton");
            Assert.DoesNotContain("mopinionCardview", screen);
            Assert.Contains("== ProductActivity", screen);
            // A dismiss after a failed send is logged with its own label, and no record with this
            // run's text reaches the server.
            Assert.Contains("[firebase] mopinion {action=aankoop_mopinion, label=actief_gesloten}", Log());
            Assert.DoesNotContain(_text, ServerLog());
        }

        // The question form returns Ok, so the contact choice closes as well.
        [Fact]
        public void AskAQuestionShowsAFailedSendThenSendsItClearsTheFormAndClosesTheContactChoice()
        {
            OpenContactChoice();
            var screen = _app.Run("tap open_vraag_choice");
            Assert.Contains("feedback_toolbar_title \"Stel uw vraag\"", screen);
            _app.Run("type explanation_edit_text " + _text, "type name_edit_text Jan", "type mail_edit_text jan@voorbeeld.nl");

            // With the network off, the send shows the no-connection block and keeps everything
            // that was typed.
            screen = _app.Run("network off", "tap send_button");
            Assert.Contains("no_connection_title \"Geen antwoord\"", screen);
            Assert.Contains("explanation_edit_text: \"" + _text + "\"", screen);

            // The retry goes through the same client, which must send each parameter once.
            screen = _app.Run("network on", "tap send_button");
            // Success shows the thanks dialog, empties all three fields and hides the
            // no-connection block.
            Assert.Contains("\"Bedankt voor uw vraag. Wij nemen zo snel mogelijk contact met u op.\"", screen);
            Assert.Contains("explanation_edit_text: \"\"", screen);
            Assert.Contains("name_edit_text: \"\"", screen);
            Assert.Contains("mail_edit_text: \"\"", screen);
            Assert.DoesNotContain("no_connection_layout", screen);
            // The stored line is built from the device id read from SharedPrefs, the name, the
            // address, an empty bracket pair and the app version, followed by the question text.
            Assert.Contains($"device={SharedPrefs.Instance.DeviceId}: Jan <jan@voorbeeld.nl> [] (Handelsregister versie 2.3.0): {_text}", ServerLog());

            // OK on the thanks dialog closes both the form and the contact choice, back to the
            // information tab of MainActivity.
            screen = _app.Run("tap OK");
            Assert.Contains("== MainActivity", screen);
            Assert.Contains("toolbarTitle \"Informatie en support\"", screen);
        }

        [Fact]
        public void QuestionFormNamesEveryMissingOrMalformedFieldInOneDialog()
        {
            OpenContactChoice();
            // An empty form gets one message that names all three problems, in field order:
            // question, name, e-mail address.
            var screen = _app.Run("tap open_vraag_choice", "tap send_button");
            Assert.Contains("\"Er is nog geen vraag gesteld. Er is nog geen naam ingevuld. Er is nog geen e-mailadres ingevuld.\"", screen);

            // An address with no domain suffix counts as malformed. It is reported together with
            // the name that is still missing.
            screen = _app.Run("tap OK", "type explanation_edit_text " + _text, "type mail_edit_text jan@voorbeeld", "tap send_button");
            Assert.Contains("\"Er is nog geen naam ingevuld. Het e-mailadres is niet correct ingevuld.\"", screen);

            // An address with a space and no @ is also rejected. Once only the address is wrong,
            // the message names just that problem.
            screen = _app.Run("tap OK", "type name_edit_text Jan", "type mail_edit_text jan voorbeeld.nl", "tap send_button");
            Assert.Contains("\"Het e-mailadres is niet correct ingevuld.\"", screen);
            // OK keeps what was typed, and none of the rejected attempts reached the server.
            screen = _app.Run("tap OK");
            Assert.Contains("explanation_edit_text: \"" + _text + "\"", screen);
            Assert.DoesNotContain(_text, ServerLog());
        }

        // The feedback form finishes without a result, so the contact choice stays.
        [Fact]
        public void GiveFeedbackAsksACommentSendsItAndReturnsToTheContactChoice()
        {
            OpenContactChoice();
            // The comment field stays hidden until a rating is picked.
            var screen = _app.Run("tap open_feedback_choice");
            Assert.Contains("toolbar_subtitle \"Geef uw feedback\"", screen);
            Assert.DoesNotContain("toelichtingEditText", screen);

            // Picking 4 marks it selected and shows an empty comment field with its send control.
            // Sending it empty gives the same prompt the survey uses.
            screen = _app.Run("tap rating4");
            Assert.Contains("[button] rating4 (selected)", screen);
            Assert.Contains("toelichtingEditText: \"\"", screen);
            Assert.Contains("[tap] toelichtingSendButton \"Verzenden\"", screen);
            Assert.Contains("\"Vul uw toelichting in.\"", _app.Run("tap toelichtingSendButton"));

            // The comment is stored together with its rating, and the screen is back on the
            // contact choice with its question button.
            screen = _app.Run("tap OK", "type toelichtingEditText " + _text, "tap toelichtingSendButton");
            Assert.Contains("app-feedback: {\"rating\":4,\"text\":\"" + _text + "\"}", ServerLog());
            Assert.Contains("== ContactChoiceActivity", screen);
            Assert.Contains("[button] open_vraag_choice \"Stel uw vraag\"", screen);
        }

        [Fact]
        public void FeedbackPromptFollowsTheRating()
        {
            OpenContactChoice();
            _app.Run("tap open_feedback_choice");
            const string low = "Wat kunnen wij verbeteren?", neutral = "Wat kan er beter aan de app?", high = "Wat vindt u goed aan de app?";
            // Prompt per rating: 1 and 2 ask what to improve, 3 gets the neutral question, and 4
            // and 5 ask what is good.
            var expected = new[] { low, low, neutral, high, high };
            for (int rating = 1; rating <= 5; rating++)
            {
                var screen = _app.Run("tap rating" + rating);
                Assert.Contains("toelichtingLabel \"" + expected[rating - 1] + "\"", screen);
                // Exactly one line is selected after each tap, so a new pick clears the previous
                // one.
                Assert.Single(screen.Split('\n'), line => line.Contains("(selected)"));
            }
        }

        [Fact]
        public void InformationTabListsItsSixRowsAndTheRatingDialogResetsThePurchaseCounter()
        {
            var screen = _app.Run("tap bottomBarInformation");
            Assert.Contains("toolbarTitle \"Informatie en support\"", screen);
            // Each row is checked in order: its number, its image and its title, indented under
            // the row marker as the screen renders them.
            Assert.Contains("[list] infoList (6 rows)", screen);
            var titles = new[] { "Stel een vraag of geef feedback", "Beoordeel de app", "Mijn eenmanszaak", "Onze andere producten", "Meer informatie", "Over deze app" };
            for (int i = 0; i < titles.Length; i++)
            {
                Assert.Contains($"#{i + 1}\n      [image] info_item_image\n      info_item_text \"{titles[i]}\"", screen);
            }
            Assert.Contains("== ContactChoiceActivity", _app.Run("tap info_item_text#1"));
            _app.Run("back");

            // Two purchases counted: the review prompt is due until the user goes to rate the app.
            SharedPrefs.Instance.IncrementPurchasedProductCount();
            SharedPrefs.Instance.IncrementPurchasedProductCount();
            // With two purchases counted, row 2 asks the user to rate the app in the Play Store.
            // Cancelling leaves the review still due.
            screen = _app.Run("tap info_item_text#2");
            Assert.Contains("\"Geef uw mening in de Play Store\"", screen);
            Assert.Contains("[Nu beoordelen] [Annuleren]", screen);
            _app.Run("tap Annuleren");
            Assert.True(SharedPrefs.Instance.ShouldRequestReview());

            // Going on to rate clears the due state, opens the app's store page and logs the row
            // click to firebase.
            _app.Run("tap info_item_text#2", "tap Nu beoordelen");
            Assert.False(SharedPrefs.Instance.ShouldRequestReview());
            Assert.Contains("opened: https://play.google.com/store/apps/details?id=nl.talroria.handelsregister", Log());
            Assert.Contains("[firebase] informatie {action=click, label=Beoordeel de app}", Log());
        }

        [Fact]
        public void InformationScreensShowTheirTextsAndOpenTheirLinks()
        {
            _app.Run("tap bottomBarInformation");
            // Row 3: each of the two buttons logs its analytics event first and then opens its
            // page.
            var screen = _app.Run("tap info_item_text#3");
            Assert.Contains("contact_toolbar_title \"Mijn eenmanszaak\"", screen);
            _app.Run("tap eenmanszaak_button_bestuurslink", "tap eenmanszaak_button_bestuurslink_info");
            var log = Log();
            Assert.Contains("[analytics UA-00000000-1] event mijn_eenmanszaak/open_knop_klik", log);
            Assert.Contains("opened: https://www.registry.example/mijnondernemingen/overzicht/", log);
            Assert.Contains("[analytics UA-00000000-1] event mijn_eenmanszaak/meer_info_klik", log);
            Assert.Contains("opened: https://www.registry.example/mijnondernemingen/", log);

            // Back returns to the list before each next row. Rows 4 to 6 each open one link.
            screen = _app.Run("back", "tap info_item_text#4");
            Assert.Contains("[button] externalAppsSource \"Bekijk onze producten\"", screen);
            _app.Run("tap externalAppsSource");
            Assert.Contains("opened: https://www.registry.example/apps/", Log());

            screen = _app.Run("back", "tap info_item_text#5");
            Assert.Contains("== MoreInfoActivity \"Meer informatie\"", screen);
            _app.Run("tap viaTalroriaSource");
            Assert.Contains("opened: https://www.registry.example/handelsregister/", Log());

            screen = _app.Run("back", "tap info_item_text#6");
            Assert.Contains("== AboutAppActivity \"Over deze app\"", screen);
            // The about screen shows the same version name, 2.3.0, that the question form sends to
            // the server.
            Assert.Contains("about_version_name \"2.3.0\"", screen);
            _app.Run("tap about_app_link");
            Assert.Contains("opened: https://www.registry.example/over-de-app/", Log());
            Assert.Contains("toolbarTitle \"Informatie en support\"", _app.Run("back"));
        }

        /// <summary>
        /// Quits the device and deletes its folder after each test.
        /// </summary>
        public void Dispose() => _app.Dispose();
    }
}
