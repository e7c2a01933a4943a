using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmCommercialguruComSg
    {
        private UIComboBox Category, SaveToList;
        private NumericUpDown LimitResults;
        private UISymbolButton BtnAddList, BtnRefreshList, BtnProses, BtnContinue, BtnOtherOptions, BtnActions, BtnExportToExcel;
        private ProgressBar Progres;
        private UILabel Waiting;
        private ResultGrid Result;
        private WebView2Browser Browser;
        private Timer timerSaveSetting, timerSaveToDb, TimerWaiting;

        private void InitializeComponent()
        {
            Controls.AddRange(new Control[]
            {
                Category = new UIComboBox { Bounds = new Rectangle(12, 12, 160, 23) },
                LimitResults = new NumericUpDown { Bounds = new Rectangle(180, 12, 70, 23) },
                SaveToList = new UIComboBox { Bounds = new Rectangle(258, 12, 160, 23) },
                BtnAddList = new UISymbolButton { Bounds = new Rectangle(426, 11, 90, 25), Text = "Add list" },
                BtnRefreshList = new UISymbolButton { Bounds = new Rectangle(522, 11, 90, 25), Text = "Refresh list" },
                BtnProses = new UISymbolButton { Bounds = new Rectangle(12, 44, 90, 25) },
                BtnContinue = new UISymbolButton { Bounds = new Rectangle(108, 44, 90, 25), Text = "Continue" },
                BtnOtherOptions = new UISymbolButton { Bounds = new Rectangle(204, 44, 90, 25), Text = "Options" },
                BtnActions = new UISymbolButton { Bounds = new Rectangle(300, 44, 90, 25), Text = "Actions" },
                BtnExportToExcel = new UISymbolButton { Bounds = new Rectangle(396, 44, 120, 25), Text = "Export to Excel" },
                Progres = new ProgressBar { Bounds = new Rectangle(528, 45, 160, 23) },
                Waiting = new UILabel { Location = new Point(696, 49), AutoSize = true, Text = "Waiting...", Visible = false },
                Result = new ResultGrid { Bounds = new Rectangle(12, 80, 776, 408), AllowUserToAddRows = false, ReadOnly = true,
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right },
                Browser = new WebView2Browser { Visible = false },
            });
            timerSaveSetting = new Timer { Interval = 60000 };
            timerSaveToDb = new Timer { Interval = 60000 };
            TimerWaiting = new Timer();
            ClientSize = new Size(800, 500);
            Text = "commercialguru.com.sg";
            Load += FrmCommercialguruComSg_Load;
            BtnProses.Click += BtnProses_Click;
            BtnOtherOptions.Click += BtnOtherOptions_Click;
            Browser.PageLoaded += Browser_PageLoaded;
            TimerWaiting.Tick += TimerWaiting_Tick;
            timerSaveSetting.Tick += timerSaveSetting_Tick;
        }
    }
}
