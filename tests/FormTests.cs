/*
 * Drives the main form and the settings dialog through xUnit. Each test instance creates a fresh
 * temp directory and makes it current, so page files and s.json land there. SessionOf writes HTML
 * pages as file: targets. Run shows the form, clicks Start through reflection, and pumps messages
 * until the session stops processing. The tests then check results, counters and the JSON saved
 * back to disk.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin;
using Xunit;
using Z.ExtensionMethods;

public class FormTests
{
    /// <summary>
    /// A title plus a tel: link; the first test expects name Alpha and phone +6591234567 from it.
    /// </summary>
    private const string WithPhone = "<title>Alpha</title><a href=\"tel:+6591234567\">call</a>";
    private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

    public FormTests()
    {
        Directory.SetCurrentDirectory(dir);
    }

    /// <summary>
    /// Reads a private instance field by name, since the controls are private; dynamic allows Text
    /// or PerformClick without casts. A misspelled name throws NullReferenceException.
    /// </summary>
    private static dynamic Get(Form form, string field) => form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    private static void PumpUntil(Func<bool> done, int seconds = 20)
    {
        // Lets posted callbacks and timer ticks run on this thread; on timeout it simply returns
        // and the asserts report the failure.
        for (var end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end; Thread.Sleep(10))
            Application.DoEvents();
    }

    // A session whose targets are file: pages with the given HTML, waiting 1 second between pages.
    private AppSession SessionOf(params string[] pages)
    {
        // Named "s", which the tests later load back as s.json; the phone-only option makes pages
        // without a phone count as ignored.
        var session = new AppSession("s", "test", new AppSettings { IntervalDetailMin = 1, IntervalDetailMax = 1, IsSaveOnlyHasPhone = true });
        for (int i = 0; i < pages.Length; i++)
        {
            File.WriteAllText(i + ".html", pages[i]);
            session.Targets.Add(new LeadTarget { Url = new Uri(Path.Combine(dir, i + ".html")).AbsoluteUri });
        }
        return session;
    }

    // Shows the main window, clicks Start unless it resumes by itself, and waits until it is idle.
    private static Form Run(AppSession session, bool start = true)
    {
        var form = new FrmCommercialguruComSg(session);
        form.Show();
        if (start)
            Get(form, "BtnProses").PerformClick();
        PumpUntil(() => !session.IsProcessing);
        return form;
    }

    [Fact]
    public void FullRunKeepsLeadsWithPhoneAndSavesTheSession()
    {
        var session = SessionOf(WithPhone, "<title>Beta</title>");
        Assert.True(Get(Run(session), "BtnExportToExcel").Visible);
        var lead = Assert.Single(session.Results);
        // Two pages: one with a phone is saved (JmlInsert 1) and one without is ignored
        // (JmlIgnored 1).
        Assert.Equal(("Alpha", "+6591234567", 1, 1, DateTimeKind.Utc), (lead.Name, lead.Phone, session.JmlInsert, session.JmlIgnored, session.LastUpdate.Kind));
        var saved = Program.LoadSession("s.json");
        // Targets are removed once processed, so the saved session has none left.
        Assert.Empty(saved.Targets);
        Assert.Equal("Alpha", Assert.Single(saved.Results).Name);
    }

    [Fact]
    public void LoadResumesASavedDetailRun()
    {
        var session = SessionOf(WithPhone);
        session.LastProcess = Module1.SERT("WVG", 176807607);
        File.WriteAllText("s.json", JsonConvert.SerializeObject(session));
        session = Program.LoadSession("s.json");
        Run(session, false);
        Assert.Single(session.Results);
    }

    [Fact]
    public void BlockedUrlYieldsNoPhone()
    {
        var session = SessionOf(WithPhone);
        // Matches the only target, so the browser hands back "" and the lead, having no phone, is
        // ignored.
        session.Cfg.FilterUrls = "*0.html";
        Run(session);
        Assert.Equal((0, 1), (session.Results.Count, session.JmlIgnored));
    }

    [Fact]
    public void StopEndsTheRunAndSavesTheSession()
    {
        var session = SessionOf(WithPhone, WithPhone);
        var form = new FrmCommercialguruComSg(session);
        form.Show();
        Get(form, "BtnProses").PerformClick();
        // Waits for the first page only, then clicks the same button again, which now acts as
        // Stop.
        PumpUntil(() => session.Results.Count == 1);
        Get(form, "BtnProses").PerformClick();
        // The condition never holds, so this pumps for a fixed 2 seconds to let the stop finish.
        PumpUntil(() => false, 2);
        Assert.Equal(CaptionText.Current.Start, Get(form, "BtnProses").Text);
        Assert.Single(session.Targets);
        Assert.Single(Program.LoadSession("s.json").Targets);
    }

    [Fact]
    public void OptionsShowTheSessionSettings()
    {
        var session = SessionOf();
        // Uses the key container named from "", the same key the dialog decrypts with.
        session.Cfg.Password = "secret".EncryptRSA("");
        var dialog = new FrmCommercialguruComSgSetting(session);
        dialog.Show();
        Assert.Equal(("secret", CaptionText.Current.GetList), (Get(dialog, "Password").Text, Get(dialog, "LblIntervalList").Text));
        Get(dialog, "PhoneFormat").SelectedIndex = 0;
        Get(dialog, "FilterPhoneInitial").Text = "8";
        Assert.Equal(("+65 XXXX XXXX", "8"), (session.Cfg.PhoneFormat, session.Cfg.FilterPhoneInitial));
        Assert.StartsWith("8", Get(dialog, "FilterPhoneInitialInfo").Text);
    }

    [Fact]
    public void ClosingOptionsStoresTheEdits()
    {
        var cfg = SessionOf().Cfg;
        var dialog = new FrmCommercialguruComSgSetting(new AppSession("s", "test", cfg));
        dialog.Show();
        Get(dialog, "Username").Text = "bob";
        Get(dialog, "Password").Text = "pw";
        Get(dialog, "IntervalDetailMin").Text = "7";
        // "x" isn't a number, so the maximum keeps 1 while the minimum takes 7.
        Get(dialog, "IntervalDetailMax").Text = "x";
        Get(dialog, "FilterUrls").Text = "*ads*";
        dialog.Close();
        Assert.Equal(("bob", "pw", 7, 1, "*ads*"), (cfg.Username, cfg.Password.DecryptRSA(""), cfg.IntervalDetailMin, cfg.IntervalDetailMax, cfg.FilterUrls));
    }

    [Fact]
    public void ResetPutsTheDefaultsBack()
    {
        var session = SessionOf();
        var dialog = new FrmCommercialguruComSgSetting(session);
        dialog.Show();
        Get(dialog, "BtnReset").PerformClick();
        // Reset replaces the values SessionOf set (1 and true).
        Assert.Equal(("5", false), (Get(dialog, "IntervalDetailMax").Text, session.Cfg.IsSaveOnlyHasPhone));
    }

    [Fact]
    public void GetBetweenTakesTheTextFromStartToTheNextEnd()
    {
        // The leading ")" is skipped because the end is searched only after "(+", giving "65"; a
        // missing end or start gives "".
        Assert.Equal(("65", "", ""), (StringHelper.GetBetween(") (+65) x)", "(+", ")"), StringHelper.GetBetween("+65", "+", ")"), StringHelper.GetBetween("65)", "+", ")")));
    }
}
