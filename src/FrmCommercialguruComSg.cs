/*
 * Works through a queue of target URLs in a WebView2 browser one page at a time, turning each
 * loaded page into a lead with the title as the name and the first tel: link as the phone. The
 * start button stores a marker in Session.LastProcess, and RefreshControlStates, seeing it, locks
 * the controls, starts the save timers and calls GetDetail to navigate to the first target.
 * Browser_PageLoaded records the lead, dequeues the target and starts a random wait, after which
 * TimerWaiting_Tick calls GetDetail again. The loop ends when the queue empties or the user stops,
 * and SetIdleControlStates then writes the shared Session to JSON.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Z.ExtensionMethods;

namespace Obsalin
{
    public partial class FrmCommercialguruComSg : FrmWithCallBack
    {
        /// <summary>
        /// Acts only when LastProcess holds the start marker; SetIdleControlStates never clears it,
        /// so on Load a session saved after a run resumes processing.
        /// </summary>
        private void RefreshControlStates()
        {
            BtnContinue.Visible = false;

            if (Session.LastProcess == Module1.SERT("WVG", 176807607))
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;

                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                Session.IsProcessing = true;
                Session.IsStopScroll = true;
                BtnProses.Text = CaptionText.Current.Stop;
                BtnProses.Enabled = true;
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;

                // IsProcessing must already be true here, since page and timer handlers ignore
                // events otherwise.
                GetDetail();
            }
        }
        private void HideWaitingIndicator()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }
        private void ApplyFilterUrls()
        {
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                // StringSplitOptions.None keeps empty entries between separators.
                var filterUrls = Session.Cfg.FilterUrls.Split(Module1.SERT("쩠", 1621215772), StringSplitOptions.None);
                Browser.InitFilterUrl(filterUrls, CoreWebView2WebResourceContext.All);
            }
        }
        private void SetIdleControlStates()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;

            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = CaptionText.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // Export is offered only once at least one lead exists.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;

            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;

            Session.LastUpdate = DateTime.UtcNow;
            SaveSession(false);
        }
        private void AdvanceProgress()
        {
            // Stays within Maximum: with Value 3 and 5 targets Maximum is 8, and each page adds 1
            // while removing a target, so the next GetDetail again gives 4 + 4 = 8.
            Progres.Value = Progres.Value + 1;
        }

        private readonly AppSession Session;
        private readonly Random random = new Random();

        public FrmCommercialguruComSg(AppSession session)
        {
            InitializeComponent();
            Session = session;
            // BindingList wraps Session.Results, so leads added through Result.Datas land in the
            // serialized session.
            Result.Datas = new BindingList<Lead>(Session.Results);
        }

        private void FrmCommercialguruComSg_Load(object sender, EventArgs e)
        {
            ApplyFilterUrls();
            SetIdleControlStates();
            RefreshControlStates();
        }

        private void BtnProses_Click(object sender, EventArgs e)
        {
            if (Session.IsProcessing)
            {
                SetIdleControlStates();
                return;
            }
            Session.LastProcess = Module1.SERT("WVG", 176807607);
            RefreshControlStates();
        }

        private void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmCommercialguruComSgSetting(Session))
                frm.ShowDialog(this);
            ApplyFilterUrls();
        }

        private void GetDetail()
        {
            // An empty queue ends the run and saves.
            if (Session.Targets.Count == 0)
            {
                SetIdleControlStates();
                return;
            }
            Progres.Maximum = Progres.Value + Session.Targets.Count;
            // Processing continues when this page's HTML reaches Browser_PageLoaded.
            Browser.Navigate(Session.Targets[0].Url);
        }

        private void Browser_PageLoaded(string html)
        {
            // After a stop, the page is discarded and its target stays queued.
            if (!Session.IsProcessing)
                return;
            // A missing title or tel: link yields an empty string; e.g. href="tel:+65 1234" gives
            // "+65 1234".
            var lead = new Lead
            {
                Url = Session.Targets[0].Url,
                Name = WebUtility.HtmlDecode(Regex.Match(html, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups[1].Value).Trim(),
                Phone = Regex.Match(html, "href\\s*=\\s*[\"']tel:([^\"']*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim(),
            };
            // The URL is read before removal, so this order matters.
            Session.Targets.RemoveAt(0);
            if (Session.Cfg.IsSaveOnlyHasPhone && lead.Phone == "")
                Session.JmlIgnored++;
            else
            {
                Result.Datas.Add(lead);
                Session.JmlInsert++;
            }
            AdvanceProgress();

            Waiting.Visible = true;
            // Random.Next excludes its upper bound, hence +1: min 2, max 5 gives 2000 to 5000 ms.
            TimerWaiting.Interval = 1000 * random.Next(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax + 1);
            TimerWaiting.Start();
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each wait produce a single GetDetail.
            HideWaitingIndicator();
            if (Session.IsProcessing)
                GetDetail();
        }

        private void timerSaveSetting_Tick(object sender, EventArgs e)
        {
            if (Session.IsProcessing)
                SaveSession(true);
        }

        /// <summary>
        /// The file is named by Session.Code, resolved against the current directory and
        /// overwritten on every save.
        /// </summary>
        private void SaveSession(bool stamp)
        {
            if (stamp)
                Session.LastUpdate = DateTime.UtcNow;
            File.WriteAllText(Session.Code + ".json", JsonConvert.SerializeObject(Session, Formatting.Indented));
        }
    }
}
