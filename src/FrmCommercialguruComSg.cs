using System;
using Microsoft.Web.WebView2.Core;

namespace Obsalin
{
    public partial class FrmCommercialguruComSg : FrmWithCallBack
    {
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
            BtnExportToExcel.Visible = Result.Datas.Count > 0;

            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;

            Session.LastUpdate = DateTime.Now;
            SaveSession(false);
        }
        private void AdvanceProgress()
        {
            Progres.Value = Progres.Value + 1;
        }
    }
}
